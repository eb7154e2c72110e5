/*
 * Shows the saved AllUndosDone count in this object's TextMesh. Start caches the component, and
 * Update rereads the value from PlayerPrefs every frame.
 */
using System;
using UnityEngine;
[Serializable]
public class DisplayUndos : MonoBehaviour
{
    public TextMesh undoText;
    public DisplayUndos()
    {
    }

    public virtual void Start()
    {
        undoText = (TextMesh)gameObject.GetComponent("TextMesh");
    }

    public virtual void Update()
    {
        undoText.text = PlayerPrefs.GetInt("AllUndosDone").ToString();
    }

    public virtual void Main()
    {
    }
}
