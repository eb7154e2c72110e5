/*
 * Moves this object toward showCorrectPos when M is pressed or the click flag is set. Once it
 * arrives, it steps through displayScript.correctBlocks one entry per timeSignal interval, sending
 * each named block FillUpCheck with correctDisplayColor and aiming this object at it through
 * ReceiveTarget. After the last entry, AbortShow sends the object back toward levelStatsPos,
 * re-targets ZeroTarget, asks every listed block to CheckHeight and clears the planes. ShowCorrect
 * must run before the sequence, because it is what fetches displayScript.
 */
using UnityEngine;

[System.Serializable]
public class CorrectBlockEffect : MonoBehaviour
{
	
	public ColorPLane displayScript;
	public Vector3 showCorrectPos;
	public bool showCorrect;
	public bool startCorrect;
	public bool displayedCorrect;
	public bool abortShow;
	public bool m_once;
	public bool n_once;
	public bool startOnce;
	
	public float correctSpeed;
	public int counter;
	public float timer;
	public float timeSignal;
	public float initial;
	public Vector3 levelStatsPos;
	public int diffRed;
	public int diffGreen;
	public int diffBlue;
	public Color remColor;
	public Color correctDisplayColor;
	public bool click;
	
	public virtual void Start(){
		displayedCorrect = true;
	}
	
	public virtual void Update(){
		if(showCorrect)
		{
			transform.position=Vector3.Slerp(transform.position, showCorrectPos, Time.deltaTime * correctSpeed);
		}
		// startOnce makes arrival fire only once per approach. It is re-armed only after the
		// object has moved off showCorrectPos.
		if(transform.position==showCorrectPos && startOnce==true)
		{
			showCorrect=false;
			startCorrect=true;
			startOnce=false;
			n_once=false;
		}
		else if(transform.position!=showCorrectPos)
		{
			startOnce=true;	
		}
		
		// startCorrect is a one-frame trigger. It resets the timing and clears displayedCorrect,
		// which starts the stepping loop below.
		if(startCorrect){
			startCorrect = false;
			initial = Time.time;
			counter = 0;
			displayedCorrect = false;
			timer = 0;
		}
		
		if(!displayedCorrect)
		{
			// A step runs when the accumulated timer falls behind the time elapsed since initial,
			// and each step adds timeSignal. With timeSignal 0.5, a block is shown about every
			// half second.
			if(!(timer >= Time.time - initial)){
			if(counter < displayScript.correctBlocks.length)
			{
				//correct
				GameObject.Find((string)displayScript.correctBlocks[counter]).SendMessage("FillUpCheck",correctDisplayColor);
				gameObject.SendMessage("ReceiveTarget", GameObject.Find((string)displayScript.correctBlocks[counter]).transform);
				print(displayScript.correctBlocks[counter]);
				counter += 1;
			}
			else if(counter >=displayScript.correctBlocks.length)
			{
				AbortShow();
				displayedCorrect=true;
			}
			timer=timer+timeSignal;
		}
		}
		
		if(abortShow)
		{
			transform.position=Vector3.Slerp(transform.position, levelStatsPos, Time.deltaTime * correctSpeed);
		}
		if(transform.position==levelStatsPos)
		{
			abortShow=false;
			m_once=false;
		}
		// The click flag lets another script trigger the same path as the M key. m_once is cleared
		// only once the object is back at levelStatsPos.
		if ((Input.GetKeyDown(KeyCode.M) && !m_once) || click)
		{
			ShowCorrect();
			m_once=true;
			click=false;
				
		}
		if ((Input.GetKeyDown(KeyCode.N)&& !n_once))
		{
			AbortShow();
			n_once=true;
		}		
	}
	
	public virtual void ShowCorrect(){
		// This is looked up by object name on every call. Update and AbortShow both read
		// correctBlocks from it.
		displayScript = (ColorPLane)GameObject.Find("PlaneRendering").GetComponent("ColorPLane");
		showCorrect=true;
		abortShow=false;
	}
	
	public virtual void AbortShow(){
		displayedCorrect = true;
		abortShow = true;
		gameObject.SendMessage("ReceiveTarget", GameObject.Find("ZeroTarget").transform);
		for(int i = 0;i<displayScript.correctBlocks.length;i++)
		{
			GameObject.Find((string)displayScript.correctBlocks[i]).SendMessage("CheckHeight");
		}
		displayScript.ClearPlanes();
	}
	public virtual void FillCheckColor(){}
	public virtual void Main(){}
}
