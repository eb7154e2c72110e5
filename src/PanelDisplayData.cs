using UnityEngine;

[System.Serializable]
public class PanelDisplayData : MonoBehaviour
{
	//these are the text mesh renderers which are put in the scene
	public GameObject chanceCounter;
	public GameObject levelnumber;
	public GameObject stars;
	public GameObject undoCounter;
	
	//this is the text which displays the values
	public TextMesh chanceCountertext;
	public TextMesh levelnumbertext;
	public TextMesh starstext;
	public TextMesh undoCountertext;
	

	public Scoring scoring;
	public Play playScript;

	//initialise all the texts and scoring scripts
	public virtual void Start () {
		// Each of the four objects must carry a TextMesh, and these cached references are what the
		// Display methods below write to.
		chanceCountertext = (TextMesh)chanceCounter.GetComponent("TextMesh");		
		levelnumbertext = (TextMesh)levelnumber.GetComponent("TextMesh");		
		starstext = (TextMesh)stars.GetComponent("TextMesh");		
		undoCountertext = (TextMesh)undoCounter.GetComponent("TextMesh");		
		// Both lookups go by name, so the scene needs an object called exactly PlayManager that
		// holds both Scoring and Play.
		scoring = (Scoring)GameObject.Find("PlayManager").GetComponent("Scoring");
		playScript = (Play)GameObject.Find("PlayManager").GetComponent("Play");		
	}
	
	//display the stars accumulated
	public virtual void DisplayStars(int i){
		starstext.text = i.ToString();
	}
	
	//display the chances of failure left
	public virtual void DisplayChancesLeft(int i){
		chanceCountertext.text= i.ToString();
	}
	
	//display level number
	public virtual void DisplayLevelNumber(int i){		
		levelnumbertext.text = i.ToString();	
	}
	
	//display undos left
	public virtual void DisplayUndoCounter(int i){
			undoCountertext.text = i.ToString();	
	}
}
