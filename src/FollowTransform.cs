/*
 * Copies a target's position onto this object every frame and, when faceForward is set, its
 * forward direction too. Start caches this object's transform, which Update then relies on.
 */
using System;
using UnityEngine;
[Serializable]
public class FollowTransform : MonoBehaviour
{
    public Transform targetTransform;
    public bool faceForward;
    Transform thisTransform;
    public FollowTransform()
    {
    }

    public virtual void Start()
    {
        thisTransform = transform;
    }

    public virtual void Update()
    {
        thisTransform.position = targetTransform.position;
        if (faceForward) thisTransform.forward = targetTransform.forward;
    }

    public virtual void Main()
    {
    }
}
