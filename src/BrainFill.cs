/*
 * Shows how many of 54 possible level stars the player has earned, as a whole-number percentage.
 * It reads the saved TotalLevelStars value again every frame.
 */
using System;
using UnityEngine;
[Serializable]
public class BrainFill : MonoBehaviour
{
    public SpriteRenderer spriterender;
    public int[] levelStars;
    public int totalStars;
    public int totallevelstars;
    public TextMesh meshw;
    public BrainFill()
    {
    }

    public virtual void Start()
    {
        meshw = (TextMesh)gameObject.GetComponent("TextMesh");
    }

    public virtual void Update()
    {
        totallevelstars = PlayerPrefs.GetInt("TotalLevelStars");
        // Example: 27 stars gives 0.5 and then 50; the int cast truncates, so 1 star gives 1.85
        // and shows 1.
        float finalp = totallevelstars * 1f / 54f;
        int percent = (int)(finalp * 100);
        meshw.text = percent.ToString();
    }

    public virtual void Main()
    {
    }
}
