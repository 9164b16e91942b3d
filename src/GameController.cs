/*
 * Runs one mission scene from start to results. Start grants any daily bonus, waits while the
 * static pause flag is set, then either plays an intro, whose returned length schedules
 * StartMission, or starts the mission directly. StartMission loads mission data and weather,
 * spawns a hired mercenary, spawns a boss for boss missions, and enables the wave manager. On each
 * unpaused in-game frame, Update counts down survival time and UpdateRequiremen checks the mode's
 * goal and the player's HP. A win calls StopGame, then runs either the outro chain (StartOutro,
 * StartOutro2, StartEndGame) or EndGame directly; death offers a paid revive or ends the game.
 * EndGame saves gun state, adds kill stats to Global, grades the result by HP, applies the daily
 * multiplier and credits coins, while Global.BackAction, isPause, inGame and Time.timeScale are
 * shared by the Escape key, HUD buttons and these flows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Values 0 to 4 match the reward number from DailyRewardController.GetRewardNo, which Start casts
/// straight into this enum; Nope means no bonus this session.
/// </summary>
public enum DailyRewardEnum { Nope = -1, Day1 = 0, Day2 = 1, Day3 = 2, Day4 = 3, Day5 = 4 };
public class GameController : MonoBehaviour
{
    public GameObject IntroOutro;
    public bool TurnOnIntro = true;
    /// <summary>
    /// Static, so it outlives the scene; StopGame sets it true, which halts the countdown and
    /// requirement checks in Update and makes a later Start wait until it is false.
    /// </summary>
    public static bool isPause = false;
    /// <summary>
    /// Start sets this false and StartMission sets it true; while it is false, Update neither
    /// counts down nor checks for a win or death.
    /// </summary>
    public static bool inGame = false;
    public static bool InShop = false;
    /// <summary>
    /// LoadMission overwrites this from MissionData.MissionToRun; it then selects rewards, weather
    /// chances and the boss prefab.
    /// </summary>
    public int Mission = 7;
    public DailyRewardEnum dailyReward = DailyRewardEnum.Nope;
    public PlayerController playercontroller;
    public GUIController guicontroller;
    public GameplayMissionStatus gameplayMissionStatus;
    public HintsController hintsController;
    public BuyItemHUDController buyItemHUDController;
    public BuySilverHUDcontroller buySilverHUDcontroller;

    public GameObject Fog;
    public GameObject Rain;
    public GameObject Snow;

    public WaveManagerv2 wavemanager;
    public GameModeEnum gamemode;
    public GameDifficultyEnum difficulty;
    public int EnemyToKill;
    /// <summary>
    /// Seconds left in survive mode; Update subtracts Time.deltaTime on each unpaused in-game
    /// frame.
    /// </summary>
    public float TimeToSurvive;
    public CameraController cameraController;

    public CountingObj countingObj;
    public AutoAimViewFinder autoAimViewFinder;
    public GameObject NormalViewFinder;
    public GameObject AutoAimSwitch;

    public int Exp;

    /// <summary>
    /// Last countdown number shown, so the same "left" message is not shown again every frame; it
    /// starts at 0.
    /// </summary>
    private int Msg = 0;

    public int EnemyKilled = 0;
    public int Headshots = 0;
    public int CriticalHits = 0;

    //mercenary
    public GameObject MerceneryPlaceHolder;
    /// <summary>
    /// Indexed by the hired mercenary id minus one in LoadMercenary.
    /// </summary>
    public GameObject[] Mercerys;
    public MercenaryAIController MercenaryHired;
    public GameObject Revive;

    //bosses
    public GameObject BossSpawnPlaceHolder;
    /// <summary>
    /// LoadMission picks an entry with BossNo % 2, so only the first two entries are used.
    /// </summary>
    public GameObject[] Bosses;
    public BossController BossToKill;

    //shooting down objects
    public GameObject[] ShootingDownObjects;

    public GameObject GunCamera;
    public ShowMissionComplete showMissionComplete;

    //Tutorial
    public GameObject[] TutorialPages;
    public bool CanPause = true;
    public GameObject HealMercenaryButton;

    public GameObject SkipIntroOutroButton;

    public bool resumetointro = false;

    public AudioSource Win;
    public AudioSource Lose;
    public AudioSource[] LowHpSound;
    public AudioSource MercenaryDying;

    //test
    public GameObject ExitPopup;
    public GameObject[] TestObjs;
    public GameObject GrenadeHint;
    public GameObject ZombieExplo;

    IEnumerator Start()
    {
        Application.targetFrameRate = 30;
        // Spawns each test prefab at the world origin with this object's local rotation.
        for (int i = 0; i < TestObjs.Length; i++)
        {
            Instantiate(TestObjs[i], Vector3.zero, this.transform.localRotation);
        }
        // Clears any Escape handler left from before, so the intro's += starts from an empty
        // delegate.
        Global.BackAction = null;
        inGame = false;
        HealMercenaryButton.SetActive(false);
        if (FacebookUnity.RunFromFaceBook)
        {
            // Started by name; skips the intro and play and goes straight to the results flow.
            StartCoroutine("EndGame");
        }
        else
        {
            
            if(DailyRewardController.CanGetDailyReward())
            {
                int RewardNo = DailyRewardController.GetRewardNo();
                // A reward number outside 0 to 4 matches no case below, yet the Bonus panel is
                // still shown with whatever text it already had.
                dailyReward = (DailyRewardEnum)(RewardNo);
                // The reward is claimed here, before play; the multiplier itself is applied in
                // EndGame from dailyReward.
                DailyRewardController.GetReward();
                switch (dailyReward)
                {
                    case DailyRewardEnum.Day1:
                        {
                            guicontroller.BonusText.text = "Silver x2";
                        }break;
                    case DailyRewardEnum.Day2:
                        {
                            guicontroller.BonusText.text = "XP x2";
                        }break;
                    case DailyRewardEnum.Day3:
                        {
                            guicontroller.BonusText.text = "Silver x3";
                        }break;
                    case DailyRewardEnum.Day4:
                        {
                            guicontroller.BonusText.text = "XP x3";
                        }break;
                    case DailyRewardEnum.Day5:
                        {
                            guicontroller.BonusText.text = "Silver+XP x4";
                        }break;
                }
                guicontroller.Bonus.SetActive(true);
            }

            // isPause is static and StopGame sets it true, so it can still be set when this scene
            // starts; setup waits frame by frame until it is false.
            while (isPause)
                yield return null;
            guicontroller.gameObject.SetActive(false);
            gameplayMissionStatus.gameObject.SetActive(false);
            // The intro runs only when an IntroOutro object is assigned and TurnOnIntro is on; the
            // same test later picks the outro over a direct EndGame on a win.
            if (this.IntroOutro != null && this.TurnOnIntro)
                StartIntro();
            else
                StartMission();           
        }
    }

    public void StartIntro()
    {
        // Escape runs this once to skip the intro, and the handler then clears itself.
        Global.BackAction += () => 
        {
            SkipIntroOutro();
            Global.BackAction = null;
        };
        guicontroller.gameObject.SetActive(false);
        gameplayMissionStatus.gameObject.SetActive(false);
        introOutroEnum = IntroOutroEnum.INTRO;
        playercontroller.gameObject.SetActive(false);
        SkipIntroOutroButton.SetActive(true);
        GunCamera.SetActive(false);
        float time = 0f;
        // The IntroOutro object must carry a component implementing IIntroOutro, or this cast
        // fails.
        IIntroOutro introOutro = (IIntroOutro)IntroOutro.GetComponent(typeof(IIntroOutro));
        // Intro returns the intro's length in seconds, and StartMission is scheduled for that
        // moment; SkipIntroOutro cancels the schedule if the player skips.
        time = introOutro.Intro();
        Invoke("StartMission", time);
        // In a tutorial the wave manager starts 11 seconds in, because StartMission leaves it off
        // for tutorials.
        if (MenuController.IsTutorial)
            Invoke("StartWaveManager", 11f);
    }

    /// <summary>
    /// Tells SkipIntroOutro which sequence is playing: INTRO, OUTRO, or NOPE when neither is.
    /// </summary>
    IntroOutroEnum introOutroEnum;
    private void StartOutro()
    {
        // First outro step: shows mission complete, plays the win sound, and after 2 seconds
        // StartOutro2 runs the outro itself.
        showMissionComplete.Show();
        //show
        Win.Play();
        Invoke("StartOutro2", 2f);
    }
    private void StartOutro2()
    {
        // Assigned with = so it replaces any earlier handler; Escape then skips the outro.
        Global.BackAction = () => 
        {
            SkipIntroOutro();
            Global.BackAction = null;
        };
        showMissionComplete.gameObject.SetActive(false);
        introOutroEnum = IntroOutroEnum.OUTRO;
        playercontroller.gameObject.SetActive(false);
        SkipIntroOutroButton.SetActive(true);
        guicontroller.gameObject.SetActive(false);
        gameplayMissionStatus.gameObject.SetActive(false);
        GunCamera.SetActive(false);
        float time = 0f;
        IIntroOutro introOutro = (IIntroOutro)IntroOutro.GetComponent(typeof(IIntroOutro));
        time = introOutro.Outro();
        // EndGame follows when the outro's returned length runs out, unless SkipIntroOutro calls
        // StartEndGame early and cancels this.
        Invoke("StartEndGame", time);
    }
    private void StartEndGame()
    {
        Global.BackAction = null;
        guicontroller.gameObject.SetActive(true);
        introOutroEnum = IntroOutroEnum.NOPE;
        SkipIntroOutroButton.SetActive(false);
        // Passed as a method group, so EndGame runs as a coroutine on this component.
        this.StartCoroutine(EndGame);
    }


    
    private void StartMission()
    {
        // Drops the skip handler, so Escape goes back to shop and pause handling.
        Global.BackAction = null;
        introOutroEnum = IntroOutroEnum.NOPE;
        playercontroller.gameObject.SetActive(true);
        SkipIntroOutroButton.SetActive(false);
        GunCamera.SetActive(true);
        // Each mission gets ten fresh slots; AddShootingDownObjects fills them and stops recording
        // once all ten are used.
        ShootingDownObjects = new GameObject[10];
        guicontroller.gameObject.SetActive(true);
        gameplayMissionStatus.gameObject.SetActive(false);
        // LoadMission sets wavemanager.Mission, so it runs before the wave manager is enabled
        // below.
        LoadMission();
        LoadMercenary();
        // Tutorials start the wave manager from StartWaveManager or SkipIntroOutro instead.
        if (!MenuController.IsTutorial)
            wavemanager.gameObject.SetActive(true);
        // From here on, Update counts down time and checks the mission requirement.
        inGame = true;
    }

    private void StartWaveManager()
    {
        wavemanager.gameObject.SetActive(true);
    }

    void Update()
    {
        // Escape handling order: a registered back action comes first, then closing the in-game
        // shop, then the silver shop, then the pause toggle; only one of these runs per press.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Global.BackAction != null)
            {
                Global.BackAction.Invoke();
                Global.BackAction = null;
            }
            else if (guicontroller.InGameShop.activeSelf)
            {
                guicontroller.InGameShop.SetActive(false);
                // Closing a shop with Escape also sets time back to normal speed.
                Time.timeScale = 1f;
            }
            else if (buySilverHUDcontroller.gameObject.activeSelf)
            {
                buySilverHUDcontroller.gameObject.SetActive(false);
                Time.timeScale = 1f;
            }
            else if (!guicontroller.PauseButton.activeSelf)
            {
                // guicontroller.PauseButton is the object PauseButton shows; while it is hidden,
                // Escape pauses, and while it is shown, Escape resumes.
                if (!isPause)
                    this.PauseButton();
            }
            else
            {
                this.ResumeButton();
            }
        }



        // From tutorial page 14 on, the page maps to TutorialPages index page minus 14, so page 14
        // shows index 0 and page 16 shows index 2; only the matching page is active.
        if (MenuController.IsTutorial && MenuController.TutorialPage >= 14)
        {
            for (int i = 0; i < TutorialPages.Length; i++)
            {
                TutorialPages[i].SetActive(i == MenuController.TutorialPage - 14);
            }
        }

        // Skipped while isPause is set or before StartMission, so once StopGame sets isPause, the
        // win and death checks are not repeated.
        if (isPause == false && GameController.inGame)
        {
            // Time.deltaTime is scaled, so the countdown does not move while timeScale is 0.
            TimeToSurvive -= Time.deltaTime;
            UpdateRequiremen();
        }
    }

    

    /// <summary>
    /// Each frame this checks the current mode's win condition and then the player's death; a win
    /// stops enemies through StopGame before any results are shown.
    /// </summary>
    void UpdateRequiremen()
    {
        switch (gamemode)
        {
            case GameModeEnum.KillMode:
                {
                    // Example: with EnemyToKill 20 and 16 killed, 4 are left; 4 differs from Msg,
                    // so "4 zombies left!" shows once and Msg becomes 4.
                    if (EnemyToKill - EnemyKilled <= 5 && Msg != EnemyToKill - EnemyKilled)
                    {
                        Msg = EnemyToKill - EnemyKilled;
                        if(EnemyToKill - EnemyKilled == 1)
                            countingObj.text.text = (EnemyToKill - EnemyKilled).ToString() + " zombie left!";
                        else
                            countingObj.text.text = (EnemyToKill - EnemyKilled).ToString() + " zombies left!";
                        countingObj.Show();
                    }
                    if (EnemyKilled >= EnemyToKill)
                    {
                        StopGame();
                        if (this.IntroOutro != null && this.TurnOnIntro)
                            StartOutro();
                        else
                            this.StartCoroutine(EndGame);
                    }
                }break;
            case GameModeEnum.SurviveMode:
                {
                    // The cast truncates, so TimeToSurvive 4.7 shows "4 seconds left!" and the
                    // message only changes when the whole seconds change.
                    if (TimeToSurvive <= 5f && Msg != (int)TimeToSurvive)
                    {
                        Msg = (int)TimeToSurvive;
                        if ((int)TimeToSurvive == 1)
                            countingObj.text.text = ((int)TimeToSurvive).ToString() + " second left!";
                        else
                            countingObj.text.text = ((int)TimeToSurvive).ToString() + " seconds left!";
                        countingObj.Show();
                    }
                    if (TimeToSurvive <= 0)
                    {
                        StopGame();
                        if (this.IntroOutro != null && this.TurnOnIntro)
                            StartOutro();
                        else
                            this.StartCoroutine(EndGame);
                    }
                }break;
            case GameModeEnum.KillBoss:
                {
                    // LoadMission sets BossToKill only in boss missions; while it is null, this
                    // branch never ends the game.
                    if(BossToKill != null && BossToKill.HP <= 0)
                    {
                        StopGame();
                        if (this.IntroOutro != null && this.TurnOnIntro)
                            StartOutro();
                        else
                            this.StartCoroutine(EndGame);
                    }
                }break;
        }
        // HP is truncated, so 0.5 counts as dead; this check also runs in the same frame that a
        // win has just stopped the game.
        if ((int)playercontroller.HP <= 0)
        {
            Dead();
        }
    }

    //HUD Button
    public void PauseButton()
    {
        // Pausing is ignored while the in-game shop is open.
        if (!guicontroller.InGameShop.activeSelf)
        {
            //is helping tutorial
            if (MenuController.IsTutorial && MenuController.TutorialPage == 19)
            {
                // Pausing on tutorial page 19 moves the tutorial to page 20.
                MenuController.TutorialPage = 20;
            }
            Time.timeScale = 0f;
            guicontroller.PauseButton.SetActive(true);
        }
    }
    //HUD Button
    public void ResumeButton()
    {
        //is helping tutorial
        if (MenuController.IsTutorial && MenuController.TutorialPage == 20)
        {
            // Both checks run in order, so a call on page 20 moves to 21 and then straight to 22;
            // a call on page 21 also ends on 22.
            MenuController.TutorialPage = 21;
        }
        if (MenuController.IsTutorial && MenuController.TutorialPage == 21)
        {
            MenuController.TutorialPage = 22;
        }
        // Time stays frozen while the grenade hint is visible.
        if(!GrenadeHint.activeSelf)
            Time.timeScale = 1f;
        guicontroller.PauseButton.SetActive(false);
    }
    //HUD Button
    public void ExitButton()
    {
        // Outside tutorials, exiting forces HP to 0, so EndGame records a loss, zeroes the rewards
        // and plays the lose sound.
        if (MenuController.IsTutorial == false)
        {
            playercontroller.HP = 0;
            Time.timeScale = 1f;
            StopGame();
            this.StartCoroutine(EndGame);
        }
        else
        {
            // In a tutorial only the confirmation popup opens, and Escape closes it through the
            // back action.
            ExitPopup.SetActive(true);
            Global.BackAction = () =>
            {
                Global.BackAction = null;
                ExitPopup.SetActive(false);
            };
        }
    }
    /// <summary>
    /// Offers a revive when the balance holds at least 5 gold coins, freezing time while the popup
    /// is up; otherwise the game ends as a loss. ReviveOk or ReviveCancel continue from the popup.
    /// </summary>
    void Dead()
    {   
        if (Unibiller.GetCurrencyBalance(CurrencyEnum.GoldCoins.ToString()) >= 5)
        {
            
            Time.timeScale = 0f;
            Revive.SetActive(true);
        }
        else
        {
            StopGame();
            this.StartCoroutine(EndGame);
        }
    }

    /// <summary>
    /// Ends play: disables the wave manager, starts the dissolve on each enemy still in
    /// EnemysOnMap, sets its HP to 0 and AI to Stop, destroys registered shot-down objects, and
    /// sets isPause.
    /// </summary>
    void StopGame()
    {
        wavemanager.gameObject.SetActive(false);
        for (int i = 0; i < wavemanager.EnemysOnMap.Length; i++)
        {
            if (wavemanager.EnemysOnMap[i] != null)
            {
                wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().StarDeessolveAnim();
                wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().HP = 0;
                wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().AI = EnemyAI.Stop;
                // The 3 second delay lets the dissolve animation play before the enemy is removed.
                GameObject.DestroyObject(wavemanager.EnemysOnMap[i], 3f);
            }
        }

        for (int i = 0; i < ShootingDownObjects.Length; i++)
        {
            GameObject.DestroyObject(ShootingDownObjects[i]);
        }
        // Stops Update's countdown and requirement checks, so the win or death path is not entered
        // again.
        isPause = true;
    }

    /// <summary>
    /// Saves state and settles rewards, then shows the mission status screen; it runs as a
    /// coroutine so a win can wait before the results appear.
    /// </summary>
    IEnumerator EndGame()
    {
        guicontroller.GameInterface.SetActive(false);
        // Waits one frame after hiding the game interface.
        yield return null;

        if (MenuController.IsTutorial)
        {
            // The tutorial is marked done in PlayerPrefs whether it was won or lost.
            PlayerPrefs.SetInt("TutorialDone", 1);
            PlayerPrefs.Save();
        }

        float NormalReward = MissionData.GetNormalCoinsReward(difficulty, Mission);
        float GoldReward = MissionData.GetGoldCoinsReward(difficulty, Mission);

        //primary
        if (playercontroller.PrimaryGun != null)
        {
            // Magazine ammo plus reserve ammo is saved as the gun's stored ammo total.
            GunData.SetGunAmmo(playercontroller.PrimaryGun.ID, playercontroller.PrimaryGun.AmmoTotal + playercontroller.PrimaryGun.Ammo);
            GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID, playercontroller.PrimaryGun.OVERHEATED);
        }

        //Secondary
        if (playercontroller.SecondaryGun != null)
        {
            GunData.SetGunAmmo(playercontroller.SecondaryGun.ID, playercontroller.SecondaryGun.AmmoTotal + playercontroller.SecondaryGun.Ammo);
            GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID, playercontroller.SecondaryGun.OVERHEATED);
        }
        Global.Armor = (int)playercontroller.ARMOR;

        Global.ZombieKilledToday += EnemyKilled;
        Global.ZombieKilledTotal += EnemyKilled;
        Global.Headshots += Headshots;
        Global.CriticalHits += CriticalHits;
        // On a loss both rewards become 0, so the daily multipliers below still credit nothing.
        if (playercontroller.HP <= 0)
        {
            Global.MissionDDone += 1;
            gameplayMissionStatus.Lose();
            Global.LastGameStatus = LastGame.LOST;
            Global.LostGameCounterInSesion++;
            NormalReward = 0f;
            GoldReward = 0f;
            Lose.Play();
        }
        else
        {
            Global.MissionDone += 1;

            // Only a win waits 1.5 seconds before the status screen.
            yield return new WaitForSeconds(1.5f);
            gameplayMissionStatus.Win();
            Global.LastGameStatus = LastGame.WIN;
            // Grade by remaining HP: up to 50 is C with no bonus, up to 75 is B at x1.25, exactly
            // 100 is S at x1.75, and other values below 100 are A at x1.5. HP above 100 matches no
            // branch, counts no grade and leaves the reward unchanged. Example: base 100 with HP
            // 80 is A and gives 150.
            if (playercontroller.HP <= 50)
            {
                Global.MissionCDone += 1;
                NormalReward = NormalReward * 1f;
                
            }
            else if (playercontroller.HP <= 75)
            {
                Global.MissionBDone += 1;
                NormalReward = NormalReward * 1.25f;

            }
            else if (playercontroller.HP == 100)
            {
                Global.MissionSDone += 1;
                NormalReward = NormalReward * 1.75f;

            }
            else if (playercontroller.HP < 100)
            {
                Global.MissionADone += 1;
                NormalReward = NormalReward * 1.5f;

            }
        }
        // The daily bonus applies after grading: with 150 from an A grade, Day5 gives 600 normal
        // coins and quadruples Exp; the gold reward is never scaled.
        switch (dailyReward)
        {
            case DailyRewardEnum.Day1:
                NormalReward *= 2;
                break;
            case DailyRewardEnum.Day2:
                Exp *= 2;
                break;
            case DailyRewardEnum.Day3:
                NormalReward *= 3;
                break;
            case DailyRewardEnum.Day4:
                Exp *= 3;
                break;
            case DailyRewardEnum.Day5:
                Exp *= 4;
                NormalReward *= 4;
                break;
        }

        // Fractional rewards are truncated to whole coins.
        FacebookUnity.RewardNormal = (int)NormalReward;
        FacebookUnity.RewardGold = (int)GoldReward;

        Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), (int)NormalReward);
        Unibiller.CreditBalance(CurrencyEnum.GoldCoins.ToString(), (int)GoldReward);


        guicontroller.gameObject.SetActive(false);
        gameplayMissionStatus.gameObject.SetActive(true);
        gameplayMissionStatus.StartShow();
    }

    /// <summary>
    /// Copies the chosen mission from MissionData, treating 0 as mission 7, then sets the weather
    /// and the current mode's goal.
    /// </summary>
    void LoadMission()
    {
        if (MissionData.MissionToRun == 0)
            MissionData.MissionToRun = 7;
        Mission = MissionData.MissionToRun;
        gamemode = MissionData.GameModeToRun;
        difficulty = MissionData.GameDifficultyToRun;
        SetWeather();

        switch (gamemode)
        {
            case GameModeEnum.KillMode:
                {
                    guicontroller.skull.SetActive(true);
                    guicontroller.time.SetActive(false);
                    EnemyToKill = MissionData.GetConditionToPassKillMode(difficulty, Mission);
                }
                break;
            case GameModeEnum.SurviveMode:
                {
                    guicontroller.skull.SetActive(false);
                    guicontroller.time.SetActive(true);
                    TimeToSurvive = MissionData.GetConditionToPassSurvive(difficulty, Mission);
                }
                break;
            case GameModeEnum.KillBoss:
                {
                    guicontroller.skull.SetActive(true);
                    guicontroller.time.SetActive(false);
                    int BossNo = MissionData.MissionToRun;
                    // The boss prefab alternates with the mission number: mission 7 uses Bosses[1]
                    // and mission 8 uses Bosses[0].
                    GameObject go = (GameObject)Instantiate(Bosses[BossNo % 2], BossSpawnPlaceHolder.transform.position, BossSpawnPlaceHolder.transform.rotation);
                    BossToKill = go.GetComponent<BossController>();
                } break;
        }
        wavemanager.Mission = Mission;
    }
    /// <summary>
    /// Each effect rolls separately: Random.Range(1, 101) gives 1 to 100, so a chance of 30 turns
    /// the effect on when the roll is 30 or less, about 30 percent; a chance of 0 never turns it on
    /// and 100 always does. Unassigned objects are skipped.
    /// </summary>
    void SetWeather()
    {
        if(Fog != null)
            if (MissionData.GetFogChance(Mission) >= UnityEngine.Random.Range(1, 101))
                Fog.SetActive(true);
            else
                Fog.SetActive(false);
        if(Rain != null)
            if (MissionData.GetRainChance(Mission) >= UnityEngine.Random.Range(1, 101))
                Rain.SetActive(true);
            else
                Rain.SetActive(false);
        if(Snow != null)
            if (MissionData.GetSnowChance(Mission) >= UnityEngine.Random.Range(1, 101))
                Snow.SetActive(true);
            else
                Snow.SetActive(false);
    }
    /// <summary>
    /// Forces a reload of the gun in hand; any other weaponenum value does nothing.
    /// </summary>
    public void Reload()
    {
        switch (playercontroller.weaponenum)
        {
            case WeaponEnum.Primary:
                {
                    playercontroller.PrimaryGun.ForceReload();
                }
                break;
            case WeaponEnum.Secondary:
                {
                    playercontroller.SecondaryGun.ForceReload();
                }
                break;

        }
    }
    public void BuyAmmo()
    {
        // Ignored while time is frozen, such as during pause or the revive popup.
        if (Time.timeScale > 0)
            switch (playercontroller.weaponenum)
            {
                case WeaponEnum.Primary:
                    {
                        playercontroller.PrimaryGun.BuyAmmo();
                    }
                    break;
                case WeaponEnum.Secondary:
                    {
                        playercontroller.SecondaryGun.BuyAmmo();
                    }
                    break;

            }
    }

    /// <summary>
    /// MercenaryData.MercenaryHired gives 0 for none, otherwise an id counted from 1: id 2 spawns
    /// Mercerys[1] at the placeholder, parents it there and gives it a reference to this
    /// controller.
    /// </summary>
    void LoadMercenary()
    {
        if (MercenaryData.MercenaryHired() != 0)
        {
            MercenaryHired = ((GameObject)Instantiate(Mercerys[MercenaryData.MercenaryHired() - 1], MerceneryPlaceHolder.transform.position, MerceneryPlaceHolder.transform.rotation)).GetComponent<MercenaryAIController>();
            MercenaryHired.transform.parent = MerceneryPlaceHolder.transform;
            MercenaryHired.gameController = this;
        }
    }

    /// <summary>
    /// Charges the same 5 gold coins that Dead requires, grants a free grenade, revives the player
    /// and restores normal time.
    /// </summary>
    public void ReviveOk()
    {
        Unibiller.DebitBalance(CurrencyEnum.GoldCoins.ToString(), 5);
        playercontroller.FreeGrenade();
        this.playercontroller.Revive();
        Time.timeScale = 1f;
        Revive.SetActive(false);
    }
    /// <summary>
    /// Declining the revive ends the game, and since HP is still at or below 0, EndGame records a
    /// loss.
    /// </summary>
    public void ReviveCancel()
    {
        Revive.SetActive(false);
        Time.timeScale = 1f;
        StopGame();
        this.StartCoroutine(EndGame);
    }

    /// <summary>
    /// Records only objects that carry an IShootingDown component, in the first empty slot; when
    /// all ten slots are full, the object is not recorded and StopGame will not destroy it.
    /// </summary>
    public void AddShootingDownObjects(GameObject go)
    {
        IShootingDown ShootingDown = go.GetComponent(typeof(IShootingDown)) as IShootingDown;
        if (ShootingDown is IShootingDown)
        {
            for (int i = 0; i < ShootingDownObjects.Length; i++)
            {
                if (ShootingDownObjects[i] == null)
                {
                    ShootingDownObjects[i] = go;
                    break;
                }
            }
        }
    }

    public void HealMercenary()
    {
        playercontroller.MedkitGO.HealMerc();
    }

    

    /// <summary>
    /// During the intro this starts the mission at once, plus the tutorial wave manager; during the
    /// outro it goes to results. Pending StartMission and StartEndGame calls are then canceled so
    /// they do not run a second time, and the intro component is told to skip. With NOPE, only the
    /// cancels and Skip run.
    /// </summary>
    public void SkipIntroOutro()
    {
        switch (introOutroEnum)
        {
            case IntroOutroEnum.INTRO:
                {
                    StartMission();
                    if (MenuController.IsTutorial)
                    {
                        CancelInvoke("StartWaveManager");
                        wavemanager.gameObject.SetActive(true);
                    }
                }break;
            case IntroOutroEnum.OUTRO:
                {
                    StartEndGame();
                }break;
        }
        CancelInvoke("StartMission");
        CancelInvoke("StartEndGame");

        IIntroOutro introOutro = (IIntroOutro)IntroOutro.GetComponent(typeof(IIntroOutro));
        introOutro.Skip();
    }

    /// <summary>
    /// Stores the current overheat of the gun in hand and reads the cost to clear it; if the normal
    /// coins cover it, the truncated cost is debited, the stored overheat is reset to 0 and the gun
    /// refreshes. Returns the cost whether or not it was charged, and 0 when neither weapon slot is
    /// selected.
    /// </summary>
    public int SkipOverheat()
    {
        float Cost = 0f;
        switch (playercontroller.weaponenum)
        {
            case WeaponEnum.Primary:
                {
                    GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID, playercontroller.PrimaryGun.OVERHEATED);
                    Cost = GunData.GetGunOVERHEATCost(playercontroller.PrimaryGun.ID, 0);
                    if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (int)Cost)
                    {
                        Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (int)(Cost));
                        GunData.SetGunOVERHEATED(playercontroller.PrimaryGun.ID, 0);
                        playercontroller.PrimaryGun.UpdateOverHeat();
                    }
                }break;
            case WeaponEnum.Secondary:
                {
                    GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID, playercontroller.SecondaryGun.OVERHEATED);
                    Cost = GunData.GetGunOVERHEATCost(playercontroller.SecondaryGun.ID, 0);
                    if (Unibiller.GetCurrencyBalance(CurrencyEnum.NormalCoins.ToString()) >= (int)(Cost))
                    {
                        Unibiller.DebitBalance(CurrencyEnum.NormalCoins.ToString(), (int)Cost);
                        GunData.SetGunOVERHEATED(playercontroller.SecondaryGun.ID, 0);
                        playercontroller.SecondaryGun.UpdateOverHeat();
                    }
                }break;
        }
        return (int)Cost;
    }

    /// <summary>
    /// Random.Range with an int maximum excludes that maximum, so any index from 0 to Length - 1
    /// can be picked.
    /// </summary>
    public void PlayLowHpSound()
    {
        if (LowHpSound != null && LowHpSound.Length > 0)
        {
            int x = UnityEngine.Random.Range(0, LowHpSound.Length);
            LowHpSound[x].Play();
        }
    }
}

/// <summary>
/// Serializable, so Unity can show and save each clip-and-scene pair in the Inspector when it is a
/// field of a component.
/// </summary>
[System.Serializable]
public class SoundOnScene
{
    public AudioClip Audio;
    public ScenesEnum scene;
}
