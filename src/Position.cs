using UnityEngine;

[System.Serializable]
public class Position : MonoBehaviour
{
    public Transform target;

    public float offx;//x spacing between target and camera
    public float offy;//y spaceing

    public void Start ()
    {

    }

    public void Update ()
    {
        float tempx = target.position.x + offx;
        Vector3 temp = transform.position;
        temp.x = tempx;//setting tempx to be the x axis of target position
        transform.position = temp;//transform position to become temp
        float tempy = target.position.y + offy;//setting tempy to be the y
        Vector3 temp2 = transform.position;//need this for every change of transfom just to make sure variables work together
        temp2.y = tempy;
        transform.position = temp2;
    }
}
