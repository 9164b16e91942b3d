/*
 * Drives the player during play. Start loads the equipped boosts, HP, armor and guns in that
 * order. Each frame, Update counts down the heartbeat lock, redraws the HP and armor bars and
 * decays aim spread. It also hit-tests every touch, in screen pixels, against the on-screen
 * buttons to trigger reload, grenade, medkit, ammo purchase or continuous shooting through the
 * active GunController. Hit drains armor before HP and sets the Dying state at zero HP, while
 * Grenade, MedKit and GunSwipe act on the Global item counts and on the gun instances created by
 * SetGuns.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

    public GameController gamecontroller;
    public GameObject buffsController;
    public GameObject ShootSpritePosition;

    [HideInInspector]
    public GunController PrimaryGun;

    [HideInInspector]
    public GunController SecondaryGun;

    public Camera PlayerCamera;
    public GameObject[] Guns;
    public GameObject HandR;
    public WeaponEnum weaponenum;
    public float HPMAX = 100;
    public float HP;
    public float ARMORMAX = 100;
    public float ARMOR;
    public GameObject BoostPrefab;
    public bool INFINITE_BULLETS;
    public bool NO_RELOAD;
    public bool ARMOR_PIERCING_BULLET;
    public bool POWER_UP;
    public bool FIRE_RATE_UP;
    public bool DOUBLE_CASH;
    public bool DOUBLE_EXPERIENCE;
    public bool DOUBLE_FATAL;
    /// <summary>
    /// Update fires only in ReadyToShot; Hit switches to Dying at zero HP, and Revive switches
    /// back.
    /// </summary>
    private PlayerEnum playerenum = PlayerEnum.ReadyToShot;
    public bool canSwipeGun = true;
    private float rotate;
    public bool shooting;
    /// <summary>
    /// Spread factor passed to the view finder and to the gun on each shot; Update decays any value
    /// above 1 back toward 1.
    /// </summary>
    public float Aim = 1f;
    private bool gunswitcher = true;
    public GrenadeButton GrenadeGO;
    public MedkitButton MedkitGO;
    public Reload ReloadGO;
    public BuyAmmo BuyAmmoGO;

    /// <summary>
    /// Index of the next heartbeat clip; it cycles through HeartAudio so that successive hits play
    /// the clips in turn.
    /// </summary>
    private int heartindex = 0;
    public AudioSource[] HeartAudio;
    /// <summary>
    /// Seconds left before another heartbeat may start; PlayHeartAudio sets it to the clip length
    /// and Update counts it down to zero.
    /// </summary>
    float HeartAudiolock = 0.0f;

    public Camera cameragui;

    void PlayHeartAudio()
    {
        // The exact comparison with zero works because Update clamps the countdown to 0.0f, so a
        // new beat starts only after the previous clip has fully elapsed.
        if (HeartAudiolock == 0.0f)
        {
            
            HeartAudio[heartindex].Play();
            HeartAudiolock = HeartAudio[heartindex].clip.length;

            heartindex++;

            if (heartindex >= HeartAudio.Length)
                heartindex = 0;

        }
    }

    void Start()
    {
		// SetBoosts runs before SetGuns, so INFINITE_BULLETS is already set when SetGuns ends with
		// UpdateGuns, and the first ammo text leaves out the reserve.
		Input.multiTouchEnabled = true;
        // The repeating raycast that shows enemy HP is skipped on low-memory devices.
        if (!Device.lowMemoryDevice)
            StartEnemyUpdateUp();
		SetBoosts();
		SetHP();
        SetArmor();
		SetGuns();
		Input.multiTouchEnabled = true;
	}

    private void StartEnemyUpdateUp()
    {
        // The ray is cast from the screen centre. The enemy is looked up on the root of whatever
        // was hit, so a hit on any child collider still counts.
        ray = PlayerCamera.ScreenPointToRay(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        if (Physics.Raycast(ray, out hit))
        {
            enemy = (EnemyController)hit.transform.root.GetComponent(typeof(EnemyController));
            if (enemy != null)
            {
                enemy.ShowHp();
            }
        }
        // Reschedules itself every 0.75 s, so the single call from Start keeps the check
        // repeating.
        Invoke("StartEnemyUpdateUp", 0.75f);
    }

    void Update()
    {
        // The countdown is clamped at zero so that PlayHeartAudio's equality test can succeed.
        if (HeartAudiolock > 0.0f)
        {
            HeartAudiolock -= Time.deltaTime;
            if (HeartAudiolock < 0.0f)
                HeartAudiolock = 0.0f;
        }

        UpdateHP();
        UpdateArmor();

        // Removes 1/30 of the current value each frame. For example, 2.0 becomes about 1.933 and
        // then 1.869. A value of 1.02 drops to about 0.986 and stays there. The decay is per
        // frame, so it runs faster at higher frame rates.
        if (Aim > 1)
            Aim -= Aim / 30f;

        if (gamecontroller.guicontroller.viewFinder.gameObject.activeSelf)
        {
            gamecontroller.guicontroller.viewFinder.Shot(Aim);
        }

        // Each touch is turned into x/y offsets from the screen positions of the buttons,
        // projected through cameragui; a button reacts when both offsets fall inside its box.
        for (int i = 0; i < Input.touchCount; ++i)
        {
            temppos = cameragui.WorldToScreenPoint(GrenadeGO.transform.position);
            posforgrenadex = Input.GetTouch(i).position.x - temppos.x;
            posforgrenadey = Input.GetTouch(i).position.y - temppos.y;

            temppos = cameragui.WorldToScreenPoint(MedkitGO.transform.position);
            posformedkitx = Input.GetTouch(i).position.x - temppos.x;
            posformedkity = Input.GetTouch(i).position.y - temppos.y;

            temppos = cameragui.WorldToScreenPoint(ReloadGO.transform.position);
            posforreloadx = Input.GetTouch(i).position.x - temppos.x;
            posforreloady = Input.GetTouch(i).position.y - temppos.y;

            temppos = cameragui.WorldToScreenPoint(ShootSpritePosition.transform.position);
            posforShotx = Input.GetTouch(i).position.x - temppos.x;
            posforShoty = Input.GetTouch(i).position.y - temppos.y;

            temppos = cameragui.WorldToScreenPoint(BuyAmmoGO.transform.position);
            posforBuyAmmox = Input.GetTouch(i).position.x - temppos.x;
            posforBuyAmmoy = Input.GetTouch(i).position.y - temppos.y;

            temppos = cameragui.WorldToScreenPoint(GrenadeGO.transform.position);
            posforgrenadex = Input.GetTouch(i).position.x - temppos.x;
            posforgrenadey = Input.GetTouch(i).position.y - temppos.y;

            temppos = cameragui.WorldToScreenPoint(MedkitGO.transform.position);
            posformedkitx = Input.GetTouch(i).position.x - temppos.x;
            posformedkity = Input.GetTouch(i).position.y - temppos.y;

            // The reload box is ±50 px around the button. Only the Began phase fires, so a held
            // finger triggers a reload once.
            if (50 > posforreloadx && posforreloadx > -50 && 50 > posforreloady && posforreloady > -50)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    ReloadGO.Clicked();
                }
            }

            // The grenade and medkit boxes scale with screen height, at ±0.091145833 × height,
            // which gives about ±98 px on a 1080 px tall screen.
            if (0.091145833f * Screen.height > posforgrenadex && posforgrenadex > -0.091145833f * Screen.height && 0.091145833f * Screen.height > posforgrenadey && posforgrenadey > -0.091145833f * Screen.height)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    GrenadeGO.Clicked1();
                }
            }

            if (0.091145833f * Screen.height > posformedkitx && posformedkitx > -0.091145833f * Screen.height && 0.091145833f * Screen.height > posformedkity && posformedkity > -0.091145833f * Screen.height)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    MedkitGO.Clicked1();
                }
            }

            // The branch is deliberately empty: a touch inside the reload box never reaches the
            // buy-ammo test, so the overlapping ±130 × ±80 ammo box responds only outside the
            // reload box.
            if (50 > posforreloady && posforreloady > -50 && 50 > posforreloadx && posforreloadx > -50)
            {

            }
            else if (130 > posforBuyAmmox && posforBuyAmmox > -130 && 80 > posforBuyAmmoy && posforBuyAmmoy > -80)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    BuyAmmoGO.BuyAmmoAction();
                }
            }

            // Touches inside the reload box, or inside a fixed ±70 px box around the grenade
            // button, are kept from shooting. Any other touch within ±150 px of the shoot sprite
            // sets the shooting flag.
            if (50 > posforreloady && posforreloady > -50 && 50 > posforreloadx && posforreloadx > -50 ||
                70 > posforgrenadey && posforgrenadey > -70 && 70 > posforgrenadex && posforgrenadex > -70
                )
            {

            }
            else if (150 > posforShotx && posforShotx > -150 && 150 > posforShoty && posforShoty > -150)
            {

                // The Began, Moved and Stationary phases keep firing while the finger is held. An
                // ended touch or a paused game (timeScale 0) clears the flag. With several
                // touches, the last one inside the shoot box decides.
                if ((Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Moved || Input.GetTouch(i).phase == TouchPhase.Stationary) && Time.timeScale != 0)
                {
                    shooting = true;
                }
                else
                {
                    shooting = false;
                }
            }
        }
        // Clearing here is needed because a finger that slides out of the shoot box and lifts
        // never resets the flag inside the loop.
        if (Input.touchCount == 0)
        {
            shooting = false;
        }

        if (shooting && Time.timeScale != 0)
        {
            // Dying blocks firing. UpdateGuns refreshes the ammo text after every shot attempt.
            if (playerenum == PlayerEnum.ReadyToShot)
            {
                switch (weaponenum)
                {
                    case WeaponEnum.Primary:
                        PrimaryGun.Shooting(Aim);
                        break;

                    case WeaponEnum.Secondary:
                        SecondaryGun.Shooting(Aim);
                        break;
                }

                UpdateGuns();
            }
        }
    }

    /// <summary>
    /// Uses one grenade if any are in stock. The first non-null enemy in EnemysOnMap gets an
    /// explosion effect and CleanKill, and every later non-null enemy gets InstaKill. The count
    /// drops even when no enemies are on the map.
    /// </summary>
    public void Grenade()
    {
        bool firstonmap = true;

        if (Global.Grenade > 0)
        {

            for (int i = 0; i < gamecontroller.wavemanager.EnemysOnMap.Length; i++)
            {
                if (gamecontroller.wavemanager.EnemysOnMap[i] != null)
                    if (firstonmap)
                    {
                        firstonmap = false;

                        Instantiate(gamecontroller.ZombieExplo, gamecontroller.wavemanager.EnemysOnMap[i].transform.position, gamecontroller.wavemanager.EnemysOnMap[i].transform.rotation);

                        gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().CleanKill();
                    }
                    else
                    {
                        gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
                    }
            }
            Global.Grenade--;
        }
    }

    /// <summary>
    /// Same sweep as Grenade, but it uses no grenade and spawns no explosion; every non-null enemy
    /// is InstaKilled.
    /// </summary>
    public void FreeGrenade()
    {
        for (int i = 0; i < gamecontroller.wavemanager.EnemysOnMap.Length; i++)
        {
            if (gamecontroller.wavemanager.EnemysOnMap[i] != null)
                gamecontroller.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().InstaKill();
        }
    }

    /// <summary>
    /// Restores HP to HPMAX only when a medkit is in stock; armor is left untouched.
    /// </summary>
    public void MedKit()
    {
        if (Global.Medkit > 0)
        {
            HP = HPMAX;
            Global.Medkit--;
        }
    }

    /// <summary>
    /// Toggles the active gun, hiding one and showing the other. Both PrimaryGun and SecondaryGun
    /// must be set, because each branch calls into both.
    /// </summary>
    public void GunSwipe()
    {
        if (canSwipeGun)
        {
            switch (weaponenum)
            {
                case WeaponEnum.Primary:
                    weaponenum = WeaponEnum.Secondary;
                    PrimaryGun.Deactive();
                    PrimaryGun.gameObject.SetActive(false);
                    SecondaryGun.Active();
                    SecondaryGun.gameObject.SetActive(true);
                    break;

                case WeaponEnum.Secondary:
                    weaponenum = WeaponEnum.Primary;
                    PrimaryGun.Active();
                    PrimaryGun.gameObject.SetActive(true);
                    SecondaryGun.Deactive();
                    SecondaryGun.gameObject.SetActive(false);
                    break;
            }
            UpdateGuns();
        }

    }


    void UpdateHP()
    {      
        // HP is shown truncated. The bar width scales with HP/HPMAX and the bar shifts left by up
        // to 51 units, so at HP 50 of 100 the scale is 0.5 and x is 13 − 25.5 = −12.5.
        gamecontroller.guicontroller.HP.text = ((int)HP).ToString();
        gamecontroller.guicontroller.HPBar.transform.localScale = new Vector3(HP / HPMAX, 1, 1);
        gamecontroller.guicontroller.HPBar.transform.localPosition = new Vector3(13 - 51 * (HPMAX - HP) / HPMAX, 0, 2);
    }

    void UpdateArmor()
    {
        // Uses the same bar math as UpdateHP, but the armor text shows the raw float rather than a
        // truncated value.
        gamecontroller.guicontroller.Armor.text = ARMOR.ToString();
        gamecontroller.guicontroller.ArmorBar.transform.localScale = new Vector3(ARMOR / ARMORMAX, 1, 1);
        gamecontroller.guicontroller.ArmorBar.transform.localPosition = new Vector3(13 - 51 * (ARMORMAX - ARMOR) / ARMORMAX, 0, 2);
    }

    /// <summary>
    /// Writes "loaded/" to both ammo labels and appends the reserve only without infinite bullets,
    /// giving "12/48" normally or "12/" with the boost.
    /// </summary>
    public void UpdateGuns()
    {
        switch (weaponenum)
        {
            case WeaponEnum.Primary:
                gamecontroller.guicontroller.Ammo.text = PrimaryGun.Ammo.ToString() + "/";
                gamecontroller.guicontroller.AmmoInfi.text = PrimaryGun.Ammo.ToString() + "/";
                if (!INFINITE_BULLETS)
                {
                    gamecontroller.guicontroller.Ammo.text += PrimaryGun.AmmoTotal.ToString();
                    gamecontroller.guicontroller.AmmoInfi.text += PrimaryGun.AmmoTotal.ToString();
                }
                break;
            case WeaponEnum.Secondary:
                gamecontroller.guicontroller.Ammo.text = SecondaryGun.Ammo.ToString() + "/";
                gamecontroller.guicontroller.AmmoInfi.text = SecondaryGun.Ammo.ToString() + "/";
                if (!INFINITE_BULLETS)
                {
                    gamecontroller.guicontroller.Ammo.text += SecondaryGun.AmmoTotal.ToString();
                    gamecontroller.guicontroller.AmmoInfi.text += SecondaryGun.AmmoTotal.ToString();
                }
                break;
        }
    }

    public void Hit(float DMG)
    {
        // The mercenary REDUCE_DAMAGE skill scales damage to SkillPower percent, so 40 damage with
        // SkillPower 75 becomes 30.
        if (gamecontroller.MercenaryHired != null && gamecontroller.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.REDUCE_DAMAGE)
        {
            DMG = DMG * gamecontroller.MercenaryHired.SkillPower / 100f;
        }
        int oldhp = (int)HP;
        gamecontroller.guicontroller.BloodEffectL();
        gamecontroller.guicontroller.BloodEffectR();
        gamecontroller.cameraController.Hited();
        // While armor is above zero it takes the whole hit, even an overflowing one. With 10 armor
        // and 30 damage, armor goes to −20 and is clamped to 0 below, and HP is unchanged.
        if (ARMOR > 0)
            ARMOR -= DMG;
        else
            HP -= DMG;
        PlayHeartAudio();
        // oldhp is the truncated HP before the hit, so the low-HP sound plays only on the hit that
        // crosses from above 50 to below 50.
        if (oldhp > 50 && HP < 50)
            gamecontroller.PlayLowHpSound();
        // HP is floored at 10 in the tutorial before the death check, so Hit never reaches the
        // Dying branch there.
        if (MenuController.IsTutorial && HP < 10)
            HP = 10;
        if (ARMOR < 0)
            ARMOR = 0;
        // The truncation treats any HP between 0 and 1, such as 0.6, as dead.
        if ((int)HP <= 0)
        {
            HP = 0;
            playerenum = PlayerEnum.Dying;          
        }
        if (HP<=25 && MenuController.IsTutorial)
        {
            gamecontroller.hintsController.MedkitHintShow();
        }
        UpdateHP();
        UpdateArmor();
    }

    void SetGuns()
    {
        // The stored weapon numbers are 1-based, so a stored 0 becomes −1 and means no gun is
        // created.
        int PrimaryGunID = GunData.GetPrimaryWeapon() - 1;
        int SecondaryGunID = GunData.GetSecondaryWeapon() - 1;
        GameObject TempGun;

        if (PrimaryGunID != -1)
        {
            TempGun = (GameObject)Instantiate(Guns[PrimaryGunID], HandR.transform.position, this.transform.rotation);
            TempGun.transform.parent = HandR.transform;
            TempGun.transform.localPosition = Vector3.zero;
            PrimaryGun = TempGun.GetComponent<GunController>();
            PrimaryGun.playercontroller = this;
            PrimaryGun.gamecontroller = gamecontroller;
            PrimaryGun.camera = PlayerCamera;
            PrimaryGun.CS = GunData.GetGunCS(PrimaryGun.ID);
            PrimaryGun.AmmoTotal = GunData.GetGunAmmo(PrimaryGun.ID);
            // The magazine is filled from the stored reserve. With CS 30 and 20 rounds stored, 20
            // load and the reserve becomes 0; with 100 stored, 30 load and 70 remain.
            if (PrimaryGun.AmmoTotal < PrimaryGun.CS)
            {
                PrimaryGun.Ammo = PrimaryGun.AmmoTotal;
                PrimaryGun.AmmoTotal = 0;
            }
            else
            {
                PrimaryGun.Ammo = PrimaryGun.CS;
                PrimaryGun.AmmoTotal -= PrimaryGun.CS;
            }
        }

        // The secondary gun starts hidden and becomes visible and selected only when no primary
        // gun was created.
        if (GunData.SecondaryGunIsUnlocked() && SecondaryGunID >= 0)
        {
            TempGun = (GameObject)Instantiate(Guns[SecondaryGunID], HandR.transform.position, this.transform.rotation);
            TempGun.SetActive(false);
            if (PrimaryGun == null)
            {
                TempGun.SetActive(true);
                weaponenum = WeaponEnum.Secondary;
            }
            TempGun.transform.parent = HandR.transform;
            TempGun.transform.localPosition = Vector3.zero;
            SecondaryGun = TempGun.GetComponent<GunController>();
            SecondaryGun.playercontroller = this;
            SecondaryGun.gamecontroller = gamecontroller;
            SecondaryGun.camera = PlayerCamera;
            SecondaryGun.CS = GunData.GetGunCS(SecondaryGun.ID);
            SecondaryGun.AmmoTotal = GunData.GetGunAmmo(SecondaryGun.ID);
            if (SecondaryGun.AmmoTotal < SecondaryGun.CS)
            {
                SecondaryGun.Ammo = SecondaryGun.AmmoTotal;
                SecondaryGun.AmmoTotal = 0;
            }
            else
            {
                SecondaryGun.Ammo = SecondaryGun.CS;
                SecondaryGun.AmmoTotal -= SecondaryGun.CS;
            }
        }

        UpdateGuns();
    }

    void SetBoosts()
    {
        GameObject TempBoost;
        BoostItemInMenu TempBoostItem;
        BoostEnum tempenum;
        // Reads five equipped boost slots. Each recognised boost spawns an icon at x = −410 +
        // 70·slot (slot 2 gives −270) and sets its flag. The last five kinds also use up one from
        // the stored amount; any other enum value creates nothing.
        for (int i = 0; i < 5; i++)
        {
            tempenum = BoostData.GetBoostEquiped(i); //element index
            switch (tempenum)
            {
                case BoostEnum.INFINITE_BULLETS:
               
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoost.transform.parent = buffsController.transform;
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
                    INFINITE_BULLETS = true;
					// Switches the HUD to the infinite-ammo display and hides the normal Ammo
					// label.
					gamecontroller.guicontroller.InfiniAmmo.SetActive (true);
					gamecontroller.guicontroller.Ammo.gameObject.SetActive (false);
                    break;
                case BoostEnum.NO_RELOAD:
            
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
					TempBoost.transform.parent = buffsController.transform;
					NO_RELOAD = true;
					break;
                case BoostEnum.ARMOR_PIERCING_BULLET:
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
					TempBoost.transform.parent = buffsController.transform;
					ARMOR_PIERCING_BULLET = true;
                    break;
                case BoostEnum.POWER_UP:
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
					TempBoost.transform.parent = buffsController.transform;
					POWER_UP = true;

                    Global.AddBoostAmount(BoostEnum.POWER_UP, -1);
                    break;
                case BoostEnum.FIRE_RATE_UP:
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
					TempBoost.transform.parent = buffsController.transform;
					FIRE_RATE_UP = true;

                    Global.AddBoostAmount(BoostEnum.FIRE_RATE_UP, -1);
                    break;
                case BoostEnum.DOUBLE_CASH:
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
					TempBoost.transform.parent = buffsController.transform;
					DOUBLE_CASH = true;

                    Global.AddBoostAmount(BoostEnum.DOUBLE_CASH, -1);
                    break;
                case BoostEnum.DOUBLE_EXPERIENCE:
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
					TempBoost.transform.parent = buffsController.transform;
					DOUBLE_EXPERIENCE = true;

                    Global.AddBoostAmount(BoostEnum.DOUBLE_EXPERIENCE, -1);
                    break;
                case BoostEnum.DOUBLE_FATAL:
					TempBoost = (GameObject)Instantiate(BoostPrefab, UIFloatingElement.AdjustPosition(new Vector3(-410 + i * 70, 285, 0), UIFloatingElement.UIFloatSide.Left, UIFloatingElement.UIFloatType.Relative), new Quaternion() );
					TempBoostItem = TempBoost.GetComponent<BoostItemInMenu>();
					TempBoostItem.BoostEnum = tempenum;
					TempBoostItem.Init();
					TempBoost.transform.parent = buffsController.transform;
					DOUBLE_FATAL = true;

                    Global.AddBoostAmount(BoostEnum.DOUBLE_FATAL, -1);
                    break;
            }           
        }
    }

    public void Revive()
    {
        // Sets HP to a fixed 100, whatever HPMAX is, and allows shooting again; armor is left as
        // it was.
        HP = 100f;
        playerenum = PlayerEnum.ReadyToShot;
    }

    void SetArmor()
    {
        // Armor and its maximum come from Global, while HP starts from the HPMAX field in SetHP.
        ARMOR = Global.Armor;
        ARMORMAX = Global.ArmorMAX;
    }

    void SetHP()
    {
        HP = HPMAX;
    }

    /// <summary>
    /// Raycast state used by StartEnemyUpdateUp.
    /// </summary>
    private RaycastHit hit;
    private Ray ray;
    private EnemyController enemy;

    /// <summary>
    /// Offsets of the current touch from each button; they are recomputed for every touch and only
    /// meaningful inside the Update loop.
    /// </summary>
    private  float posforgrenadex, posforgrenadey, posformedkitx, posformedkity,
        posforreloadx, posforreloady,posforShotx, posforShoty,posforBuyAmmox,posforBuyAmmoy;
    private Vector2 temppos;
}
