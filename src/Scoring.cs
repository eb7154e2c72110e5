using UnityEngine; // this is for the unity specific components
using System; // this is for the system
using System.Collections; // for working with collections
using System.Collections.Generic; // for using generic collections

[Serializable]
public class Scoring : MonoBehaviour // Start of Scoring script
{
	public GameObject userReference; // Reference to a game object(it is set in the Inspector) in this caseRetrace script (user input)
	public GameObject levelReference; // reference to the level game object (image) in this case the PlaneRendering object
	public int chances; // Variable to save the integer for the amount of chances a player takes in a level
	public int chancesComplete; // variable to save an int to when to show the star in HUD and when not to 
	public int chancesLeft; // chances which the user has left
	public int correctBlocks; // variable to save how many blocks the user correctly chose from the level
	public Color WrongCol; // colors each block which the user examined as wrong after he examined it
	public Color mainColor; // valiable for the main color on which the game object is initially set to
	public UnityScript.Lang.Array chanceStar; // Empty array which is saved with the HUD stars
	public Retrace userScript;// advanced variable (it lets me use a script in another script) in this case from Retrace to Score
	public ColorPLane displayScript; // advanced variable from ColorPlane to Score
	public Play playScript; // same as above
	public string blockName; // This string takes in the block name given as an input in the ExamineBlock method and comapres it with the level block strings
	public UnityScript.Lang.Array userBlocks; // an array which keeps adding the blocks which the user has chosen so that if an error has occured, this can solve the iussue
	public int stars; // This variable carries the stars which each user gets after some requirement
	public int [] allLevelStars; // This carries the cumulative total of stars from each level which the user has completed with high score
	public int undoCounter; // this keeps count of how many undos the player has done/
	public int totalUndos; // The total amount of undos which the player can do in each level
	public int oneStarPercentage; // the percentage that needs to be crossed in order to get the 1 star reward
	public int twoStarPercentage; // same as above, 2 stars reward
	public bool stopOnce; // This bool allows the CorrectBlockEffect only when this has been called
	public bool resetStars; // resets all star accumulate, not really used anymore
	public int allUndosDone; // keeps track of all the different undos done in the game while playing
	public int cCounter; // counter variable to keep track of if its a correct block
	public int length; // variable to carry level block length 
	public int levelforload; // variable used for loading level
	public bool undoBool; // bool for the undo script to allow the function to carry out
	public Transform lostLevelMessage; // transform which enables the lost game object panel which is a child article of the mainPanel
	public Transform winLevelMessage; // transform which enables the victory panel which is a child article of the mainPanel
	public Transform gamePanel; // panlel for the gameplay, disables when the victory panel or lost panel is activated
	public CorrectBlockEffect cBScript; // same as above, script is used for an effect on correct block selection
	public bool undoPressed; // This bool is used in the undo script
	public int totalStarCounter; // variable to count the cumaltive total amount of stars from all levels
	public int totallevelStars; // same as above, but stars alone, for debugging purposes
	public TextMesh chancesLeftNumber; // a text mesh used to mention how many chances the player is left with
	public TextMesh levelNumber; // a text mesh used to denote what level the player is currently at
	public TextMesh starNumber; // text to describe how many stars the player has at the moment* not used*
	public TextMesh undoLeftNumber; // text to describe how many undos are remianing for a user to use
	public AudioClip correctSound; // initialization of the correct sound, audio clips to save the audio
	public AudioClip wrongSound; // same as above, for Wrong Sound
	public AudioClip winSound; // same as above, for Win Sound
	public AudioClip loseSound; // same as above, for Lose Sound
	public GameObject star1; // game objects for the star icons, stars[] would have work better but am not sure what the older code had, so avoided changing the mechanic
	public GameObject star2;
	public GameObject star3;
	public bool ready; // bool which sets this script to start upon blocks or no index 0.

	public Scoring(){chanceStar = new UnityScript.Lang.Array();userBlocks = new UnityScript.Lang.Array();} // setting up the arrays

	public virtual void Start(){ // Start class which is triggered when the game object enables

		cBScript = (CorrectBlockEffect)GameObject.Find("Main Camera").GetComponent("CorrectBlockEffect"); // searches for the game object and reaches its component called correctblockeffect
		userScript = (Retrace) userReference.GetComponent("Retrace"); // searches for the game object reference given in the inspector and gets its component
		displayScript = (ColorPLane) levelReference.GetComponent("ColorPLane"); // same
		playScript = (Play) gameObject.GetComponent("Play"); // same
		levelforload = PlayerPrefs.GetInt("LevelForLoadGame"); // gives the player prefs in PlayerPrefs.GetInt(string) for the LevelForLoadGame variable
		allLevelStars = PlayerPrefsX.GetIntArray("AllLevelStars", 0, 18); // reads the stored stars of each level as an int array through the PlayerPrefsX helper
		totallevelStars = PlayerPrefs.GetInt("TotalLevelStars"); // gives the player prefs in PlayerPrefs.GetInt(string) for the TotalLevelStars variable
		totalStarCounter = PlayerPrefs.GetInt("TotalStars"); // same as explained for others
		allUndosDone = PlayerPrefs.GetInt("AllUndosDone"); // same
		chancesLeftNumber = (TextMesh)GameObject.Find("CountChance").GetComponent("TextMesh"); // game object search
		levelNumber = (TextMesh)GameObject.Find("CountLevel").GetComponent("TextMesh"); // same
		starNumber = (TextMesh)GameObject.Find("CountStar").GetComponent("TextMesh"); // same
		undoLeftNumber = (TextMesh)GameObject.Find("CountUndo").GetComponent("TextMesh"); // same
	} // end of Scoring.Start()

	public virtual void Update(){ // takes in calculations and runs throughout the game

		length = displayScript.blocks.length; //		sets the variable length to the total amount of lenth in game block array
		chances = playScript.maxBlocks; //								takes in the total block length requirement in the level from the playScript class
		chancesLeft = chances - chancesComplete; // 					gets how many chances are left to do for the user at the moment
		chancesLeftNumber.text = chancesLeft.ToString();	
		levelNumber.text = playScript.level.ToString();
		undoLeftNumber.text = (totalUndos - undoCounter).ToString();


		if(playScript.level >= 1 && playScript.level < 9) // setting more undos for certain levels
		{
			totalUndos = 5;
		}
		else if(playScript.level >= 9 && playScript.level < 14)
		{
			totalUndos = 14 - playScript.level;
		}
		else if(playScript.level >= 14 && playScript.level < 19)
		{
			totalUndos = 19 - playScript.level;
		}

		if(chancesLeft == 0 && stopOnce && chances !=0) 
		{
			stopOnce = false;
			SaveStars();
		}
		if(Input.GetKeyDown(KeyCode.U) || undoBool){ // intput is not used in gameplay, but its there for debugging
			UndoLastMove();
			undoBool = false;
		}


		if(Input.GetKeyDown(KeyCode.D)) //for debugging player prefs
		{
			PlayerPrefs.DeleteAll();
		}


	} // end of Scoring.Update()

	public virtual void SaveStars() // method to save the stars when the level is completed
	{
		if(stars > allLevelStars[playScript.level -1])
		{
			totallevelStars += stars - allLevelStars[playScript.level -1];
			allLevelStars[playScript.level -1] = stars;
			PlayerPrefs.SetInt("TotalLevelStars",totallevelStars);

		}
		PlayerPrefsX.SetIntArray("AllLevelStars",allLevelStars);
		totalStarCounter += stars;
		PlayerPrefs.SetInt("TotalStars",totalStarCounter);
		allUndosDone += undoCounter;
		PlayerPrefs.SetInt("AllUndosDone",allUndosDone);
	} // end of Scoring.SaveStars()


	public virtual void ExamineBlock(string bName){ // called from Retrace.Update() for each tapped tile
		if(ready)
		{
		blockName = bName; //sets the "name of the block passed in" to the variable name blockName


		userBlocks.Push(blockName); //pushes that block name in the arrat which keeps track of the blocks the user has chosen


		bool checker = false; // since level string has two same blocks in it, this is checks if one of them is done, so that when the users chooses the second one, it doenst give the same reaction
		if(length != 0 && chancesLeft != 0) // if condiiont basically checks if the length isnt null or
		{	// chances are not complete
		chancesComplete++;
		for(int i = 0; i < length; i++){ // for loop to go through all the blocks using variable i

 
			if(blockName == (string)displayScript.blocks[i] && checker == false) {// if condition where
				BlockMeterFillUp blockMeter = (BlockMeterFillUp)GameObject.Find((string)displayScript.blocks[i]).GetComponent("BlockMeterFillUp"); // creates a advanced variable using BlockMeterFillUp script and takes in the correct object that was chosen by the user
				if(GameObject.Find((string)displayScript.blocks[i]).renderer.material.mainTexture == null || blockMeter.h <= blockMeter.blank.height){ // under this condition, the scrip sees if the object doesnt have a texture or if the height of the object is less than a certain amount of there block

					checker = true; // bool to say that if the script has gone through a checking process once to no more redundancy
					correctBlocks++; // counts the correctly chosen block
					GameObject.Find(blockName).SendMessage("FillUp"); // a message is sent to the gameobject to call the FillUp method which in term fills up 1 milimeter of the block from the user input
					AudioSource.PlayClipAtPoint(correctSound, Camera.mainCamera.transform.position); // a sound is played
				}} if(i == length - 1 && checker == false) {

				GameObject.Find(blockName).renderer.material.color = WrongCol;} // after the last block, if no block counted the object, the gameobject color is changed to a certain wrongcol


		} // end of for loop
		}

		if(!(correctBlocks*1f/length*1f*100 <= oneStarPercentage)) // if conditionm which calculates the percentage of the correct blocks the user has selected to the blocks needed to fill up the level
		{										// if the percentile is greater or not equal to the 1 star percentage then goes to the next if loop and so on
			stars = 1;
			ShowStars(); // shows a star in the HUD
		}
		if(!(correctBlocks*1f/length*1f*100 <= twoStarPercentage))
		{
			stars = 2;
			ShowStars();
		}
		if(userScript.userString == displayScript.displayString) 
		{
			stars = 3;
			ShowStars();
			stopOnce = true; 
		}

		if(chancesLeft == 1 && stars >=1) // if condition to see if its the last chance and the user passes the amount of star
		{
			gamePanel.active = false; // game panel gets disabkled
			winLevelMessage.active = true; // Win level panel gets active
			winLevelMessage.SendMessage("DisplayWinStars", stars); // sends a message to the win panel to set itself to display the win stars
			winLevelMessage.SendMessage("DisplayWinLevel", playScript.level); // wins the level and send the level number to the message 
			winLevelMessage.SendMessage("DisplayWinMode", playScript.level); // Changes the mode correspondingly
			winLevelMessage.SendMessage("DisplayWinTotalUndos", undoCounter); // displays totals undos
			AudioSource.PlayClipAtPoint(winSound, Camera.mainCamera.transform.position); // plays a sound
			cBScript.enabled = true; // enables the script : CorrectBlockEffect
			if(levelforload > playScript.level) // if statement to store data for user
			{
				PlayerPrefs.SetInt("LevelForLoadGame", levelforload);
			}
			else
			{
				PlayerPrefs.SetInt("LevelForLoadGame", playScript.level + 1); // allows the user to save
			}
			stopOnce = true;


		}
		else if (chancesLeft == 1 && stars < 1) // condition which checks if the chances left are 1 and the amount of stars is 0
		{
			gamePanel.active = false; // game panel that shows the container is no longer visible
			lostLevelMessage.active = true; // lost panel that is displayed
			lostLevelMessage.SendMessage("DisplayLostCorrect",correctBlocks); // this displays the corect blocks which the user has selected
			lostLevelMessage.SendMessage("DisplayLostLevel",playScript.level); // sends a message to the lost panel
			lostLevelMessage.SendMessage("DisplayLostMode",playScript.level); // changes the mode
			lostLevelMessage.SendMessage("DisplayLostTotalBlock",chances); // displays how many block were chosen
			AudioSource.PlayClipAtPoint(loseSound, Camera.mainCamera.transform.position); // plays sound*
			cBScript.enabled = true; // enables a special script
			if(levelforload > playScript.level) // keeps the furthest level reached for loading
			{
				PlayerPrefs.SetInt("LevelForLoadGame", levelforload);
			}
			else
			{
				PlayerPrefs.SetInt("LevelForLoadGame", playScript.level);
			}
			stopOnce = true;

		}
		}
	} // end of Scoring.ExamineBlock()


	public virtual void Reset(){ // special refernce to the reset game
		chancesComplete = 0;
		gamePanel.active = true;
		ready = false;
		blockName = string.Empty;
		undoCounter = 0;
		stars = 0;
		userScript.userString = string.Empty;
		correctBlocks = 0;

		ShowStars(); // shows star
	} // end of Scoring.Reset()

	public virtual void LevelIncrement(){ // used when user wishes to use next level button
		stopOnce = false; // bools which I wanted to make false for this section
		userScript.userString = string.Empty;
		ShowStars();
		ready = false;
		chances = 0;
		undoCounter = 0;
		if(playScript.level < 18) // if condition for level increment from the play script
		{
			playScript.level ++;
			stars = 0;

		}
		else if(playScript.level == 18) // last level user gets up to
		{
		}
		CorrectBlockEffect effect = (CorrectBlockEffect) GameObject.Find("Main Camera").GetComponent("CorrectBlockEffect"); // takes in reference
		effect.enabled = false; // and disables the effect because we want for a new correct block to trigger it
	} // end of Scoring.LevelIncrement()


	public virtual void UndoLastMove(){ // this method undoes the last move which the user has done

		if(chancesComplete > 0 && undoCounter < totalUndos) // this checks if the chances of 0 and less than the total undos permitted
		{
			chancesComplete = 0; // start user undo
			undoCounter ++;
			chancesLeft = chances - chancesComplete;
			stars = 0;
			ShowStars(); // hides the stars of the undone moves
			correctBlocks = 0;
			GameObject.Find("PlaneRendering").SendMessage("ClearPlanes"); // sending message to clear the planes
			for(int ee = 0; ee < length; ee++){ // this sends a message to every level block to reset using the CheckHeight(); function
				GameObject.Find((string)displayScript.blocks[ee]).SendMessage("CheckHeight");
			}
			userScript.userString = string.Empty; // user string is set to empty
		}

	} // end of Scoring.UndoLastMove()

	public virtual void ShowStars(){
		if(stars == 1)
		{
			star1.active = true;
			star2.active = false;
			star3.active = false;
		}
		else if (stars == 2)
		{
			star1.active = true;
			star2.active = true;
			star3.active = false;
		}
		else if (stars == 3)
		{
			star1.active = true;
			star2.active = true;
			star3.active = true;
		}
		else
		{
			star1.active = false;
			star2.active = false;
			star3.active = false;
		}
	} // method ShowStars

	public virtual void Shown(bool b){ // used from the reset script file for functionality 
		ready = b;
	} // end of Scoring.Shown()


	public virtual void Main() { // called as a compiler funnctionality

	} // end of Scoring.Main()


} // end of file: Scoring.cs
