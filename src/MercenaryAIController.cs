using UnityEngine;

/// <summary>
/// The hired mercenary: with the stats of its MercenaryData level it shoots the nearest live enemy
/// on the map at its fire rate. When hurt it shows GameController.HealMercenaryButton; at HP 0 it
/// plays GameController.MercenaryDying and stops.
/// </summary>
public class MercenaryAIController : MonoBehaviour
{
	public GameController gameController;
	public MercenaryEnumSkill mercenaryEnumSkill;
	/// <summary>
	/// Percent, from MercenaryData: EXTRA_CASH adds it to the cash per kill, REDUCE_DAMAGE keeps it
	/// of the player's damage.
	/// </summary>
	public float SkillPower;
	public float HP;
	public float HPMAX;
	public float HeadShotMultiplier = 2f;
	float Damage;
	float FRate;
	float Profiency;
	float HeadShotChance;
	float time;

	void Awake()
	{
		int id = MercenaryData.MercenaryHired();
		int lv = MercenaryData.GetMercenaryUpgradeLv(id);
		HPMAX = MercenaryData.GetSurvive(id, lv);
		HP = HPMAX;
		mercenaryEnumSkill = MercenaryData.GetSkill(id);
		SkillPower = MercenaryData.GetSkillPower(id, lv);
		Damage = MercenaryData.GetDamage(id, lv);
		FRate = MercenaryData.GetFRate(id, lv);
		Profiency = MercenaryData.GetProfiency(id, lv);
		HeadShotChance = MercenaryData.GetHeadShot(id, lv);
	}

	void Update()
	{
		if (HP <= 0 || GameController.isPause)
			return;
		time -= Time.deltaTime;
		if (time > 0)
			return;
		EnemyController enemy = NearestEnemy();
		if (enemy == null)
			return;
		// FRate is shots per minute.
		time = 60f / FRate;
		Vector3 direction = enemy.transform.position - transform.position;
		direction.y = 0;
		if (direction != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(direction);
		// Profiency is the chance to hit, HeadShotChance the chance that a hit is a headshot.
		if (Random.Range(0f, 100f) < Profiency)
		{
			if (Random.Range(0f, 100f) < HeadShotChance)
				enemy.HeadShot(Damage * HeadShotMultiplier);
			else
				enemy.Hit(Damage);
		}
	}

	EnemyController NearestEnemy()
	{
		EnemyController nearest = null;
		float distance = 0;
		GameObject[] enemys = gameController.wavemanager.EnemysOnMap;
		for (int i = 0; i < enemys.Length; i++)
		{
			if (enemys[i] != null)
			{
				EnemyController enemy = enemys[i].GetComponent<EnemyController>();
				float d = Vector3.Distance(enemys[i].transform.position, transform.position);
				if (enemy.HP > 0 && enemy.AI != EnemyAI.Dying && (nearest == null || d < distance))
				{
					nearest = enemy;
					distance = d;
				}
			}
		}
		return nearest;
	}

	public void Hit(float dmg)
	{
		if (HP <= 0)
			return;
		HP -= dmg;
		if (HP <= 0)
		{
			HP = 0;
			gameController.HealMercenaryButton.SetActive(false);
			gameController.MercenaryDying.Play();
		}
		else
			gameController.HealMercenaryButton.SetActive(true);
	}

	/// <summary>
	/// Uses one medkit and brings HP back to HPMAX.
	/// </summary>
	public void Heal()
	{
		HP = HPMAX;
		Global.Medkit--;
	}
}
