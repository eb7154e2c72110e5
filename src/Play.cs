/*
 * Runs the per-level show and the tutorial messages. Restart, triggered by P or by startDisplay
 * being false, resets timing and clears rendering, tiles and the shown state. While displayed is
 * false, Update sets planeScr1.ready once per timeSignal interval until maxBlocks steps are done.
 * It then re-targets the camera to ZeroTarget, sends Shown true and clears the planes, and above
 * level 8 also flips the layout. With TutorialActive 0, three messages appear at stages; after the
 * third, an 8-second countdown sets TutorialActive to 1.
 */
using UnityEngine;

[System.Serializable]
public class Play : MonoBehaviour
{
	public int boxes;
	public int level;
	public bool displayed;
	public float timeSignal;
	public float timer;
	public float initial;
	public GameObject cam;
	public GameObject planeLayout;
	public ColorPLane planeScr1;
	public SmoothLookAt camScr1;
	public Retrace camScr2;
	public bool startOnce;
	public int counter;
	public int maxBlocks;
	public bool press;
	public bool startDisplay;
	public int tutInt;
	
	public bool firstShownBool;
    public bool secondMessageShown;
    public bool thirdMessageShown;
	
	public GameObject joyStick;
	public Joystick jStick;
	public bool commonexit;
	public int ini;
	public bool thirdMessageCounter;
	public TextMesh wait;
	public bool check;
	
	public GameObject inactiveGameObject;
	
	public virtual void Start(){
		planeScr1=(ColorPLane)planeLayout.GetComponent("ColorPLane");
		camScr1=(SmoothLookAt)cam.GetComponent("SmoothLookAt");
		camScr2=(Retrace)cam.GetComponent("Retrace");
		displayed = true;
		startDisplay = true;
		tutInt = PlayerPrefs.GetInt("TutorialActive", 0);
		jStick = (Joystick)joyStick.GetComponent("Joystick");
	}
	
	public virtual void Update(){
		// The preference is reread every frame, so setting TutorialActive to 1 below turns check
		// on from the next frame and suppresses all tutorial messages.
		tutInt = PlayerPrefs.GetInt("TutorialActive");
		if(tutInt==1)
			check = true;
		else
			check = false;
		
		if((tutInt==0) && (firstShownBool==false) && !check)
		{
			gameObject.SendMessage("DisplayFirst");
			firstShownBool = true;
		}
			
		if(((tutInt==0) && (jStick.tapCount!=0) && (secondMessageShown==false) && (!check)) || (Input.GetKeyDown(KeyCode.I)))
		{
			gameObject.SendMessage("HideFirst");
			gameObject.SendMessage("DisplaySecond");
			secondMessageShown=true;
		}
			
		// Setting startDisplay false from elsewhere triggers a restart just as P does.
		if((Input.GetKeyDown(KeyCode.P)&& press==false) || startDisplay==false)
		{
			press=true;
			startDisplay=true;
			Restart();
			if(tutInt==0)
		gameObject.SendMessage("HideSecond");
		}
		
		// maxBlocks is 3·level up to level 8 (level 2 gives 6, level 8 gives 24), then stays at
		// 24. For level 0 or below it keeps its previous value.
		if(level>=1 && level<=3)
		{
			maxBlocks = 3*level;
		}
		else if(level > 3 && level <= 8)
		{
			maxBlocks = 3*level;
		}
		else if(level > 8)
		{
			maxBlocks=24;
		}
		
		if(!displayed)
		{
			camScr2.enabled=false;
			camScr2.userString = string.Empty;
			camScr2.userBlock = string.Empty;
			
			// This uses the same pacing as CorrectBlockEffect. Restart leaves timer and elapsed
			// both at 0, so the first step fires on the next frame.
			if(!(timer >= Time.time - initial))
			{
				if(counter < maxBlocks)
				{
					planeScr1.ready = true;
					counter+=1;
				}
				else if(counter >= maxBlocks)
				{
					if((tutInt==0) && (thirdMessageShown==false) && (!check))
					{
						gameObject.SendMessage("DisplayThird");
						gameObject.SendMessage("HideFirst");
        		    	gameObject.SendMessage("HideSecond");
						thirdMessageShown = true;
					}
					// This runs only on the frame the count is reached, because displayed becomes
					// true at the end of the block.
					GameObject.Find("Main Camera").SendMessage("ReceiveTarget", GameObject.Find("ZeroTarget").transform);
					gameObject.SendMessage("Shown", true);
					GameObject.Find("PlaneRendering").SendMessage("ClearPlanes");
					if(level>8)
					{
						GameObject.Find("PlaneLayout").SendMessage("FlipHorizontal",level);
					}
					displayed=true;
				}
				timer+=timeSignal;
			}
		}
		else
		{
			camScr2.enabled=true;
		}
		
		// The flag is consumed on the same frame and turned into a countdown start. Any code that
		// sets it true therefore starts the countdown, which only runs while check is false.
		if(thirdMessageShown==true)
		{
			ini     = (int)Time.time; 
			thirdMessageShown = false;
			thirdMessageCounter = true;
		}
		
		if((thirdMessageCounter==true) && (check==false)){
			// ini is the whole-second time. At 2.5 s elapsed the text reads Ready in 6 seconds.
			// After more than 8 seconds the third message is hidden and the tutorial is marked
			// done.
			if(Time.time - ini > 8){
				gameObject.SendMessage("HideThird");
				
				PlayerPrefs.SetInt("TutorialActive",1);
				thirdMessageCounter=false;
				ini=0;
			}
			else
			{
				wait = (TextMesh) inactiveGameObject.GetComponent("TextMesh");
				wait.text = "Ready in " + (int)(9 - (Time.time - ini)) + " seconds.";
			}
		}
		
	}
	
	public virtual void Restart(){
		initial = Time.time;
		counter = 0;
		displayed = false;
		// Because initial was just set to Time.time, this always yields 0.
		timer = Time.time - initial;
		if(level>8)
			GameObject.Find("PlaneLayout").SendMessage("ReturnRotation");
		GameObject.Find("PlaneRendering").SendMessage("ClearString");
		GameObject.Find("PlayManager").SendMessage("Reset");
		gameObject.SendMessage("Shown", false);
		GameObject.Find("PlaneRendering").SendMessage("ClearPlanes");
		GameObject[] tiles = GameObject.FindGameObjectsWithTag("Tile");
		foreach(GameObject tile in tiles)
		{
			tile.SendMessage("ClearNumber");
		}
		press=false;
	}
	
	/// <summary>
	/// Same mapping as LevelLoader: a tutorial still pending clears the message flags so they show
	/// again, and a finished tutorial marks them as shown.
	/// </summary>
	public virtual void ResetBools(){
		if(tutInt==0)
		{
			firstShownBool=false;
      	    secondMessageShown=false;
        	thirdMessageShown=false;
		}
		else
		{
			firstShownBool=true;
      	    secondMessageShown=true;
        	thirdMessageShown=true;
		}
	}
	public virtual void Main(){}
}
