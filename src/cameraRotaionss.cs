/*
 * Turns the grandparent transform with a single-finger drag. A touch start records the finger
 * position and the current angles, and each move sets yaw and pitch from the drag distance
 * measured against those start values.
 */
using System;
using UnityEngine;

[Serializable]
public class cameraRotaionss : MonoBehaviour
{
	private Vector3 firstpoint;

	private Vector3 secondpoint;

	private float xAngle;

	private float yAngle;

	private float xAngTemp;

	private float yAngTemp;

	private bool IsTouchStart;

	public void Start()
	{
		// Reapplies the existing yaw and pitch with roll forced to zero.
		xAngle=transform.parent.parent.eulerAngles.y;
		yAngle=transform.parent.parent.eulerAngles.x;
		transform.parent.parent.rotation=Quaternion.Euler(yAngle, xAngle, 0f);
	}

	public void Update()
	{
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase==TouchPhase.Began)
			{
				firstpoint=Input.GetTouch(0).position;
				xAngTemp=transform.parent.parent.eulerAngles.y;
				yAngTemp=transform.parent.parent.eulerAngles.x;
				IsTouchStart=true;
			}
			if(Input.GetTouch(0).phase==TouchPhase.Moved)
			{
				secondpoint=Input.GetTouch(0).position;
				// A full-width horizontal drag adds 180 degrees of yaw. Pitch changes 90 degrees
				// over the full height: dragging 540 px up on a 1080 px screen lowers pitch by 45.
				xAngle=xAngTemp+(secondpoint.x-firstpoint.x)*180f/Screen.width;
				yAngle=yAngTemp-(secondpoint.y-firstpoint.y)*90f/Screen.height;
				transform.parent.parent.rotation=Quaternion.Euler(yAngle, xAngle, 0f);
			}
			if(Input.GetTouch(0).phase==TouchPhase.Ended)
			{
				IsTouchStart=false;
			}
		}
	}
}
