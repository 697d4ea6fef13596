using UnityEngine;

public class Rotator : MonoBehaviour {

	public enum rotationDirection // kryptys kuria suksis gear, tik atsisukus taisyklinga
	{
		left,right,CounterClockwise = left,Clockwise = right
	}
	
	[Range(1,100)]
	public float rotationSpeed = 40f;//greitis kaip ir design
	private rotationDirection rotatorDirection; // kuria kryptimi bus sukamas mechanizmas

	[ContextMenu("InitRotate")] // editor mygtukas
	public void InitRotate () {
		iTween.RotateBy(this.gameObject,iTween.Hash("z",(rotatorDirection== rotationDirection.left) ? 10f : -10f
		                                            ,"speed",rotationSpeed,"looptype",iTween.LoopType.loop
		                ,"easetype",iTween.EaseType.linear));
		isRotating = true;
	}

	private bool isRotating;//ar sukasi
	/// <summary>
	/// Stops every iTween on this object, not only the rotation.
	/// </summary>
	public void StopTweens () // stabdom sukioma
	{
		iTween.Stop(this.gameObject);
		isRotating = false;
	}
	public bool GetIsRotating() // sukioma
	{
		return isRotating;	
	}
	public rotationDirection GetRotationDirection() // kryptis
	{
		return rotatorDirection;
	}
	/// <summary>
	/// Only takes effect on the next InitRotate; a rotation already running keeps its old
	/// direction.
	/// </summary>
	public void SetRotationDirection(rotationDirection origin) //kryptis
	{
		rotatorDirection = origin;
	}
}
