/*
 * Defines a MonoBehaviour whose constructor and Main both have empty bodies.
 */
using System;
using UnityEngine;
[Serializable]
public class ContinueToPlay : MonoBehaviour
{
    public ContinueToPlay()
    {
    }

    public virtual void Main()
    {
    }
}
