using UnityEngine;

public enum ParrotChanges
{
	/// <summary>
	/// The ways a bird's look can be changed.
	/// </summary>
	NewEyes,NewColors,NewBeak,NewFeather
}//papugos tipai

public enum Direction
{
	Left,Right,Bot
}//kryptys
