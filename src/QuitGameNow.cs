/*
 * Quits the application when OnClick is called; Update does nothing.
 */
using UnityEngine;

[System.Serializable]
public class QuitGameNow : MonoBehaviour
{
	public virtual void OnClick () {
		Application.Quit();
	}

	public virtual void Update () {
	}
}
