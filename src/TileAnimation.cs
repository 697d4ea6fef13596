using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class TileAnimation : MonoBehaviour {

	public Image upSprite, downSprite;

	private RectTransform myRectTransform;

	private float moveValue = 12000f; // kokia reiksme x ads chains

	private Image spareUpSprite, spareDownSprite;

	private Rotator.rotationDirection animDirection;

	[Range(0.05f,0.99f)]
	public float spareSpritesRelocate = 0.8f; // kaip dazni chains pernesam i spare sprites

	[Range(0.05f,10f)]
	public float scrollSpeed = 0.5f; // greitis

	public GearHinge gearHinge; // paskutinem hinge apie tile reiks aktyvuoti visus gears

	//////////////// function /////////////////

	public RectTransform GetRectTransform()//grazina RectTransform
	{
		return myRectTransform;	
	}

	void InitChains()//inicializina chains
	{
		// Acts only once the up sprite has moved further than the given fraction of its width from
		// zero.
		if(Mathf.Abs(upSprite.gameObject.transform.position.x) > upSprite.preferredWidth * spareSpritesRelocate)// kol nera persokta pradine vieta
		{
			if(animDirection == Rotator.rotationDirection.right)// jei ejo i desine, tai diribineasiu i desine
			{
				// The spare pieces are placed one sprite width away, on opposite sides for the up
				// and down chains, so the chains seem endless.
				spareUpSprite.gameObject.transform.localPosition = new Vector3(upSprite.gameObject.transform.localPosition.x + upSprite.rectTransform.sizeDelta.x,upSprite.gameObject.transform.localPosition.y);
				spareDownSprite.gameObject.transform.localPosition = new Vector3(downSprite.gameObject.transform.localPosition.x - downSprite.rectTransform.sizeDelta.x,downSprite.gameObject.transform.localPosition.y);
			}
			else//jei i kaire, tai ketinu atgal i kaire
			{
				spareUpSprite.gameObject.transform.localPosition = new Vector3(upSprite.gameObject.transform.localPosition.x - upSprite.rectTransform.sizeDelta.x,upSprite.gameObject.transform.localPosition.y);
				spareDownSprite.gameObject.transform.localPosition = new Vector3(downSprite.gameObject.transform.localPosition.x + downSprite.rectTransform.sizeDelta.x,downSprite.gameObject.transform.localPosition.y);

			}
		}

	}

	/// <summary>
	/// Stores the direction for InitChains and starts the gears through the hinge when one is
	/// assigned.
	/// </summary>
	public void MoveChains(Rotator.rotationDirection direction)// chains judumas x krypimi ir direction paemimas
	{
		animDirection = direction;

		if(gearHinge != null)
			gearHinge.ActivateGears();

		Move(this.upSprite.gameObject,direction);//chainu original sprite
		Move(this.downSprite.gameObject,direction);
	}

	public void StopChains()//stabdom judejima
	{
		iTween.Stop(this.upSprite.gameObject);
		iTween.Stop(this.downSprite.gameObject);

	}

	public void Move(GameObject go,Rotator.rotationDirection direction)
	{
		Hashtable hash = new Hashtable();
		// Left moves by positive x; the large distance combined with looping keeps the motion
		// going until stopped.
		float val = (direction == Rotator.rotationDirection.left) ? moveValue : -moveValue;
		hash.Add("x",val);
		hash.Add("speed",scrollSpeed);
		hash.Add("easetype",iTween.EaseType.linear);
		hash.Add("looptype",iTween.LoopType.loop);
		iTween.MoveAdd(go,hash);
	}

	void Awake()
	{
		CheckRectTransform();
		spareUpSprite = Instantiate(upSprite, upSprite.transform.parent);
		spareDownSprite = Instantiate(downSprite, downSprite.transform.parent);
	}

	void Update()
	{
		InitChains();
	}
	private void CheckRectTransform()//tikrina, ar yra pastoves in rectTransform
	{
		if(myRectTransform == null)
		{
			myRectTransform = this.gameObject.GetComponent<RectTransform>();
		}
	}




	public void ResetTweens(GameObject go)
	{
		iTween.Stop(go);
	}
}
