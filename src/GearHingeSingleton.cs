/*
 * Keeps the shared state for chaining gears: the canvas used for chain sizing, the chain prefab,
 * and the start and end gears picked by dragging. Firing EndGearAttachedDelegate runs
 * ConnectGears, which puts a GearHinge on the start gear, links it to that gear's chain animator
 * and lays out the chain to the end gear. The first instance to wake is kept across scene loads
 * and later copies destroy themselves.
 */
using UnityEngine;

public class GearHingeSingleton : MonoBehaviour {

	private static GearHingeSingleton instance;
	public Canvas globalCanvas;
	public Gear gearStart,gearEnd;
	public delegate void EndGearAttached();
	public EndGearAttached EndGearAttachedDelegate;

	public GameObject TiltAnimatorPrefab;

	private GearHingeSingleton(){}

	public static GearHingeSingleton Instance
	{
		get 
		{
			if (instance == null) 
			{
				instance = new GearHingeSingleton ();
			}
			return instance;
		}
	}

	void Awake()
	{
		// The subscription happens before the duplicate check, so a copy subscribes itself before
		// its GameObject is destroyed.
		EndGearAttachedDelegate += ConnectGears;

		if (instance != null && instance != this) 
		{
			Destroy (this.gameObject);
			return;
		} else 
		{
			instance = this;
		}
		DontDestroyOnLoad (this.gameObject);
	}


	public static GearHingeSingleton GetInstance()
	{
		return Instance;
	}

	public void ClearGears()
	{
		gearEnd = null;
		gearStart = null;
	}
	[ContextMenu("Raport")]
	public void RaportGears()
	{
		Debug.Log ("jedynka"+gearStart.gameObject.name);
		Debug.Log ("dwójka"+gearEnd.gameObject.name);

	}

	/// <summary>
	/// Both a start and an end gear must be picked before a chain is made.
	/// </summary>
	public bool IsReadyToChain()
	{
		return gearStart != null && gearEnd != null;
	}
	void ConnectGears()
	{
		gearStart.ActivateTileAnimatorObject (true);
		GearHinge gearHinge;
		// An existing hinge on the start gear is reused, so chaining again replaces its gears
		// instead of adding a second hinge.
		if (gearStart.GetComponent<GearHinge> () == null) 
		{
			gearHinge = gearStart.gameObject.AddComponent<GearHinge>();
		}else
		{
			gearHinge = gearStart.GetComponent<GearHinge>();
		}
		// The animator must be set before RelocateChains, which rotates and resizes it.
		gearHinge.tileAnimator = gearStart.TileAnimator;
		gearHinge.tileAnimator.gearHinge = gearHinge;
		gearHinge.SetGears (gearStart,gearEnd);
		gearHinge.RelocateChains ();
	}
}
