using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene under an inactive root, as a scene loads, and takes it out at the end.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly GameObject scene = new GameObject ("Scene");

	protected SceneTest ()
	{
		scene.SetActive (false);
	}

	protected static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Frame.Run (0.125f);
	}

	/// <summary>
	/// The turn about z, in degrees, as its up vector shows it.
	/// </summary>
	protected static float Angle (Component component)
	{
		Vector3 up = component.transform.up;
		return Mathf.Atan2 (-up.x, up.y) * Mathf.Rad2Deg;
	}

	public void Dispose ()
	{
		UnityEngine.Object.Destroy (scene);
		Frame.Run (0);
	}
}
