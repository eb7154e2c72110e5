using UnityEngine; // Unity specific component's using
using System; // System care direactive using
using System.Collections; // for using generic collections and efficiently using them
using System.Collections.Generic; // related to above

[Serializable]
//-------------------------------------
public class TutorialControl : MonoBehaviour // start of the script
{

	public GameObject tutorialActive; // game object which is the whole tut block with a gui that has tutorial tex
	public GameObject firstMessage; // grabbing the red arrow tut
	public GameObject secondmessage; // grabbing the place holder arrow tut
	public GameObject thirdMessage; // grabbing the blue arrow tut
	public bool commonexit; // commond bool to hide all when the level is completed


	public TutorialControl(){ // empty constructor
	} // end of the constructor

	public virtual void Start(){ // start of the game
	} // end of start


	// Update is called once per frame
	public virtual void Update() { // called frequently throughout the game
	} // end of update method

	public virtual void DisplayFirst(){ // called from the play class. this displays the first message

		tutorialActive.active = true;

		firstMessage.active = true;
	}

	public virtual void DisplaySecond(){ // called from the play class. this displays the second message

		tutorialActive.active = true;

		secondmessage.active = true;
	}
	public virtual void DisplayThird(){  // called from the play class. this displays the third message

		tutorialActive.active = true;

		thirdMessage.active = true;
	}

	public virtual void HideFirst(){ // called from the play class. this hides the first message

		firstMessage.active = false;
	}
	public virtual void HideSecond(){ // called from the play class. this hides the second message

		secondmessage.active = false;
	}
	public virtual void HideThird(){ // called from the play class. this hides the third message

		thirdMessage.active = false;
		tutorialActive.active = false;
	}

	public virtual void Exiter(){ // calls all the hiding methods together 
		HideFirst();
		HideSecond();
		HideThird();
	}

	public virtual void Main() {

	} // end of TutorialControl.Main()


} // end of file: TutorialControl.cs
