/*
 * Clicking clears startDisplay on the PlayManager object's Play component.
 */
using UnityEngine;

[System.Serializable]
public class RetryCondition : MonoBehaviour
{
    public void Start ()
    {

    }

    public void OnClick ()
    {
        Play playScript = (Play)GameObject.Find("PlayManager").GetComponent("Play");
        playScript.startDisplay = false;
    }
}
