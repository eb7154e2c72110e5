using UnityEngine;

[System.Serializable]
public class BlockMeterFillUp : MonoBehaviour {
	
	public int times;
	public int h;	
	[System.NonSerialized]
	public static Texture2D blanktex = new Texture2D(128, 128);
	public Texture2D original;
	public Texture2D blank;
	public Color originalColor;
	public Color correctColor;
	public Color remColor;
	public int ch;	

	//get the origin color
	public virtual void Start () {
		// Samples the centre pixel, so original must be a readable texture.
		originalColor = original.GetPixel(original.width/2, original.height/2);		
	}

	//the counter which is used to determine the rate at which the fill up meter will fill
	public virtual void IncrementNumber()
	{
		times++;
		// One step of the meter is the texture height divided by the pick count, so a 128-pixel
		// texture picked 4 times gives 32.
		if (times!=0) h = (int)(blank.height*1f/times * 1);
		else h =0;

		// ch copies h so FillUpCheck can advance its own height without moving h.
		ch = h;
		
	}

	//no. of times 
	public virtual void ClearNumber()
	{
		//reset the number of times counter.
		times = 0;
		//reset the fill up height
		h = 0;
		
		// With times at zero, later fills keep h at 0 until IncrementNumber runs again.
		ch=0;
		
		//reset the fill up bar to original color without any texture
		for (int j=0;j<blank.height;j++) {			
			for (int i=0;i<blank.width;i++)
				blank.SetPixel(i,j,remColor);					
			
		}		
		blank.Apply();
		
		
	}
	
	//code for filling up the fill-up bar
	public virtual void  FillUp() {
		renderer.material.mainTexture = blank;
				
		for (int j=0;j<blank.height;j++) {			
			for (int i=0;i<blank.width;i++)
				if (j<Mathf.Floor(h))
					blank.SetPixel(i,j,correctColor);
				else	
					blank.SetPixel(i,j,remColor);					
			
		}		
		blank.Apply();
	
		// The bar is drawn at the current h and then advanced one step, so with a step of 32, h at
		// 32 draws 32 rows and leaves h at 64.
		if (times!=0) h = (int)(h + Mathf.Floor((blank.height*1f/times*1)));
		else h =0;

		// Once h passes the texture's height, the whole texture is painted correctColor on top of the
		// partial fill.
		for (int j=0;j<blank.height;j++) {
			for (int i=0;i<blank.width;i++)
			if (Mathf.Floor(h)>blank.height) {
				blank.SetPixel(i,j,Color.white);
				blank.SetPixel(i,j,correctColor);
			}
		}
		blank.Apply();
	}
	//when the user undos his action, the fill up bar will reverse back to the version bofore filling up the block.
	public virtual void UndoFill()
	{
		print("Undone");
		// This steps back two steps because h already sits one step past what was drawn. Here 64
		// becomes 0, which draws empty and leaves h at 32. times must be nonzero.
		h = (int)(h - 2*(blank.height*1f/times*1));
		FillUpUndo();
	}

	//when the user undos his action, the fill up bar will reverse back to the version bofore filling up the block.
	public virtual void FillUpUndo()
	{
		renderer.material.mainTexture = blank;
				
		for (int j=0;j<blank.height;j++) {			
			for (int i=0;i<blank.width;i++)
			if (j<Mathf.Floor(h))
				blank.SetPixel(i,j,correctColor);
			else	
				blank.SetPixel(i,j,remColor);					
			
		}		
		blank.Apply();
		if (times!=0) h = (int)(h + Mathf.Floor((blank.height*1f/times*1)));
		else h =0;


		for (int j=0;j<blank.height;j++) {
			for (int i=0;i<blank.width;i++)
			if (Mathf.Floor(h)>blank.height) {
				blank.SetPixel(i,j,Color.white);
				blank.SetPixel(i,j,correctColor);
			}
		}
		blank.Apply();
	}
	
	//a check to check the fillup bar to the displayed color without changing the fill up bar color.
	public virtual void FillUpCheck (Color c)
	{
		// This works on ch, so the check repaints in c while the fill progress kept in h stays
		// unchanged.
		renderer.material.mainTexture = blank;
				
		for (int j=0;j<blank.height;j++) {			
			for (int i=0;i<blank.width;i++)
			if (j<Mathf.Floor(ch))
				blank.SetPixel(i,j,c);
			else	
				blank.SetPixel(i,j,remColor);					
			
		}		
		blank.Apply();
		if (times!=0) ch = (int)(ch + Mathf.Floor((blank.height*1f/times*1)));
		else ch =0;
		for (int j=0;j<blank.height;j++) {
			for (int i=0;i<blank.width;i++)
			if (Mathf.Floor(ch)>blank.height) {
				blank.SetPixel(i,j,Color.white);
				blank.SetPixel(i,j,c);
			}
		}
		blank.Apply();		
	}

	//a public checking a function for heights from other scripts
	public virtual void CheckHeight(){
			// Resets h to a single step with the same formula as IncrementNumber, without counting
			// a pick.
			if (times!=0) h = (int)(blank.height*1f/times*1f);
			else h =0;
		}
	
}
