/*
 * Builds one BankItem per BankObject as a vertical list and scrolls it by touch with inertia and
 * snapping. actualPosition is the scroll offset in slots: each item sits at local y = 160 -
 * 165*(actualPosition + i), so -1 lifts every item by one 165-unit slot. A drag changes the offset
 * directly. A quick release sets kick, which Update adds and decays each frame, and SetAtNearest
 * then eases the offset to a whole slot. A short tap with little movement starts a purchase
 * through Buy.
 */
using UnityEngine;
using System.Collections;

public class BankItemsController : MonoBehaviour
{
	public GameObject BankItemPrefab;
	public UpperBarcontroller upperBarcontroller;
	
	private BankItem[] BankItems;
	public BankObject[] BankObjects;

	public AudioSource ClickSound;

	private float kick;
	private float actualPosition;
	private float startPosition;
	private int OldActualPosition;
	
	private float time;
	
	private bool onTouch;
	
	/// <summary>
	/// The item MoveToFocus scrolls to, counted from 1; a value of 3 targets actualPosition -2.
	/// </summary>
	public static int BankFocus=1;
	
	void Start(){
		Init ();
		Unibiller.onPurchaseComplete+= onPurchaseComplete;
	}
	
	void OnDestroy(){
		Unibiller.onPurchaseComplete-= onPurchaseComplete;
	}
	
	public void Show(){
		this.StartCoroutine(MoveToFocus);
	}
	
	private IEnumerator MoveToFocus(){
		yield return null;
		while (Mathf.Abs(actualPosition-(-(BankFocus-1)))>0.1){
			actualPosition+=(-(BankFocus-1)-actualPosition)*0.1f;
			for (int i = 0;i<BankItems.Length;i++) {
				BankItems[i].gameObject.transform.localPosition = new Vector3(135,160-165*(actualPosition+i),-1);
			}
			yield return null;
		}
		actualPosition = -(BankFocus-1);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Mathf.Abs(kick)>0.02f){	
			OldActualPosition = (int)actualPosition;
			
			
			actualPosition+=kick;
			 
			// The resting range runs from 0 down to -(Length-3), with 0.4 of overshoot at each
			// end; with 10 items that is -7.4 to 0.4. Passing either end stops the inertia and
			// snaps back.
			if (actualPosition>0.4){
				kick = 0;
				StartCoroutine("SetAtNearest");
			}
			if (actualPosition<-(BankItems.Length-3)-0.4){
				kick = 0;
				StartCoroutine("SetAtNearest");
			}
			
			// Kick loses a twentieth each frame; once it is under 0.02, the else branch snaps the
			// list when no finger is down.
			kick-=kick/20;
			
			
			for (int i = 0;i<BankItems.Length;i++) {
				BankItems[i].gameObject.transform.localPosition = new Vector3(135,160-165*(actualPosition+i),-1);
			}
		}
		else if (!onTouch && kick!=0f){
			kick = 0;
			StartCoroutine("SetAtNearest");
		}
	}
	
	private void onPurchaseComplete(PurchasableItem purchasableItem) {
		upperBarcontroller.UpdateStats();
	}
	public void Init(){

	    
		BankItems = new BankItem[BankObjects.Length];
		for (int i = 0;i<BankObjects.Length;i++){
			Vector3 pos = new Vector3(135,160-i*165,-1);
			GameObject BankItemGameobject = (GameObject)Instantiate(BankItemPrefab,pos,gameObject.transform.rotation);
			BankItemGameobject.transform.parent = gameObject.transform;
			BankItemGameobject.transform.localPosition = pos;
			
			BankItems[i] = BankItemGameobject.GetComponent<BankItem>();
			BankItems[i].ID = i;
			BankItems[i].bankItemController = this;
			BankItems[i].MoneyPlaceHolder.sprite = BankObjects[i].MoneyTexture;
			BankItems[i].FakeCurrency.text = "x"+BankObjects[i].FakeCurrency;
			BankItems[i].RealCurrency.text = "x"+BankObjects[i].RealCurrency;
			BankItems[i].BigSale.SetActive(BankObjects[i].BigSale);
			BankItems[i].BgColored.SetActive(BankObjects[i].MostPopular);
			BankItems[i].MostPopular.SetActive(BankObjects[i].MostPopular);
			BankItems[i].PutchaseID = GetPurchaseID(i);
			BankItems[i].Init();
		}
	}
	
	public void OnTouchDown1(){
		StopCoroutine("SetAtNearest");
		kick = 0;
		time = Time.time;
		onTouch = true;
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5f;
	}
	
	public void OnTouchDrag1(){
		
		// Subtracts five times the pointer's viewport-y change since the last event, so dragging
		// up a tenth of the screen lowers actualPosition by 0.5 and moves the items up half a
		// slot.
		actualPosition-= startPosition+Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5f;
		 
		if (actualPosition>0.4f)
			actualPosition = 0.4f;
		else if (actualPosition<-(BankItems.Length-3)-0.4f)
			actualPosition = -(BankItems.Length-3)-0.4f;
		
		startPosition = -Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5f;
		
		for (int i = 0;i<BankItems.Length;i++) {
			BankItems[i].gameObject.transform.localPosition = new Vector3(135,160-165*(actualPosition+i),-1);
		}
	}
	
	public void OnTouchUp1(int id){
		// A release within 0.4 s turns the last drag step into inertia.
		if (Time.time-time<0.4f)
			kick = -(startPosition+Camera.main.ScreenToViewportPoint(Input.mousePosition).y*5f);
		
		// A tap is a release within 0.2 s with kick under about 0.08. Kick is cleared before Buy
		// because Buy acts only when kick is 0.
		if (Time.time-time<0.2f && Mathf.Abs(kick)<0.08001f){
			kick = 0;
			StartCoroutine("SetAtNearest");
			Buy(id);
		}
		// A slow release leaves kick at 0, which Update ignores, so snapping must start here.
		if ((Mathf.Abs(kick)<0.01f)){
			kick = 0;
			StartCoroutine("SetAtNearest");
		}
		
		onTouch = false;
	}

	public IEnumerator SetAtNearest(){
		// The target is actualPosition clamped to the range and rounded. From -2.3 it steps +0.08
		// per frame, each step in a newly started run of this coroutine, until it is within 0.05
		// of -2.
		if (actualPosition-Mathf.RoundToInt(Mathf.Clamp(actualPosition,-(BankItems.Length-3),0f))>0.05){
			actualPosition-=0.08f;
			yield return null;
			StartCoroutine("SetAtNearest");
		}
		else if (actualPosition-Mathf.RoundToInt(Mathf.Clamp(actualPosition,-(BankItems.Length-3),0f))<-0.05){
			actualPosition+=0.08f;
			yield return null;
			StartCoroutine("SetAtNearest");
		}
		else {
			kick = 0f;
			actualPosition = Mathf.RoundToInt(actualPosition);
		}
		
		for (int i = 0;i<BankItems.Length;i++) {
			BankItems[i].gameObject.transform.localPosition = new Vector3(135,160-165*(actualPosition+i),-1);
		}
	}
	
	/// <summary>
	/// Maps index 0..9 to a product ID; any other index gives an empty string.
	/// </summary>
	private string GetPurchaseID(int id){
		switch(id) {
		case 0:
			return "GOLD75";
		case 1:
			return "GOLD450";
		case 2:
			return "GOLD1400";
		case 3:
			return "GOLD4000";
		case 4:
			return "GOLD7200";
		case 5:
			return "NORMAL37500";
		case 6:
			return "NORMAL225000";
		case 7:
			return "NORMAL700000";
		case 8:
			return "NORMAL2000000";
		case 9:
			return "NORMAL3600000";
		}
		return string.Empty;
	}
	
	public void Buy(int id){
		// Ignored while the list coasts. Each index starts the ID that GetPurchaseID gives it;
		// other indexes only play the click.
		if (kick==0){
			ClickSound.Play();
			switch(id){
				case 0:
					Unibiller.initiatePurchase("GOLD75", string.Empty);
					break;
				case 1:
					Unibiller.initiatePurchase("GOLD450", string.Empty);
					break;
				case 2:
					Unibiller.initiatePurchase("GOLD1400", string.Empty);
					break;
				case 3:
					Unibiller.initiatePurchase("GOLD4000", string.Empty);
					break;
				case 4:
					Unibiller.initiatePurchase("GOLD7200", string.Empty);
					break;
			
				case 5:
					Unibiller.initiatePurchase("NORMAL37500", string.Empty);
					break;
				case 6:
					Unibiller.initiatePurchase("NORMAL225000", string.Empty);
					break;
				case 7:
					Unibiller.initiatePurchase("NORMAL700000", string.Empty);
					break;
				case 8:
					Unibiller.initiatePurchase("NORMAL2000000", string.Empty);
					break;
				case 9:
					Unibiller.initiatePurchase("NORMAL3600000", string.Empty);
					break;
			}
		}
	}
}
