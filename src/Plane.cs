/*
 * Flies an object along a path of placed points and drops weighted random boxes along the way.
 * Start turns the points into keys on six animation curves. The position curves store offsets from
 * the start position, the rotation curves store the vector to the next point, and each key is
 * placed at the running sum of TimeToPoint. StartPlane starts the flight and schedules a box drop
 * at each point with DropBox set. Update then samples the curves by elapsed flight time.
 */
using UnityEngine;

public class Plane : MonoBehaviour {
	public AnimationCurve PlaneX, PlaneY, PlaneZ, PlaneXR, PlaneYR, PlaneZR;
	public PointsToPlane[] Points;
	public BoxesToDrop[] Boxes;
	/// <summary>
	/// Sum of all box weights, computed once in Start and used as the random range in DropBox.
	/// </summary>
	float TotalBoxesProbability;
	[SerializeField]
	public float Speed = 10;
	float TimeInAir;
	bool Flying;
	Vector3 original;
	Quaternion originalQ;
	// Use this for initialization
	void Start () {
		BoxesInit ();
		original = gameObject.transform.position;
		originalQ =  gameObject.transform.localRotation;
		float t = 0;
		for(int i = 0; i < Points.Length; i++){
			Keyframe k;
			k = new Keyframe ();
			// Key times accumulate: TimeToPoint values 2 and 3 give keys at 2 s and 5 s.
			k.time = t + Points[i].TimeToPoint;
			// Keys hold start minus point, and Update subtracts the curve value from the start
			// position, so the object reaches each point at its key time.
			k.value = gameObject.transform.position.x - Points[i].Point.transform.position.x;
			PlaneX.AddKey (k);
			PlaneX.SmoothTangents(i, 0);
			
			k.time = t + Points[i].TimeToPoint;
			k.value = gameObject.transform.position.y - Points[i].Point.transform.position.y;
			PlaneY.AddKey (k);
			PlaneY.SmoothTangents(i, 0);
			
			k.time = t + Points[i].TimeToPoint;
			k.value = gameObject.transform.position.z - Points[i].Point.transform.position.z;
			PlaneZ.AddKey (k);
			PlaneZ.SmoothTangents(i, 0);


			k.time = t + Points[i].TimeToPoint;
			if(i+1 != Points.Length){
				k.value = Points[i].Point.transform.position.x - Points[i+1].Point.transform.position.x;
			}else{
				// The last point has no next point, so its rotation keys are 0.
				k.value = 0;
			}
			PlaneXR.AddKey (k);
			PlaneXR.SmoothTangents(i, 0);
			k.time = t + Points[i].TimeToPoint;
			if(i+1 != Points.Length){
				k.value = Points[i].Point.transform.position.y - Points[i+1].Point.transform.position.y;
			}else{
				k.value = 0;
			}
			PlaneYR.AddKey (k);
			PlaneYR.SmoothTangents(i, 0);
			k.time = t + Points[i].TimeToPoint;
			if(i+1 != Points.Length){
				k.value = Points[i].Point.transform.position.z - Points[i+1].Point.transform.position.z;
			}else{
				k.value = 0;
			}
			PlaneZR.AddKey (k);
			PlaneZR.SmoothTangents(i, 0);
			t += Points[i].TimeToPoint;
		}
	}

	public void StartPlane(){
		TimeInAir = 0;
		Flying = true;
		float t = 0;
		for(int i = 0; i < Points.Length; i ++){
			if(Points[i].DropBox){
				this.Invoke(new MonoBehExtensions.Task(DropBox), t + Points[i].TimeToPoint);
			}
			t += Points[i].TimeToPoint;
		}
	}
	// Update is called once per frame
	void Update () {
		if (Flying) {
			TimeInAir += Time.deltaTime;
			gameObject.transform.position = new Vector3(original.x - PlaneX.Evaluate(TimeInAir), original.y - PlaneY.Evaluate(TimeInAir), original.z - PlaneZ.Evaluate(TimeInAir));
			// The Y rotation curve value, divided by 100, is added to the quaternion's x
			// component.
			gameObject.transform.localRotation = new Quaternion (originalQ.x + (PlaneYR.Evaluate(TimeInAir)/100), originalQ.y, originalQ.z, originalQ.w);
		}
	}
	void BoxesInit(){
		for (int i = 0; i < Boxes.Length; i++) {
			TotalBoxesProbability += Boxes[i].Probability;
		}
	}
	void DropBox(){
		// Weights 1 and 3 (total 4) give the first box when rnd is below 1 and the second box
		// otherwise.
		float rnd = Random.Range (0, TotalBoxesProbability);
		for (int i = 0; i < Boxes.Length; i++) {
			if(rnd < Boxes[i].Probability){
				Instantiate(Boxes[i].Box, gameObject.transform.position, new Quaternion());
				return;
			}else{
				rnd -= Boxes[i].Probability;
			}
		}
	}

}

[System.Serializable]
public class PointsToPlane
{
	public GameObject Point;
	public float TimeToPoint;
	public iTween.EaseType EaseType;
	public bool DropBox;
}

[System.Serializable]
public class BoxesToDrop
{
	public GameObject Box;
	/// <summary>
	/// A relative weight; the weights need not sum to 1.
	/// </summary>
	public float Probability;
}
