/*
 * One scrollable shop entry. Init looks up the purchasable item named by PutchaseID and shows its
 * description in Cost. Touch and buy events go, tagged with ID, to the owning BankItemsController,
 * which fills every field before calling Init.
 */
using UnityEngine;

public class BankItem : MonoBehaviour
{
	public BankItemsController bankItemController;
	public int ID;
	
	private float time;
	
	public SpriteRenderer MoneyPlaceHolder;
	public TextMesh RealCurrency,FakeCurrency;
	public TextMesh Cost;
	public GameObject BigSale;
	public GameObject MostPopular,BgColored;
	
	public string PutchaseID;
	
	private PurchasableItem Purchase;
	
	void Start ()
	{
	}
	
	public void Init(){
		Purchase = Unibiller.GetPurchasableItemById(PutchaseID);
	    if (Purchase!=null)
			Cost.text = Purchase.description;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Device.IsConnected()){
			// When online, the localized price replaces the description, and Cost is written only
			// when the text differs.
			if (Purchase!=null &&  Cost!=null && Purchase.localizedPriceString!=null && Cost.text!=Purchase.localizedPriceString)
				Cost.text = Purchase.localizedPriceString;
		}
		else if (Purchase!=null)
			Cost.text = Purchase.description;
	}
	
	void OnMouseDown(){
		bankItemController.OnTouchDown1();
	}
	
	void OnMouseDrag(){
		bankItemController.OnTouchDrag1();
	}
	
	void OnMouseUp(){
		bankItemController.OnTouchUp1(ID);
	}
	
	public void Buy(){
	   bankItemController.Buy(ID);	
	}
}
