/*
 * Spawns one barrel at a randomly chosen placeholder when the scene starts, gives it the shared
 * game controller and registers it with that controller as something that can be shot.
 */
using UnityEngine;

public class BarrelController : MonoBehaviour {

	// Use this for initialization
	public GameController gameController;
	public GameObject BarrelPrefabPetrol;
	public GameObject BarrelPrefabAcid;
	public GameObject[] BarrelPlaceHolders;
	void Start () {
		SpawnBarrel ();

	}


	void SpawnBarrel(){
		int rand = Random.Range (0, BarrelPlaceHolders.Length);
		GameObject barrel;
		// The integer Random.Range excludes its upper bound, so this picks 0, 1 or 2, giving acid
		// one chance in three and petrol two.
		if (Random.Range(0,3)==0)
		{
			barrel = (GameObject)Instantiate(BarrelPrefabAcid, BarrelPlaceHolders[rand].transform.position, BarrelPlaceHolders[rand].transform.rotation);
		}
		else
		{
			barrel = (GameObject)Instantiate(BarrelPrefabPetrol, BarrelPlaceHolders[rand].transform.position, BarrelPlaceHolders[rand].transform.rotation);
		}
		Barrel bar = barrel.GetComponent<Barrel>();
		// The barrel needs this reference before it is shot, because its Shot reads the enemy list
		// through it.
		bar.gamecontroller = gameController;
		gameController.AddShootingDownObjects(barrel);
	}
	
}
