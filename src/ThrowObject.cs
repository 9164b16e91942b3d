using UnityEngine;

/// <summary>
/// A projectile thrown by an enemy (EnemyController.ThrowAnim sets DMG). It flies in an arc of
/// Height from where it was released to the player in FlightTime seconds and hurts the player by
/// DMG when it lands; a shot on the way destroys it.
/// </summary>
public class ThrowObject : MonoBehaviour, IShootingDown
{
	public float DMG;
	public float FlightTime = 1.5f;
	public float Height = 2f;
	PlayerController player;
	Vector3 from;
	Vector3 to;
	float time = 0;

	void Start()
	{
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		from = transform.position;
		to = player.transform.position;
	}

	void Update()
	{
		time += Time.deltaTime;
		float t = Mathf.Clamp(time / FlightTime, 0f, 1f);
		transform.position = from + (to - from) * t + new Vector3(0, Mathf.Sin(t * Mathf.PI) * Height, 0);
		if (t >= 1f)
		{
			player.Hit(DMG);
			Destroy(gameObject);
		}
	}

	public void Shot(float dmg)
	{
		Destroy(gameObject);
	}
}
