using UnityEngine;
using System;

[Serializable]
//-------------------------------------
public class ScreenFlow : MonoBehaviour // Start of ScreenFlow script
{
	public float speed; // speed of the camera movement which is used when trasitioning between screens
	public Vector3 homePos; // home position of the camera 
	public Vector3 playScreenPos; // position where the users start level/retrace level
	public Vector3 levelStatsPos; // Its where the victory screen exists <which is a diferent camera altogether> this places that camera over the reatrce camera to provide the transition images
	public Vector3 correctingScreenPos; // variable to save the same position as above but for checking
	public bool home; // Several bools which tell the camera to be in a certain position as triggered from homescreen
	public bool play; // Several bools which tell the camera to be in a certain position as triggered from playscreen
	public bool levelStats; // Several bools which tell the camera to be in a certain position as triggered from win screen
	public bool correctingPos; // variable that keeps checking the position of the camera
	public bool loadlevel; //loading level bools
	public bool loadhome; // bool for loading the home screen

	public Scoring scoringScript; // advance variable using the Scoring class

	public Play playScript; // advance variable using the Play class
	public Retrace retraceScript; // advance variable using the Retrace class

	public ColorPLane cp; // variable which allows to call planes class

	public GameObject joystick; // reference for the joystick which follows the camera


	public Vector3 targetPos; // variable to save the target position to go to 

	public bool moveTo; // bool set to when to start the function
	public bool exiting; // bool to say if the camera is on its way to Home screen
	public bool loading; // bool to say if the camera is loading towards the Play screen

	public GameObject panelGame; // panel game for the gameplay screen the variable is set here to activate during win or lost screens
	public GameObject panelLost; // same as above 
	public GameObject panelWin; // same as above


	public ScreenFlow(){
	} // empty constructor for the ScreenFlow class

	public virtual void Start(){ // executes and initializes when the application starts first

		scoringScript = (Scoring) GameObject.Find("PlayManager").GetComponent("Scoring"); // searches for the game object with the component of "scoring" script
		playScript = (Play) GameObject.Find("PlayManager").GetComponent("Play"); // searches for the game object with the component of "Play" script
		retraceScript = (Retrace) GameObject.Find("Main Camera").GetComponent("Retrace"); // searches for the game object with the component of "Retrace" script
		cp = (ColorPLane) GameObject.Find("PlaneRendering").GetComponent("ColorPLane"); // searches for the game object with the component of "ColorPlane" script
		transform.position = homePos; // this is to make the camera be in the home position when the game starts for the first time.

	} // end of ScreenFlow.Start()

	public virtual void Update(){ // runs the code throughout the whole game
		if(transform.position.z>playScreenPos.z) { // prevents the camera from going more than the certain z value during transition
			Vector3 clamped = transform.position;
			clamped.z = playScreenPos.z;
			transform.position = clamped;
		}

		if(transform.position == homePos) {
			home = true; // Home bool set to true so that it knwos its the home position
			loading = false;
			exiting = true;
			play = false;
			levelStats = false;
			correctingPos = false;
			retraceScript.enabled = false; // user interaction is stopped
		}

		else if (transform.position== playScreenPos) {
			home= false;
			play = true; // playscreen position
			loading = true;
			exiting = false;
			levelStats = false;
			correctingPos = false;
			moveTo = false;
		}

		else if (transform.position == levelStatsPos) { // Win position
			home = false;
			play = false;
			levelStats = true;
			correctingPos = false;
		}

		else if( transform.position == correctingScreenPos) { // checking the position if the camera is somewhere in between
			home = false;
			play = false;
			levelStats = false;
			correctingPos = true;
		}

		if(home) { // if the camera is at homescrene then disable all these things
			playScript.enabled = false;
			scoringScript.enabled = false;
			cp.ClearPlanes();
			GameObject.Find("Main Camera").SendMessage("ReceiveTarget", GameObject.Find("ZeroTarget").transform); // initialize the planelayout in home screen
		}
		if(play) { // if the camera is on gameplay position, then enable these things otherwise disable
			joystick.active = true;
			playScript.enabled = true;
			scoringScript.enabled = true;
			retraceScript.enabled = true;

		} else {
			joystick.active = false;
		}

		if(Input.GetKeyDown(KeyCode.L) || loadlevel){ // this checks if the loading the level is initialized 

			loadlevel = false;
			panelGame.active = true; // enables the gamepanel and disables game over and winning panels
			panelLost.active = false; 
			panelWin.active = false;
			targetPos = playScreenPos; // sets the target position to the target screen to move to 
			moveTo = true; // starts the move
		} else if (Input.GetKeyDown(KeyCode.E) || loadhome){ //  this checks if the loading the home is initialized 
			loadhome = false;
			playScript.counter = 0; // resets the play class variables accordingly
			playScript.initial = 0;
			playScript.displayed = true;
			playScript.timer = 0;
			scoringScript.stars = 0;
			scoringScript.chancesComplete = 0;
			scoringScript.correctBlocks = 0;
			GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
			for(int index = 0; index < tiles.Length;index++ ){ // FOR loop to know through all the available blocks and change them to resetted
				BlockMeterFillUp meter = (BlockMeterFillUp)tiles[index].GetComponent("BlockMeterFillUp");
				meter.times = 0;
			}
			GameObject.Find("PlaneLayout").SendMessage("ReturnRotation");
			cp.ClearString();



			targetPos = homePos; // sets position to go home

			moveTo = true;
		}

		if( targetPos != Vector3.zero && moveTo) { // Condition that moves to the target position when the move is made
	transform.position = Vector3.Slerp(transform.position, targetPos, speed * Time.deltaTime);
		}
	} // end of ScreenFlow.Update()

	public virtual void Main() {

	} // end of ScreenFlow.Main()


} // end of file: ScreenFlow.cs
