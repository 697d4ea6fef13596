using UnityEngine;

[ExecuteInEditMode]
public class SetGridItemOriginSize : MonoBehaviour {//itvarko nezinau kur kita ideda sita

	/// <summary>
	/// Copies the current scale into DragableObject; it requires that component on the same object.
	/// </summary>
	public void OnEnable()
	{
		gameObject.GetComponent<DragableObject>().originScale = gameObject.transform.localScale;
	}
}
