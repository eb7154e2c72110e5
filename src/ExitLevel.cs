/*
 * On click, clears the rendered planes and string, returns the layout rotation, tells PlayManager
 * to run Exiter and sets the camera's ScreenFlow loadhome flag.
 */
using UnityEngine;

[System.Serializable]
public class ExitLevel : MonoBehaviour
{
	public GameObject ms1;
	public GameObject ms2;
	public GameObject ms3;
	public virtual void OnClick(){
		ScreenFlow sFlow = (ScreenFlow)GameObject.Find("Main Camera").GetComponent("ScreenFlow");
		GameObject.Find("PlaneRendering").SendMessage("ClearString");
		GameObject.Find("PlaneRendering").SendMessage("ClearPlanes");
		GameObject.Find("PlaneLayout").SendMessage("ReturnRotation");
		GameObject.Find("PlayManager").SendMessage("Exiter");
		sFlow.loadhome=true;
	}
	public virtual void Main(){}
}
