using UnityEngine;

public class Barrel : MonoBehaviour,IShootingDown 
{
	// Use this for initialization

	public GameController gamecontroller;
	public GameObject ExplodePrefab;
	public float Range;
	public float DMG; // DMG
	float dist;

	void Start () {

		transform.eulerAngles = new Vector3(-90,0,0); // rotace z 90 do 0

	}
	
	public void Shot(float dmg)
	{
		bool selfkill = true;
		// Each non-null enemy within Range of the barrel is killed; the first gets the ZombieExplo
		// effect and CleanKill, the rest InstaKill.
		for(int i = 0; i < gamecontroller.wavemanager.EnemysOnMap.Length;i++)
		{
			if(gamecontroller.wavemanager.EnemysOnMap[i] != null)
			{
				dist = Vector3.Distance(transform.position, gamecontroller.wavemanager.EnemysOnMap[i].transform.position);
				if(dist < Range)
				{
                    if (selfkill)// prni kill bude plynulejsi
                    {
						selfkill = false;
						Instantiate(gamecontroller.ZombieExplo, gamecontroller.wavemanager.EnemysOnMap[i].transform.position, gamecontroller.wavemanager.EnemysOnMap[i].transform.rotation);
						gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().CleanKill();
                    }
                    else
                    {
                        gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
                    }
				}
			}
		}

        // The explosion spawns at the barrel's pose before the barrel is destroyed.
        Instantiate(ExplodePrefab, gameObject.transform.position, gameObject.transform.rotation);//Expolde partiqle

		DestroyObject(gameObject);
	}
}
