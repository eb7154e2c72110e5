/*
 * On click, resets PlayManager, clears the planes and string on PlaneRendering and hides padis,
 * leaving the level number unchanged.
 */
using UnityEngine;

[System.Serializable]
public class LevelLoaderRestry : MonoBehaviour
{
	
	public GameObject padis;
	
	public virtual void OnClick(){
		GameObject.Find("PlayManager").SendMessage("Reset");
		GameObject.Find("PlaneRendering").SendMessage("ClearPlanes");
		GameObject.Find("PlaneRendering").SendMessage("ClearString");
		padis.active=false;
	}
	public virtual void Main(){}
}
