using UnityEngine;

/// <summary>
/// The kamikaze enemy's blast: EnemyController calls Explosion when it attacks or dies, and then
/// hurts what stands within 5 units itself; this shows the explosion and hides the body.
/// </summary>
public class KamikazeController : MonoBehaviour
{
	public GameObject ExplosionPrefab;

	public void Explosion()
	{
		Instantiate(ExplosionPrefab, transform.position, transform.rotation);
		GetComponent<EnemyController>().renderer.enabled = false;
	}
}
