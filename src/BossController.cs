using System.Collections;
using UnityEngine;

/// <summary>
/// The boss of a KillBoss mission. Every ActionTime seconds it picks a move by the chances of
/// BossMissionAIData: a normal move (walk or zig-zag walk toward the player) or a special one
/// (throw, or one to three jumps toward the player); within AtackRange it strikes the player every
/// AtackDelay. It turns red for RedTime every NormalTime seconds and takes damage only while red.
/// HP and DMG come from BossMissionsData; TIMETOTARGET is the seconds it needs to walk to the
/// player. At HP 0 it counts in Global.BossKilled, and GameController ends the mission.
/// </summary>
public class BossController : MonoBehaviour
{
	public float HP;
	public float DMG;
	public float TIMETOTARGET = 30;
	public float AtackRange = 4;
	public float AtackDelay = 2;
	public float ActionTime = 3;
	public float NormalTime = 5;
	public float RedTime = 3;
	public float JumpDistance = 3;
	public Renderer renderer;
	public GameObject ThrowObject;
	public GameObject ThrowPosition;
	public EnemyAI AI = EnemyAI.Walk;
	public bool Red;
	Animator anim;
	GameController gameController;
	PlayerController Player;
	int Mission;
	float SPEED;
	float time;
	float zigzag;
	bool busy;

	void Awake()
	{
		Mission = MissionData.GetTableMission(MissionData.MissionToRun);
		HP = BossMissionsData.GetBossHP(Mission);
		DMG = BossMissionsData.GetBossDMG(Mission);
	}

	void Start()
	{
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		gameController = Player.gamecontroller;
		anim = GetComponent<Animator>();
		SPEED = Distance() / TIMETOTARGET;
		StartCoroutine(Colour());
	}

	IEnumerator Colour()
	{
		while (HP > 0)
		{
			Red = false;
			renderer.material.color = new Color(1f, 1f, 1f);
			yield return new WaitForSeconds(NormalTime);
			if (HP <= 0)
				break;
			Red = true;
			renderer.material.color = new Color(1f, 0.2f, 0.2f);
			yield return new WaitForSeconds(RedTime);
		}
	}

	float Distance()
	{
		Vector3 to = Player.transform.position;
		to.y = transform.position.y;
		return Vector3.Distance(to, transform.position);
	}

	void FaceToPlayer()
	{
		Vector3 direction = Player.transform.position - transform.position;
		direction.y = 0;
		if (direction != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(direction);
	}

	void Update()
	{
		if (HP <= 0 || GameController.isPause || busy)
			return;
		FaceToPlayer();
		time -= Time.deltaTime;
		if (Distance() <= AtackRange)
		{
			if (AI != EnemyAI.Atack)
			{
				AI = EnemyAI.Atack;
				time = AtackDelay;
			}
			if (time <= 0)
			{
				time = AtackDelay;
				anim.Play("Attack");
				Player.Hit(DMG);
			}
			return;
		}
		if (time <= 0 || AI == EnemyAI.Atack)
			NextMove();
		zigzag += Time.deltaTime;
		Vector3 step = transform.forward;
		if (AI == EnemyAI.WalkZ)
			step += transform.TransformDirection(Vector3.right) * Mathf.Sin(zigzag * 2);
		transform.position += step * SPEED * Time.deltaTime;
	}

	/// <summary>
	/// The chances are weights: normal against special move, then walk against zig-zag, or throw
	/// against one, two and three jumps.
	/// </summary>
	void NextMove()
	{
		time = ActionTime;
		float normal = BossMissionAIData.GetAINormalMoveChance(Mission);
		float special = BossMissionAIData.GetAISpecialMoveChance(Mission);
		if (Random.Range(0f, normal + special) < normal || special <= 0)
		{
			float walk = BossMissionAIData.GetAIWalkChance(Mission);
			float walkZ = BossMissionAIData.GetAIWalkZChance(Mission);
			AI = Random.Range(0f, walk + walkZ) < walk || walkZ <= 0 ? EnemyAI.Walk : EnemyAI.WalkZ;
			anim.Play("Run");
			return;
		}
		float throwing = BossMissionAIData.GetAIThrowChance(Mission);
		float jump1 = BossMissionAIData.GetAIJump1Chance(Mission);
		float jump2 = BossMissionAIData.GetAIJump2Chance(Mission);
		float jump3 = BossMissionAIData.GetAIJump3Chance(Mission);
		float roll = Random.Range(0f, throwing + jump1 + jump2 + jump3);
		if (roll < throwing)
			StartCoroutine(Throw());
		else if (roll < throwing + jump1)
			StartCoroutine(Jump(1));
		else if (roll < throwing + jump1 + jump2)
			StartCoroutine(Jump(2));
		else
			StartCoroutine(Jump(3));
	}

	IEnumerator Throw()
	{
		busy = true;
		AI = EnemyAI.Throw;
		anim.Play("Throw");
		yield return new WaitForSeconds(1f);
		if (HP > 0)
		{
			GameObject temp = (GameObject)Instantiate(ThrowObject, ThrowPosition.transform.position, transform.rotation);
			temp.GetComponent<ThrowObject>().DMG = DMG;
			gameController.AddShootingDownObjects(temp);
		}
		busy = false;
	}

	/// <summary>
	/// Each jump covers JumpDistance toward the player in one second, two units high at the top.
	/// </summary>
	IEnumerator Jump(int jumps)
	{
		busy = true;
		AI = EnemyAI.Jump;
		float y = transform.position.y;
		for (int i = 0; i < jumps && HP > 0 && Distance() > AtackRange; i++)
		{
			anim.Play("Jump");
			FaceToPlayer();
			float t = 0;
			while (t < 1f && HP > 0)
			{
				t += Time.deltaTime;
				Vector3 pos = transform.position + transform.forward * JumpDistance * Time.deltaTime;
				pos.y = y + Mathf.Sin(Mathf.Clamp(t, 0f, 1f) * Mathf.PI) * 2;
				transform.position = pos;
				yield return null;
			}
		}
		Vector3 ground = transform.position;
		ground.y = y;
		transform.position = ground;
		busy = false;
	}

	/// <summary>
	/// A shot hurts the boss only while it is red.
	/// </summary>
	public void Hit(float dmg)
	{
		if (!Red || HP <= 0)
			return;
		HP -= dmg;
		if (HP <= 0)
		{
			HP = 0;
			AI = EnemyAI.Dying;
			Global.BossKilled++;
			anim.Play("Dying");
		}
	}
}
