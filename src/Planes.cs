/*
 * Builds a max_x by max_y grid of planePrefab tiles under a new Planes object. Each tile is tagged
 * Tile, named by its indices and given textures and colors through BlockMeterFillUp. Update then
 * slerps the grid's rotation toward horiz, then toward vert, or back to startRot. Flags set by
 * FlipHorizontal and ReturnRotation decide which.
 */
using UnityEngine;

[System.Serializable]
public class Planes : MonoBehaviour
{
	public float startx;
	public float starty;
	public float midx;
	public float midy;
	public int max_x;
	public int max_y;
	public GameObject planePrefab;
	public Color startCol;
	public Texture2D userSelectTexture;
	public Color correctColor;
	public Texture2D[] tempTexture;
	public GameObject @ref;
	public GameObject planes;
	public bool flipHorizontal;
	public bool flipVertical;
	public int level;
	public float speed;
	public Transform horiz;
	public Transform vert;
	public bool returnRot;
	public Quaternion startRot;
	
	public virtual void Start(){
		GameObject ParentObject = new GameObject();
		ParentObject.name = "Planes";
		int temp = 0;
		
		// Tiles are placed at startx + i·midx, starty + j·midy. They take tempTexture entries in
		// loop order, so the array needs at least max_x·max_y entries; a 3 by 4 grid uses indices
		// 0–11.
		for(int i = 0; i < max_x; i++)
		{
			for(int j = 0; j < max_y; j++)
			{
				GameObject child = (GameObject)Instantiate(planePrefab, new Vector3(startx + i * midx, starty + j * midy, 0), Quaternion.identity);
				child.transform.parent = ParentObject.transform;
				child.tag="Tile";
				// For example, i = 2 and j = 1 gives Plane[2][1].
				child.name = "Plane[" + i + "]" + "[" + j + "]";
				child.renderer.material.color=startCol;
				
				BlockMeterFillUp script = (BlockMeterFillUp)child.GetComponent("BlockMeterFillUp");
				script.original=userSelectTexture;
				script.blank=tempTexture[temp];
				temp++;
				script.correctColor=correctColor;
			}
		}
		
		planes=GameObject.Find("Planes");
		// startRot is the rotation that ReturnRotation slerps back to.
		startRot = planes.transform.rotation;
	}
	
	public virtual void Update(){
		if(flipHorizontal)
		{
			planes.transform.rotation = Quaternion.Slerp(planes.transform.rotation, horiz.rotation , Time.deltaTime * speed);
			// Starting a horizontal flip cancels any return to startRot that is in progress.
			returnRot = false;
		}
		if(flipVertical)
		{
			planes.transform.rotation = Quaternion.Slerp(planes.transform.rotation, vert.rotation , Time.deltaTime * speed);
		}
		
		// Only the y components are compared. A y equal to horiz's with the opposite sign, or,
		// above level 13, with the same sign, ends the horizontal phase and starts the vertical
		// one.
		if(Mathf.Abs(planes.transform.rotation.y + horiz.rotation.y) < 0.00001f || (Mathf.Abs(planes.transform.rotation.y - horiz.rotation.y) < 0.00001f && level > 13))
		{
			flipVertical=true;
			flipHorizontal=false;
		}
		if(Mathf.Abs(planes.transform.rotation.y - vert.rotation.y) < 0.00001f)
		{
			flipVertical=false;
		}	
		
		if(returnRot)
		{
			planes.transform.rotation = Quaternion.Slerp(planes.transform.rotation, startRot , Time.deltaTime * speed);
		}
	}
	
	public virtual void FlipHorizontal(int integer){
		flipHorizontal = true;
		// The level is stored for the level > 13 arrival test in Update.
		level=integer;
		planes=GameObject.Find("Planes");
	}
	
	public virtual void ReturnRotation(){
		flipVertical=false;
		flipHorizontal=false;
		returnRot = true;
	}
	
	public virtual void Main(){}
}
