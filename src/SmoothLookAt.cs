using UnityEngine;

[System.Serializable]
public class SmoothLookAt : MonoBehaviour
{
	public Transform target;
	public float damping = 6f;
	
	//the scripts send the tile or the centre of the board to look at
	public virtual void ReceiveTarget(Transform t){
		target = t;
	}
	
	//turn the camera a little towards the target every frame
	public virtual void LateUpdate(){
		if(target != null)
		{
			Quaternion look = Quaternion.LookRotation(target.position - transform.position);
			transform.rotation = Quaternion.Slerp(transform.rotation, look, Time.deltaTime * damping);
		}
	}
	public virtual void Main(){}
}
