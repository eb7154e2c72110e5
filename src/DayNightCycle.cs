/*
 * Puts this object on a circle around the z axis, driven by the local clock hour and minute,
 * making one full turn per day. The light gets its flare while above y zero and noFlare below.
 */
using UnityEngine;
using System;

[System.Serializable]
public class DayNightCycle : MonoBehaviour
{
	public string timeString;
	public Flare flare;
	public Flare noFlare;
	
	public virtual void Start(){
		Light myLight = (Light)gameObject.GetComponent("Light");
	}
	
	public virtual void  Update (){
		
		timeString = System.DateTime.Now.ToString("HH:mm:ss");	
		
		int hour = int.Parse(System.DateTime.Now.ToString("HH"));
		int min = int.Parse(System.DateTime.Now.ToString("mm"));
		
		int time = hour*60 + min;
		
		// The radius is the current distance to the z axis, so it is kept from frame to frame.
		float distSun = Vector3.Distance(transform.position, new Vector3 (0,0,transform.position.z));
		Vector3 posX = transform.position;
		// Angle = 2π·minutes/1440 − π/2. At 00:00 the angle is −π/2, so y = −radius (lowest). At
		// 06:00 (360) the angle is 0, so x = radius and y = 0. At 12:00 (720) y = radius.
		posX.x = distSun * Mathf.Cos((2 * Mathf.PI * time/(24*60)) - (Mathf.PI/2));
		transform.position = posX;
		Vector3 posY = transform.position;
		posY.y = distSun * Mathf.Sin((2 * Mathf.PI * time/(24*60)) - (Mathf.PI/2));
		transform.position = posY;
		
		if (transform.position.y >= 0)
		{
			light.flare = flare;	
		}
		else
		{
			light.flare = noFlare;	
		}
	}
	public virtual void Main(){}
}
