/*
 * Shows one level's earned stars by switching three star objects on or off every frame. It reads
 * the saved AllLevelStars array through PlayerPrefsX, called with 0 and 18, and picks out this
 * level's entry.
 */
using System;
using UnityEngine;
[Serializable]
public class StarsDisplay : MonoBehaviour
{
    public int level;
    public GameObject star1;
    public GameObject star2;
    public GameObject star3;
    public int levelstars;
    public int[] allstars;
    public Scoring scoringScr;
    public StarsDisplay()
    {
    }

    public virtual void Start()
    {
        scoringScr = (Scoring)GameObject.Find("PlayManager").GetComponent("Scoring");
    }

    public virtual void Update()
    {
        allstars = PlayerPrefsX.GetIntArray("AllLevelStars", 0, 18);
        // level is 1-based, so level 1 reads index 0; level must be at least 1 and within the
        // array.
        levelstars = allstars[level - 1];
        // A value of 3, 2 or 1 lights that many stars, and any other value hides all three.
        if (levelstars == 3) {
            star1.active = true;
            star2.active = true;
            star3.active = true;
        } else if (levelstars == 2) {
            star1.active = true;
            star2.active = true;
            star3.active = false;
        } else if (levelstars == 1) {
            star1.active = true;
            star2.active = false;
            star3.active = false;
        } else {
            star1.active = false;
            star2.active = false;
            star3.active = false;
        }
    }

    public virtual void Main()
    {
    }
}
