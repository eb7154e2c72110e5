/*
 * Writes the figures for a lost-game panel into four TextMesh objects: the correct count, the
 * level, the mode and the total blocks. Each Display method looks up the TextMesh on its assigned
 * GameObject at call time and sets its text. Callers can therefore update the fields in any order,
 * and each field is independent of the others.
 */
using System;
using UnityEngine;
[Serializable]
public class DisplayStats : MonoBehaviour
{
    public GameObject textcorrect;
    public GameObject textlevel;
    public GameObject textmode;
    public GameObject texttotalblock;
    public DisplayStats()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void DisplayLostCorrect(int i)
    {
        TextMesh textcorrect_ = (TextMesh)textcorrect.GetComponent("TextMesh");
        textcorrect_.text = i.ToString();
    }

    public virtual void DisplayLostLevel(int i)
    {
        TextMesh textlevel_ = (TextMesh)textlevel.GetComponent("TextMesh");
        textlevel_.text = i.ToString();
    }

    public virtual void DisplayLostMode(int i)
    {
        TextMesh textmode_ = (TextMesh)textmode.GetComponent("TextMesh");
        // Maps a level to a mode name in bands: 3 or less (including zero and negatives) is
        // Normal, then 4–8, 9–13 and 14–18. Example: 10 shows Masters Play Hard. Above 18, no
        // branch matches and the previous text stays.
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

    public virtual void DisplayLostTotalBlock(int i)
    {
        TextMesh texttotalblock_ = (TextMesh)texttotalblock.GetComponent("TextMesh");
        texttotalblock_.text = i.ToString();
    }

    public virtual void Main()
    {
    }
}
