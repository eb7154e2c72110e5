/*
 * Fills in a win panel: up to three star objects, the level number, a mode name and an undo count.
 * Callers pass each value to its own Display method. The text methods fetch the TextMesh from
 * their assigned GameObject on each call, so each field can be set independently and in any order.
 */
using System;
using UnityEngine;
[Serializable]
public class DisplayWinPanelStats : MonoBehaviour
{
    public GameObject starw1;
    public GameObject starw2;
    public GameObject starw3;
    public GameObject textlevel;
    public GameObject textmode;
    public GameObject textundos;
    public DisplayWinPanelStats()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void DisplayWinStars(int i)
    {
        // Lights the first i stars for i from 1 to 3, so 2 shows stars one and two. Any other
        // value, such as 0 or 4, hides all three.
        if (i == 1) {
            starw1.active = true;
            starw2.active = false;
            starw3.active = false;
        } else if (i == 2) {
            starw1.active = true;
            starw2.active = true;
            starw3.active = false;
        } else if (i == 3) {
            starw1.active = true;
            starw2.active = true;
            starw3.active = true;
        } else {
            starw1.active = false;
            starw2.active = false;
            starw3.active = false;
        }
    }

    public virtual void DisplayWinLevel(int i)
    {
        TextMesh textlevel_ = (TextMesh)textlevel.GetComponent("TextMesh");
        textlevel_.text = i.ToString();
    }

    public virtual void DisplayWinMode(int i)
    {
        TextMesh textmode_ = (TextMesh)textmode.GetComponent("TextMesh");
        // Level bands choose the mode name: 3 or less is Normal, 4–8 and 9–13 the middle names,
        // and 14–18 Gods Play Harder. Example: 14 shows Gods Play Harder. Above 18 the previous
        // text stays.
        if (i <= 3) {
            textmode_.text = "Normal";
        } else if (i > 3 && i <= 8) {
            textmode_.text = "Knock Your Socks Off";
        } else if (i > 8 && i <= 13) {
            textmode_.text = "Masters Play Hard";
        } else if (i > 13 && i <= 18) {
            textmode_.text = "Gods Play Harder";
        }
    }

    /// <summary>
    /// Shows the undo count exactly as passed, with no formatting.
    /// </summary>
    public virtual void DisplayWinTotalUndos(int i)
    {
        TextMesh textundos_ = (TextMesh)textundos.GetComponent("TextMesh");
        textundos_.text = i.ToString();
    }

    public virtual void Main()
    {
    }
}
