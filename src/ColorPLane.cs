using UnityEngine;

[System.Serializable]
public class ColorPLane : MonoBehaviour
{
	//This is a bool which is activated by using the R key to refresh.
	public bool ready;
	public GameObject[] planes;
	public int previous_a;
	public int previous_b;
	public bool uncheck;
	public string displayString;
	public Color startCol;		
	public Color displayColor;
	public UnityScript.Lang.Array blocks = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array correctBlocks = new UnityScript.Lang.Array();
	public UnityScript.Lang.Array undoBlocks = new UnityScript.Lang.Array();
	public bool newClick;

	public virtual void Start()
	{
	}

	//this update function activates the color change of one of the blocks in the random generation mode.
	public virtual void Update()
	{		

		// R only sets ready, and the pick below runs in the same frame.
		if (Input.GetKeyDown(KeyCode.R)) {			
			ready = true;
		}	
		
		//when the random generator is activated
		if (ready == true || uncheck == true) {
			
			ready = false;
			uncheck = false;
			
			//find the random grid
			int i = Random.Range(0,8);
			int j = Random.Range (0,5);
			
			//find all objects with tag tile
			planes = GameObject.FindGameObjectsWithTag("Tile");
			
			//set the color to original color for each tile
			foreach(GameObject tile in planes){
				// Every tile returns to startCol first, so at most one tile shows displayColor.
				tile.renderer.material.color = startCol;							
			}
			
			//then set it to the color of choice
			if(j!=previous_b && i!=previous_a){
				GameObject.Find("Plane["+i+"]["+j+"]").renderer.material.color = displayColor;
				//use this to increment the no. of times the block is correct
				GameObject.Find("Plane["+i+"]["+j+"]").SendMessage("IncrementNumber");		
				//send the target transform of the specific tile to the script
				GameObject.Find("Main Camera").SendMessage("ReceiveTarget",GameObject.Find("Plane["+i+"]["+j+"]").transform);
				//for soundeffect purposes
				displayString = displayString + "Plane["+i+"]["+j+"]";
				// The same name goes into all three lists so LoadOldBlocks can restore blocks from
				// undoBlocks.
				blocks.Push("Plane["+i+"]["+j+"]") ;
				correctBlocks.Push("Plane["+i+"]["+j+"]") ;
				undoBlocks.Push("Plane["+i+"]["+j+"]") ;
				
				//fix the previous a and previous b values
				previous_a = i;
				previous_b = j;
			}			
			else uncheck = true;
			
		}
	}
	
	//clear all the tiles for next level
	public virtual void ClearPlanes(){
		foreach(GameObject tile in planes){
			tile.renderer.material.mainTexture = null;
			tile.renderer.material.color = startCol;
		}
	}
	
	//clear all the strings
	public virtual void ClearString(){
		displayString = string.Empty;
		blocks = new UnityScript.Lang.Array();
		correctBlocks = new UnityScript.Lang.Array();
		undoBlocks = new UnityScript.Lang.Array();
	}
	
	//load the list of blocks
	public virtual void LoadOldBlocks(){
		// blocks gets its own copy of undoBlocks, so that a later pick is pushed once into each.
		blocks = new UnityScript.Lang.Array();
		for(int i = 0; i < undoBlocks.length; i++) blocks.Push(undoBlocks[i]);
	}

	public virtual void SaveBlocks(){
		
	}
}
