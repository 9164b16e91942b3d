/*
 * A boost shop entry. Init shows the amount, or for infinite boosts the description, icon and
 * colored background instead. Touch and buy events go, tagged with the boost value, to the
 * BoostItemController.
 */
using UnityEngine;

public class BoostItem : MonoBehaviour
{
	public BoostItemController boostItemController;
	public SpriteRenderer BoostPlaceHolder;
	public bool Infinite;
	public TextMesh Name,Desc;
	public TextMesh Cost;
	public BoostEnum boost;
	public GameObject InfiniteIco;
	public TextMesh Amount;
	private float time;
	public GameObject ColorBg;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}
	
	public void Init(){
		Amount.gameObject.SetActive(!Infinite);
		Desc.gameObject.SetActive(Infinite);
		InfiniteIco.SetActive(Infinite);
		ColorBg.SetActive(Infinite);
	}
	
	void OnMouseDown(){
		boostItemController.OnTouchDown1();
	}
	
	void OnMouseDrag(){
		boostItemController.OnTouchDrag1();
	}
	
	void OnMouseUp(){
		boostItemController.OnTouchUp1(boost);
	}
	
	public void Buy(){
		boostItemController.Buy(boost);	
	}
}
