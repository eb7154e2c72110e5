/*
 * On click, writes this button's level into Play, sets Play's three tutorial-message flags from
 * the TutorialActive preference, then asks ScreenFlow to load the level.
 */
using UnityEngine;

[System.Serializable]
public class LevelLoader : MonoBehaviour
{
	public int level;
	
	public virtual void OnClick(){
		Play play = (Play)GameObject.Find ("PlayManager").GetComponent("Play");
		play.level=level;
		int tut = PlayerPrefs.GetInt("TutorialActive");
		// With TutorialActive 0 the flags are cleared, so Play's Update shows the tutorial
		// messages again. Any other value marks them as already shown.
		if(tut==0)
		{
			play.firstShownBool=false;
      	    play.secondMessageShown=false;
        	play.thirdMessageShown=false;
		}
		else
		{
			play.firstShownBool=true;
      	    play.secondMessageShown=true;
        	play.thirdMessageShown=true;
		}
		
		ScreenFlow sFlow = (ScreenFlow)GameObject.Find("Main Camera").GetComponent("ScreenFlow");
		sFlow.loadlevel = true;
	}
	
	public virtual void Main(){}
}
