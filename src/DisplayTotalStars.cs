/*
 * Keeps a TextMesh showing the saved TotalStars count. It is set once in Start and refreshed every
 * frame, so changes saved elsewhere appear on the next frame.
 */
using System;
using UnityEngine;
[Serializable]
public class DisplayTotalStars : MonoBehaviour
{
    public TextMesh textmesh;
    public DisplayTotalStars()
    {
    }

    public virtual void Start()
    {
        textmesh = (TextMesh)gameObject.GetComponent("TextMesh");
        textmesh.text = PlayerPrefs.GetInt("TotalStars").ToString();
    }

    public virtual void Update()
    {
        textmesh.text = PlayerPrefs.GetInt("TotalStars").ToString();
    }

    public virtual void Main()
    {
    }
}
