using UnityEngine;

//press this button to check the fill meter to the displayed color. 
[System.Serializable]
public class RecheckButton : MonoBehaviour
{
	public virtual void OnClick ()
	{
		// This only sets a flag on the CorrectBlockEffect of the object named Main Camera.
		CorrectBlockEffect correctblck = (CorrectBlockEffect)GameObject.Find("Main Camera").GetComponent("CorrectBlockEffect");
		correctblck.click = true;
		print("Click");
	}
}
