/*
 * Shows a loading card before a mission. The card survives the scene change, pauses the game,
 * shows the mission's new zombie or boss, and loads the mission scene in the background. Start
 * reads the mission and enemy from MissionData. Load swaps the Loading text for Button two seconds
 * after the scene is ready and installs a Global.BackAction. Either that action or CloseLoader
 * then unpauses the game and destroys the card, while TextLoading animates the dots in the
 * meantime.
 */
using System.Collections;
using UnityEngine;

public class LoadingGame : MonoBehaviour
{
	public int Mission;

	public int EnemyID;

	public TextMesh Loading;

	public GameObject Button;

	public TextMesh ZombieDesc;

	public TextMesh ZombieDesc2;

	public GameObject[] Zombies;

	public GameObject[] Bosses;

	public Renderer[] ZombiesRenderer;

	public TextMesh Title;

	private float adLoadTimeout = 9f;

	/// <summary>
	/// Entries are indexed by EnemyID - 1, so ids 1 to 45 have text, and each run of five ids
	/// shares one zombie model in Start.
	/// </summary>
	private string[] zombiedesc = new string[45]
	{
		"They didn't know what kind of soldiers they would\nbecome in that top secret camp.", "They had probably eaten some stale human flesh\nand started to rot. Now they are weaker but faster.", "People already sick and turned into a zombie become\na real abomination. Now they are slower but stronger.", "People who became zombies as prisoners react more\nagressively each time they are hit.", "The great appetite for flesh greatly enhances\ntheir combat skills. Now they are ferocious.", "The most popular zombie unit in New Era of Great\nEmpire. Their intellect is similar to human.", "Zombies treated with Sacred Water decompose faster.\nThey become faster but weaker.", "Zombies became stronger but slower when they have\neaten an already sick human's flesh.", "Some Zombies are very brutal. They hit harder each\ntime they are struck.", "When a Zombie drinks a lot of human blood they get\ninto frenzy and become ferocious.",
		"They were in charge of military operations before, but\nit doesn't matter now since they are already dead.", "The bubonic plague combined with zombie virus sounds\nlike real fun. They are faster but weaker.", "As humans they had a lot of ambition. Zombie virus\nslowed them down but also gave them inhuman\nstrength.", "War is full of sociopaths and as zombies they aren't\nany better. They get stronger with each time they are\nwounded. ", "They crave for blood so much that even death can't\nstop them. They have inhuman power.", "Zombie Bats have a misterious influential power which\nincreases suicide ratings among scientists.", "Bats without guts are naturally quicker but easier to\nkill.", "Slower but stronger and it flies!\nThere is no real apocalypse without them!", "Very brutal when they get hit. They were common\nbrutes in the past, now they are completely enraged.", "Female bats turned into Zombies are as usual full\nof anger and whims.",
		"Zombies are like mad dogs, doesn't matter how\nspecialized they are.", "Some zombies lose their guts to be quicker killers\nbut they are weaker than the others.", "Zombies are able to absorb human diseases to be\nstronger, but they also slow them down.", "Insanity gives them more power each time\nthey are struck.", "Dining on brains regularly gave those zombies\nincredible power instead of intelligence.", "Veterans who became zombies can't show off anymore,\nbut they are still 'glamourous snobs'.", "Veterans who were vain in their lives start to rot\nintensively after turned into Zombies.\nThey are quicker but easier to kill.", "Zombie veterans who have a taste for their sick\ncomrades are mutating. They are stronger but slower.", "Insane veterans have a chance to become famous also\namong their own kin.", "Zombie veterans who kill a lot of people at once get\ninto frenzy state and get empowered.",
		"Zombie hunters during WWII had a special task to\ncapture zombies and use them as great undead\nweapons.", "Suiciders without guts are quicker, but easier to kill.", "Mutating Suiciders are more powerful and deadly.\nThey can help you understand what Hell is like...", "Insane and ready to show you the other world.\nThey will strike you before you even get close.", "This bloody zombie hopes he will grasp Heaven thanks\nto you.", "Last remains of consciousness make them ready to\ndefend their soulless corpse.", "They are faster, but weaker than a common zombie\ndue to faster decomposition.", "They were probably the best bodyguards. Steroids\nfrom the virus gave them ultimate endurance.", "Some Zombies are undoubtedly crazed. They start to\nrun at you as soon as they hear you.", "After turning into zombies they ate those who they\nprotected. Now they are very powerful monsters.",
		"Zombie heroes are different from others.\nThey can think, but can't control their hunger for flesh.", "Rotting zombie heroes are quicker, but weaker and\naware of their disease.", "Excessive consumption of human corpses caused their\nmutation to grow uncontrollably. They are extremely\npowerful now.", "The virus spoiled their bodies, but left awareness\nintact. They react very aggressively when attacked.", "Excessive consumption of human blood caused their\nhunger to be insatiable. They are extremely powerful\nnow."
	};

	private void Awake()
	{
		// Keeping the object across the scene load lets the card cover the new scene until the
		// player dismisses it.
		Object.DontDestroyOnLoad(base.gameObject);
		StartCoroutine("TextLoading");
	}

	private void Start()
	{
		Mission = MissionData.MissionToRun;
		// Mission numbers above 90 take their mission from MissionToRunRandom before the enemy id
		// is looked up.
		if (Mission > 90)
		{
			Mission = MissionData.MissionToRunRandom;
		}
		EnemyID = MissionData.GetZombieIDinLoader(Mission);
		if (MissionData.GameModeToRun != GameModeEnum.KillBoss)
		{
			Title.text = "NEW ZOMBIE";
		}
		else
		{
			Title.text = "BOSS FIGHT";
		}
		// EnemyID - 1 splits into a model index (divided by 5) and a colour variant (the
		// remainder). For example, id 8 gives model 1 tinted yellow. Variant 0 keeps the
		// material's own colour. Id 0 gives a remainder of -1 in C#, which matches no case, so no
		// renderer is touched.
		switch ((EnemyID - 1) % 5)
		{
		case 1:
			ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(0.15f, 1f, 0f);
			break;
		case 2:
			ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(1f, 1f, 0f);
			break;
		case 3:
			ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(1f, 0f, 1f);
			break;
		case 4:
			ZombiesRenderer[(EnemyID - 1) / 5].material.color = new Color(1f, 0f, 0f);
			break;
		}
		if (MissionData.GameModeToRun != GameModeEnum.KillBoss)
		{
			// Id 0 shows no zombie and no description; ids above 45 still show a model but keep
			// the existing description text.
			if (EnemyID != 0)
			{
				Zombies[(EnemyID - 1) / 5].SetActive(true);
			}
			if (EnemyID != 0 && EnemyID <= zombiedesc.Length)
			{
				ZombieDesc.text = zombiedesc[EnemyID - 1];
			}
		}
		else
		{
			// The boss model is chosen by the parity of MissionToRun itself, not of the Mission
			// value that may have been substituted above.
			Bosses[MissionData.MissionToRun % 2].SetActive(true);
			ZombieDesc2.text = "BOSS IS VULNERABLE WHEN IT TURNS RED";
		}
		// The pause stays on until the back action or CloseLoader clears it after loading.
		GameController.isPause = true;
		Button.SetActive(false);
		Loading.gameObject.SetActive(true);
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		StartCoroutine("Load");
	}

	private IEnumerator Load()
	{
		AsyncOperation asyncOp;
		// Tutorial runs always load the fixed tutorial scene instead of the mission scene.
		if (MenuController.IsTutorial)
		{
			asyncOp = Application.LoadLevelAsync("Level_01_Tunnel_bis");
		}
		else
		{
			asyncOp = Application.LoadLevelAsync(MissionData.GetMissionScene());
		}
		while (!asyncOp.isDone)
		{
			yield return null;
		}
		// The card stays up for two more seconds after the scene has loaded before Button appears.
		yield return new WaitForSeconds(2f);
		Loading.gameObject.SetActive(false);
		Button.SetActive(true);
		// BackButton runs this one-shot action and then clears Global.BackAction. The action
		// itself also clears it, unpauses the game and removes the card.
		Global.BackAction = delegate
		{
			Global.BackAction = null;
			GameController.isPause = false;
			if (base.gameObject != null)
			{
				Object.Destroy(base.gameObject);
			}
		};
	}

	private IEnumerator TextLoading()
	{
		// Each pass resets the text and adds a dot every half second, then restarts itself, so the
		// cycle repeats every 2 seconds.
		Loading.text = "Loading";
		yield return new WaitForSeconds(0.5f);
		Loading.text += ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text += ".";
		yield return new WaitForSeconds(0.5f);
		Loading.text += ".";
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("TextLoading");
	}

	public void CloseLoader()
	{
		// The back action is dropped even before loading ends, but unpausing and destroying happen
		// only once Button is showing, that is, after Load has finished.
		Global.BackAction = null;
		if (Button.activeSelf)
		{
			GameController.isPause = false;
			Object.Destroy(base.gameObject);
		}
	}
}
