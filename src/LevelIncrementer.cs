/*
 * On click, resets PlayManager and clears the planes and string. Below level 18 it sends
 * LevelIncrement; at level 18 it wraps back to level 1. In both cases padis is hidden.
 */
using UnityEngine;

[System.Serializable]
public class LevelIncrementer : MonoBehaviour
{
	public GameObject padis;
	
	public virtual void OnClick(){
		Play play = (Play)GameObject.Find ("PlayManager").GetComponent("Play");
		
		// At level 18 the level is set to 1 directly and no LevelIncrement is sent.
		if(play.level==18)
		{
			play.level=1;
			GameObject.Find("PlayManager").SendMessage("Reset");
			GameObject.Find("PlaneRendering").SendMessage("ClearPlanes");
			GameObject.Find("PlaneRendering").SendMessage("ClearString");
			padis.active=false;
		}
		else
		{
			GameObject.Find("PlayManager").SendMessage("Reset");
			GameObject.Find("PlaneRendering").SendMessage("ClearPlanes");
			GameObject.Find("PlaneRendering").SendMessage("ClearString");
			
			GameObject.Find("PlayManager").SendMessage("LevelIncrement");
			padis.active=false;
		}
	}
	public virtual void Main(){}
}
