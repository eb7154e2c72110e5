using UnityEngine; // for Unity specific components
using System; // for System care
using System.Collections; // for using Collections efficiently
using System.Collections.Generic; // for working with generic collections

[Serializable]
//-------------------------------------
public class TutorialClick : MonoBehaviour // Start of class:TutorialClick
{

	public Camera guiCam; // an external gui camera so that the TabToPlay sends a signal from a different angle for proper input functionality
	public GameObject tutText; // gets the tutorial texxt object in the home Screen
	public TextMesh texter; // gets the text in the above object


	public TutorialClick(){ // constructor for the class
	} // end of constructor

	public virtual void Start(){

		texter = (TextMesh) tutText.GetComponent("TextMesh"); // grabs the switch text
	} // end of Start()
	// Update is called once per frame
	public virtual void Update() {
		int tutBool = PlayerPrefs.GetInt("TutorialActive"); // gets the stored bool value as 0 or 1

		print(tutBool);
		Ray ray = guiCam.ScreenPointToRay(Input.mousePosition); // preparing for the raycast physics
		RaycastHit hit = new RaycastHit();

		if(Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit,1000)&&hit.collider.gameObject.tag == "TutorialButton") // checks if the mouse button is being pressed down, raycast returns true and whether the target is tutorial button
			if(tutBool == 1) // if tut bool is 1 then set the true so that the text accordingly change
			{
			PlayerPrefs.SetInt("TutorialActive", 0); // Sets PlayerPrefs.SetInt(string, int) so that the playerprefs are registered, this tutorialactive is got from the player prefs Get command
			texter.text = "Tutorial On"; // Sets the text to on
			Play play = (Play) GameObject.Find("PlayManager").GetComponent("Play");
			play.firstShownBool = false;
			play.secondMessageShown = false;
			play.thirdMessageShown = false;
		} else { // the opposite is done as abovve using the play script to control the message play as boolean's condition
			PlayerPrefs.SetInt("TutorialActive", 1);
			texter.text = "Tutorial Off";
			Play play = (Play) GameObject.Find("PlayManager").GetComponent("Play");
			play.firstShownBool = true;
			play.secondMessageShown = true;
			play.thirdMessageShown = true;
		}
		if(tutBool == 0)
			texter.text = "Tutorial On";
		else
			texter.text = "Tutorial Off";


	} // end of Update()

	public virtual void Main() {

	} // end of TutorialClick.Main()


} // end of file: TutorialClick.cs
