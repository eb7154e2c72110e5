// Stand-in for the engine's on-screen touch pad (Joystick of its mobile assets): a square pad on
// the screen. A press on it sets position, -1 to 1 on each axis from the pad's centre, and
// counts in tapCount; a frame with no press on it sets both back to zero.
using System;
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public Vector2 padCenter = new Vector2(400, 40);
    public float padHalfSize = 40;
    public Vector2 position;
    public int tapCount;

    public virtual void Update()
    {
        float x = (Input.mousePosition.x - padCenter.x) / padHalfSize, y = (Input.mousePosition.y - padCenter.y) / padHalfSize;
        if (Input.GetMouseButtonDown(0) && Math.Abs(x) <= 1 && Math.Abs(y) <= 1)
        {
            position = new Vector2(x, y);
            tapCount++;
        }
        else
        {
            position = Vector2.zero;
            tapCount = 0;
        }
    }
}
