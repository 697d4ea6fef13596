/*
 * Each call turns the assigned object by two degrees about z, left adding and right subtracting;
 * unassigned does nothing.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	public GameObject ObjectOfRotation;

	public void RotateLeft()
	{
		if(ObjectOfRotation != null)
		{
			ObjectOfRotation.transform.rotation *= Quaternion.Euler(0,0,2);
		}
	}

	public void RotateRight()
	{
		if(ObjectOfRotation != null)
		{
			ObjectOfRotation.transform.rotation *= Quaternion.Euler(0,0,-2);
		}
	}
}
