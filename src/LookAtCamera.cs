/*
 * Every frame, turns this object to face the object named Main Camera, which is found once in
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class LookAtCamera : MonoBehaviour
{
	public Transform target;
	
	public virtual void Start(){
		target = GameObject.Find("Main Camera").transform;
	}
	
	public virtual void Update(){
		transform.LookAt(target);
	}
	public virtual void Main(){}
}
