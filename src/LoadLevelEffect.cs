/*
 * Moves this camera object between homePos and levelPos. Start places it at home with Play,
 * ColorPLane and Retrace disabled. Pressing L while readyToZoomIn slerps the camera to levelPos,
 * and on arrival it re-enables those scripts and resets Play's step counters. Pressing E while
 * readyToZoomOut disables them, clears the planes, aims SmoothLookAt at ZeroTarget and slerps
 * home. Arriving home re-arms zooming in.
 */
using UnityEngine;

[System.Serializable]
public class LoadLevelEffect : MonoBehaviour
{
	public Vector3 homePos;
	public Vector3 levelPos;
	public bool exitToHome;
	public float loadspeed;
	public bool levelLoad;
	public Retrace retraceScript;
	public SmoothLookAt smoothLookAtScript;
	public Play playScript;
	public ColorPLane cp;
	public bool readyToZoomIn;
	public bool readyToZoomOut;
	
	public virtual void Start(){
		transform.position = homePos;
		retraceScript = (Retrace)gameObject.GetComponent("Retrace");
		smoothLookAtScript = (SmoothLookAt)gameObject.GetComponent("SmoothLookAt");
		playScript = (Play)GameObject.Find("PlayManager").GetComponent("Play");
		cp= (ColorPLane)GameObject.Find("PlaneRendering").GetComponent("ColorPLane");
		
		// These stay off until the camera reaches levelPos, so no level logic runs on the home
		// screen.
		playScript.enabled=false;
		cp.enabled=false;
		retraceScript.enabled=false;
	}
	
	public virtual void Update(){
		if(Input.GetKeyDown(KeyCode.L)&& readyToZoomIn)
		{
			ZoomIntoLevel();
			readyToZoomIn=false;
		}
		else if(Input.GetKeyDown(KeyCode.E)&& readyToZoomOut)
		{
			ZoomOutOfLevel();
			readyToZoomOut=false;
		}
		
		if(levelLoad)
		{
			transform.position=Vector3.Slerp(transform.position,levelPos,Time.deltaTime * loadspeed);
		}
		if(levelLoad && transform.position==levelPos)
		{
			levelLoad=false;
			retraceScript = (Retrace)gameObject.GetComponent("Retrace");
			smoothLookAtScript = (SmoothLookAt)gameObject.GetComponent("SmoothLookAt");
			readyToZoomOut=true;
			retraceScript.enabled=true;
			playScript.enabled=true;
			// Zeroing Play's counters with displayed true leaves Play idle until its Restart
			// starts a new show.
			playScript.counter=0;
			playScript.initial=0;
			playScript.timer=0;
			playScript.displayed = true;
			cp.enabled = true;
		}
		
		if(exitToHome)
		{
			transform.position=Vector3.Slerp(transform.position,homePos,Time.deltaTime * loadspeed);
		}
		// This runs on every frame spent at home, not just on arrival. Because Start places the
		// object at homePos, readyToZoomIn is set on the first Update.
		if(transform.position==homePos)
		{
			exitToHome=false;
			readyToZoomIn=true;
			
			cp.displayString=string.Empty;
		}
	}
	
	
	public virtual void SelectNormalMode(int l){
		
		// All four Select methods read LevelForLoadGame. A value of 0 forces level 1. A positive
		// value accepts only l below it: with 5, levels 1–4 load and 5 prints LevelLocked. A
		// negative value changes nothing.
		int val = PlayerPrefs.GetInt("LevelForLoadGame");
		
		 if (val==0){
			playScript.level=1;
		}
		if(val > 0)	
			if(l < val){
				playScript.level=l;
			}
			else{
				print ("LevelLocked");
			}
	}
	
	public virtual void SelectKYSOMode(int l){
		int val = PlayerPrefs.GetInt("LevelForLoadGame");
		
		 if (val==0){
			playScript.level=1;
		}
		if(val > 0)	
			if(l < val){
				playScript.level=l;
			}
			else{
				print ("LevelLocked");
			}
	}
	
	public virtual void SelectMastersLevelOneMode(int l){
		int val = PlayerPrefs.GetInt("LevelForLoadGame");
		
		 if (val==0){
			playScript.level=1;
		}
		if(val > 0)	
			if(l < val){
				playScript.level=l;
			}
			else{
				print ("LevelLocked");
			}
	}
	
	public virtual void SelectMastersLevelTwoMode(int l){
		int val = PlayerPrefs.GetInt("LevelForLoadGame");
		
		 if (val==0){
			playScript.level=1;
		}
		// Unlike the other modes, this one uses <=, so with a stored 5, level 5 is accepted.
		if(val > 0)	
			if(l <= val){
				playScript.level=l;
			}
			else{
				print ("LevelLocked");
			}
	}
	
	public virtual void ZoomIntoLevel(){
		levelLoad=true;
	}
	
	public virtual void ZoomOutOfLevel(){
		exitToHome=true;
		retraceScript = (Retrace)gameObject.GetComponent("Retrace");
		smoothLookAtScript = (SmoothLookAt)gameObject.GetComponent("SmoothLookAt");
		retraceScript.enabled=false;
		smoothLookAtScript.target = GameObject.Find("ZeroTarget").transform;
		playScript.enabled=false;
		cp.ClearPlanes();
		cp.enabled=false;
	}
	public virtual void Main(){}
}
