using UnityEngine;

public class BoxController : MonoBehaviour {

	// Use this for initialization
	public GameObject Patachute;
	private Collider Ground;
	
	private Vector3 PointOnGround = Vector3.zero;
	public Animator AnimParachute;
	public Animator AnimBox;
	void Start () {
		Patachute.gameObject.transform.localScale = Vector3.zero;
		Ground =  GameObject.FindGameObjectWithTag("Ground").collider;
		SetOnGround(); //Nastaveni pozice prvni raycast
	}
	
	// Update is called once per frame
	void Update () {
	}
	
		void SetOnGround()
	{
		Vector3 origin = gameObject.transform.position;
		// The ray starts 2 units above the box and reaches 50 units.
		origin.y += 2;
		Ray ray = new Ray(origin,Vector3.down);//raycast smerem dolu k zemy
		RaycastHit Ghits;
		// Only the Ground-tagged collider is tested; on a miss PointOnGround stays at zero.
		if(Ground.Raycast(ray,out Ghits, 50))
		{
			PointOnGround = Ghits.point;
		}
	}
}
