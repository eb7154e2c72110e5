/*
 * On click, clears the rendered planes and string, returns the layout rotation and sets ScreenFlow
 * loadhome, then hides exPanel. It sends no Exiter message.
 */
using UnityEngine;

[System.Serializable]
public class ExiterPanel : MonoBehaviour
{
	
	public GameObject exPanel;
	
	public virtual void OnClick(){
		ScreenFlow sFlow = (ScreenFlow)GameObject.Find("Main Camera").GetComponent("ScreenFlow");
		GameObject.Find("PlaneRendering").SendMessage("ClearString");
		GameObject.Find("PlaneRendering").SendMessage("ClearPlanes");
		GameObject.Find("PlaneLayout").SendMessage("ReturnRotation");
		sFlow.loadhome=true;
		exPanel.active=false;
	}
	public virtual void Main(){}
}
