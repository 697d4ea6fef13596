using UnityEngine;

public class RopeHolder : MonoBehaviour {//pritaikoma linijos pecialiam uzdavinio sprendimui, o ne periminejamo rope skriptas

	public Rigidbody BodyFrom; //   bodies, kurie jungiami linija
	public Rigidbody BodyTo;

	LineRenderer lr;

	[ContextMenu("DrawLine")]
	public void CreateLine () {
		if(lr == null)
			lr=gameObject.AddComponent<LineRenderer>();

		lr.SetPosition(0,BodyFrom.transform.position);
		lr.SetPosition(1,BodyTo.transform.position);
	}
}
