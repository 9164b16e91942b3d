/*
 * Controls a falling drop by the distance to the ground point found at start. Drag and the
 * parachute's size change by height band, and the object is destroyed after resting long enough.
 */
using UnityEngine;

public class ParachuteController : MonoBehaviour {

	// Use this for initialization
	public float DistanceOnGround;
	public GameObject Parachute;
	Rigidbody rig;
	Collider Ground;

	public float TimeOnGround = 5; //how much ti ball on the ground

	private Vector3 PointOnGround = Vector3.zero;
	public Animator AnimParachute;
	public Animator AnimBox;
	void Start () {
		rig = gameObject.GetComponent<Rigidbody>();
		Parachute.gameObject.transform.localScale = Vector3.zero;
		Ground =  GameObject.FindGameObjectWithTag("Ground").collider;
		SetOnGround(); //Nastaveni pozice prvni raycast
	}
	
	// Update is called once per frame
	void Update () {
		// Bands run as follows: above 40 units there is free fall with light drag, from 10 to 40
		// the parachute opens with drag 3, and at 10 or less it shrinks away. If the start raycast
		// missed, the distances are measured from the world origin.
		if(Vector3.Distance(PointOnGround,gameObject.transform.position) > 40)
		{
			rig.drag = 0.1f;
		}
		else if(Vector3.Distance(PointOnGround,gameObject.transform.position) > 10)
		{
			AnimParachute.Play("Anim");
			AnimBox.Play("Anim");
			rig.drag = 3;
			iTween.ScaleTo(Parachute,iTween.Hash("scale",Vector3.one,"time",0.5f));
		}
		else
		{
			AnimParachute.Play("Empty");
			AnimBox.Play("Empty");
			rig.drag = 0.01f;
			rig.angularDrag = 0.001f;
			iTween.ScaleTo(Parachute,iTween.Hash("scale",Vector3.zero,"time",0.5f));
		}


		// Time counts down only while velocity is exactly zero. With the default 5, the object is
		// removed after five seconds of total rest.
		if(rig.velocity == Vector3.zero)
		{
			TimeOnGround -= Time.deltaTime;
		}
		if(TimeOnGround < 0)
		{
			Destroy(gameObject);
		}
	}

	void SetOnGround()
	{
		Vector3 origin = gameObject.transform.position;
		origin.y += 2;
		Ray ray = new Ray(origin,Vector3.down);//raycast smerem dolu k zemy
		RaycastHit Ghits;
		// The ray starts 2 units above the object and reaches 50 units down, so the ground must be
		// within 48 units below it.
		if(Ground.Raycast(ray,out Ghits, 50))
		{
			PointOnGround = Ghits.point;
		}
	}
}
