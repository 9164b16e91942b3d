/*
 * Spawns one supply crate at the placeholder on every fifth run of Start, using a counter stored
 * in PlayerPrefs. Its contents come from a weighted random pick over supplys.
 */
using UnityEngine;

public class CrateController : MonoBehaviour {
	public  GameController gameController;
	public GameObject CratePrefab;
	public GameObject CratePlaceHolders;
	public Supply[] supplys;

	void Start(){
		// The default of 5 makes the first run spawn; after that the counter goes 2, 3, 4, 5, and
		// a stored 5 resets to 1 and spawns.
		int counter = PlayerPrefs.GetInt ("CratesCounter", 5);
		if(counter < 5){
			counter++;
			PlayerPrefs.SetInt("CratesCounter", counter);
		}else{
			counter = 1;
			PlayerPrefs.SetInt("CratesCounter",counter);
			SpawnCrates();
		}

	}
	void SpawnCrates(){
		GameObject cs = (GameObject)Instantiate (CratePrefab, CratePlaceHolders.transform.position, CratePlaceHolders.transform.rotation);
		Supply rs = RandSupply ();
		Crate cr = cs.GetComponent<Crate> ();
		cr.Reward = rs.Amount;
		cr.itemEnum = rs.itemEnum;
		cr.sprite = rs.sprite;
		cr.gameController = gameController;
		// Adds the crate to the game controller's shootable objects.
		gameController.AddShootingDownObjects (cs);
	}
	Supply RandSupply(){
		Supply result = null;
		float sumprob = 0;
		for (int i = 0; i < supplys.Length; i++) {
			sumprob += supplys[i].probability;
		} 
		float rnd = Random.Range (0, sumprob);
		for (int i = 0; i < supplys.Length; i++) {
			// Weights 2, 3 and 5 sum to 10. With rnd 4, the first entry is passed (4 > 2, rnd
			// becomes 2) and the second is picked (2 ≤ 3).
			if(rnd > supplys[i].probability){
				rnd -= supplys[i].probability;
			}else{
				result = supplys[i];
				return result;
			}
		
		}
		
		return result;
	}
}
