using UnityEngine;

/// <summary>
/// One gun in the player's hand. Shooting fires at the gun's rate while the clip has rounds and the
/// gun is not full of heat: a ray from the camera through the crosshair (or onto the auto-aim
/// target) hurts the enemy, boss or shootable object it reaches. An empty clip reloads from
/// AmmoTotal after the gun's reload time.
/// </summary>
public class GunController : MonoBehaviour
{
	public int ID;
	public int Ammo;
	public int AmmoTotal;
	public int CS;
	public float CsCost;
	public float OVERHEATED;
	public Camera camera;
	public PlayerController playercontroller;
	public GameController gamecontroller;
	/// <summary>
	/// Added to PlayerController.Aim by each shot; the ray strays up to (Aim - 1) * Spread pixels
	/// from the screen centre.
	/// </summary>
	public float Recoil = 0.3f;
	public float Spread = 20f;
	public float HeadShotMultiplier = 2f;
	/// <summary>
	/// Percent chance of a critical hit, which kills at once (EnemyController.Fatal); DOUBLE_FATAL
	/// doubles it.
	/// </summary>
	public float FatalChance = 2f;
	/// <summary>
	/// A hit this close to the enemy's HeadShotPlaceHolder counts as a headshot.
	/// </summary>
	public float HeadSize = 0.3f;
	float DMG;
	float FireRate;
	float ReloadTime;
	float OVERHEAT;
	float cooldown;
	bool reloading;

	void Awake()
	{
		int lv = GunData.GetGunUpgradeLv(ID);
		DMG = GunData.GetGunDMG(ID, lv);
		FireRate = GunData.GetGunFireRate(ID, lv);
		ReloadTime = GunData.GetGunReloadTime(ID);
		OVERHEAT = GunData.GetGunOVERHEAT(ID, 0);
		OVERHEATED = GunData.GetGunOVERHEATED(ID);
		CsCost = GunData.GetGunAmmmoCost(ID);
	}

	void Update()
	{
		if (cooldown > 0)
			cooldown -= Time.deltaTime;
	}

	public void Shooting(float aim)
	{
		if (cooldown > 0 || reloading)
			return;
		if (OVERHEATED >= OVERHEAT)
		{
			gamecontroller.guicontroller.OverHeat.SetActive(true);
			return;
		}
		if (Ammo <= 0)
		{
			StartReload();
			return;
		}
		// FIRE_RATE_UP fires half as fast again.
		cooldown = 1f / (playercontroller.FIRE_RATE_UP ? FireRate * 1.5f : FireRate);
		if (!playercontroller.INFINITE_BULLETS)
			Ammo--;
		OVERHEATED++;
		playercontroller.Aim += Recoil;
		Fire(aim);
		if (Ammo <= 0)
			StartReload();
	}

	void Fire(float aim)
	{
		Ray ray;
		if (AutoAimViewFinder.Target != null)
		{
			Vector3 direction = AutoAimViewFinder.Target.position - camera.transform.position;
			direction.Normalize();
			ray = new Ray(camera.transform.position, direction);
		}
		else
		{
			float spread = (aim - 1) * Spread;
			ray = camera.ScreenPointToRay(new Vector3(Screen.width / 2 + Random.Range(-spread, spread), Screen.height / 2 + Random.Range(-spread, spread), 0));
		}
		RaycastHit hit;
		if (!Physics.Raycast(ray, out hit))
			return;
		// POWER_UP deals half as much again.
		float dmg = playercontroller.POWER_UP ? DMG * 1.5f : DMG;
		EnemyController enemy = hit.transform.root.GetComponent<EnemyController>();
		BossController boss = hit.transform.root.GetComponent<BossController>();
		IShootingDown shootingDown = hit.transform.GetComponent(typeof(IShootingDown)) as IShootingDown;
		if (enemy != null)
		{
			if (enemy.HP <= 0 || enemy.AI == EnemyAI.Dying)
				return;
			float fatal = playercontroller.DOUBLE_FATAL ? FatalChance * 2 : FatalChance;
			if (Random.Range(0f, 100f) < fatal)
			{
				gamecontroller.CriticalHits++;
				enemy.Fatal(hit.point);
			}
			else if (enemy.HeadShotPlaceHolder != null && (hit.transform == enemy.HeadShotPlaceHolder.transform || Vector3.Distance(hit.point, enemy.HeadShotPlaceHolder.transform.position) < HeadSize))
			{
				gamecontroller.Headshots++;
				enemy.HeadShot(hit.point, dmg * HeadShotMultiplier);
			}
			else
				enemy.Hit(hit.point, dmg);
		}
		else if (boss != null)
			boss.Hit(dmg);
		else if (shootingDown != null)
			shootingDown.Shot(dmg);
	}

	void StartReload()
	{
		if (reloading || AmmoTotal <= 0)
			return;
		if (playercontroller.NO_RELOAD)
			Reloaded();
		else
		{
			reloading = true;
			Invoke("Reloaded", ReloadTime);
		}
	}

	void Reloaded()
	{
		reloading = false;
		int rounds = Mathf.Clamp(CS - Ammo, 0, AmmoTotal);
		Ammo += rounds;
		AmmoTotal -= rounds;
		playercontroller.UpdateGuns();
	}

	public void ForceReload()
	{
		if (Ammo < CS)
			StartReload();
	}

	/// <summary>
	/// Pays one magazine's silver and adds a magazine to AmmoTotal; an empty clip then reloads.
	/// </summary>
	public void BuyAmmo()
	{
		if (Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), GunData.GetGunAmmmoCost(ID)))
		{
			AmmoTotal += CS;
			if (Ammo <= 0)
				StartReload();
			playercontroller.UpdateGuns();
		}
	}

	/// <summary>
	/// Takes the heat GunData holds, after GameController cleared it.
	/// </summary>
	public void UpdateOverHeat()
	{
		OVERHEATED = GunData.GetGunOVERHEATED(ID);
	}

	public void Active()
	{
		gamecontroller.guicontroller.OverHeat.SetActive(OVERHEATED >= OVERHEAT);
	}

	/// <summary>
	/// A reload under way is dropped; the clip reloads when the gun is used again.
	/// </summary>
	public void Deactive()
	{
		reloading = false;
		CancelInvoke("Reloaded");
	}
}
