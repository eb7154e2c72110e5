using UnityEngine; // namespace using for unity
using System; // namespace using for systems like arrays
using System.Collections; // for collection access is needed
using System.Collections.Generic; // for acceses to generics collections

[Serializable]
public enum ConstraintAxis // enum used to set constraints along an axis
{
X = 0,
Y = 1,
Z = 2,
} // end of enum

[Serializable]
public enum ControlState // enum used to abstract the button state
{
WaitingForFirstTouch, // creates the states for transition
WaitingForSecondTouch,
MovingCharacter,
WaitingForMovement,
ZoomingCamera,
RotatingCamera,
WaitingForNoFingers,
} // end of enum

[Serializable]
public enum ArrayType // enum for the type of array being serialized
{
Float = 0,
Int32,
Bool,
String,
Vector2,
Vector3,
Quaternion,
Color,
} // end of enum
