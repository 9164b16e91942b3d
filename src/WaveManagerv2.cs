using System.Collections;
using UnityEngine;

/// <summary>
/// Spawns the mission's enemies in waves while its object is active: a wave of
/// MissionData.GetMissionWaveSize enemies, one every SpawnDelay seconds, drawn from the mission's
/// enemy ids; the next wave comes WaveDelay seconds after the last enemy of the wave is gone.
/// Deactivating the object stops the waves.
/// </summary>
public class WaveManagerv2 : MonoBehaviour
{
	public int Mission;
	/// <summary>
	/// Enemy prefabs by model, index (id - 1) / 5 as in LoadingGame.
	/// </summary>
	public GameObject[] Enemys;
	public GameObject[] SpawnPoints;
	/// <summary>
	/// Live enemies; a free slot is null. Its length is the most enemies on the map at once.
	/// </summary>
	public GameObject[] EnemysOnMap = new GameObject[20];
	/// <summary>
	/// Enemies spawned and not yet removed; each enemy takes itself off when it is destroyed.
	/// </summary>
	public int EnemyOnMap;
	public int Wave;
	public float SpawnDelay = 1f;
	public float WaveDelay = 3f;

	void OnEnable()
	{
		StartCoroutine(Waves());
	}

	IEnumerator Waves()
	{
		int mission = MissionData.GetTableMission(Mission);
		int[] ids = MissionData.GetMissionEnemys(mission);
		int size = MissionData.GetMissionWaveSize(mission);
		while (true)
		{
			Wave++;
			for (int i = 0; i < size; i++)
			{
				int slot = FreeSlot();
				while (slot < 0)
				{
					yield return null;
					slot = FreeSlot();
				}
				Spawn(ids[Random.Range(0, ids.Length)], slot);
				yield return new WaitForSeconds(SpawnDelay);
			}
			while (EnemyOnMap > 0)
				yield return null;
			yield return new WaitForSeconds(WaveDelay);
		}
	}

	int FreeSlot()
	{
		for (int i = 0; i < EnemysOnMap.Length; i++)
			if (EnemysOnMap[i] == null)
				return i;
		return -1;
	}

	/// <summary>
	/// The id gives the model ((id - 1) / 5) and the colour ((id - 1) % 5); the enemy comes at a
	/// random spawn point and finds its target itself.
	/// </summary>
	void Spawn(int id, int slot)
	{
		int model = (id - 1) / 5;
		Transform point = SpawnPoints[Random.Range(0, SpawnPoints.Length)].transform;
		GameObject go = (GameObject)Instantiate(Enemys[model], point.position, point.rotation);
		EnemyController enemy = go.GetComponent<EnemyController>();
		enemy.enemysNormalType = (EnemysNormalType)model;
		enemy.EnemyColor = (EnemyColorEnum)((id - 1) % 5);
		enemy.wavemanager = this;
		EnemysOnMap[slot] = go;
		EnemyOnMap++;
	}
}
