/*
 * Rotates the object about the z axis to follow the cursor while keeping the grab angle.
 */
using UnityEngine;

public class RotateAxix : MonoBehaviour
{
	private float baseAngle;

	void OnMouseDown()
	{
		Debug.Log ("123");
		Vector3 relative = Camera.main.WorldToScreenPoint (transform.position);
		relative = Input.mousePosition - relative;
		baseAngle = Mathf.Atan2 (relative.y, relative.x) * Mathf.Rad2Deg;
		// Example: with the object at 30 degrees and the cursor at 90, baseAngle is 60; moving the
		// cursor to 120 then gives a rotation of 60.
		baseAngle -= Mathf.Atan2 (transform.right.y, transform.right.x) * Mathf.Rad2Deg;
	}
	
	void OnMouseDrag()
	{
		Vector3 relative = Camera.main.WorldToScreenPoint (transform.position);
		relative = Input.mousePosition - relative;
		
		float angle = Mathf.Atan2 (relative.y, relative.x) * Mathf.Rad2Deg - baseAngle;
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
	}	

	void Update()
	{
	}
}
