/*
 * Turns a drag between two gears into a chain. Beginning a drag records the gear under the
 * pointer, or its parent's gear, as the start. Ending a drag records the gear on the parent of the
 * object under the pointer as the end, and once both ends are set, fires the manager's delegate to
 * connect them.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GearHingeSpawner : MonoBehaviour ,IBeginDragHandler,IDragHandler,IEndDragHandler {

	GearHinge gearHinge;

	[SerializeField]
	private GearHingeSingleton GearManager;

	void Awake()
	{
		GearManager = GearHingeSingleton.Instance;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		Debug.Log ( " onBEGINdrag" + eventData.pointerEnter.name);
		// A start gear left from an earlier drag is cleared, together with the end gear, before
		// the new one is looked up.
		if (GearManager.gearStart != null) 
		{
			GearManager.ClearGears ();
		}

		if (eventData.pointerEnter.GetComponent<Gear> () != null) 
		{
			GearManager.gearStart = eventData.pointerEnter.GetComponent<Gear> ();
		}

		// This check runs second, so when both the hit object and its parent carry a Gear, the
		// parent's wins.
		if (eventData.pointerEnter.transform.parent.gameObject.GetComponent<Gear> () != null) 
		{
			GearManager.gearStart = eventData.pointerEnter.transform.parent.gameObject.GetComponent<Gear> ();
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
	}
	public void OnEndDrag(PointerEventData eventData)
	{
		// Releasing over nothing does nothing, and whatever start gear was picked stays set.
		if (eventData.pointerCurrentRaycast.gameObject == null)
			return;
		Debug.Log (" onENDdrag" + eventData.pointerCurrentRaycast.gameObject.transform.parent.gameObject.name  );

		// Unlike the start, only the parent of the hit object is checked for the end gear.
		if (eventData.pointerCurrentRaycast.gameObject.transform.parent.gameObject.GetComponent<Gear> () != null) 
		{
			Debug.Log (" onEnddrag seting gearEnd");
			GearManager.gearEnd = eventData.pointerCurrentRaycast.gameObject.transform.parent.gameObject.GetComponent<Gear> ();
			if (GearManager.IsReadyToChain ()) {
				GearManager.EndGearAttachedDelegate ();
			}
		}
	}
}
