/*
 * Runs one enemy in a wave. Start picks its target: the Player-tagged object, or sometimes the
 * hired mercenary. It then snaps the enemy to the ground, loads its stats and fades it in through
 * a dissolve shader. Each Update keeps the body grounded, refreshes the HP bar, enters attack once
 * the stand-off point is inside AtackRange, and then runs the behaviour for the current AI state.
 * The damage entry points set AI to Dying once HP reaches zero and start a death coroutine, which
 * pays rewards, dissolves the body, lowers the wave manager's live count and destroys the object.
 * Coroutines and Invoke calls share AI, HP and the lock flags, so a state change made by one is
 * seen by the others on their next step.
 */
using UnityEngine;
using System;
using System.Collections;
using P31RestKit;

/// <summary>
/// States read by the switch in Update. Dying does nothing there, because the death coroutines own
/// the object from that point on.
/// </summary>
public enum EnemyAI: int
{
	Walk,
	WalkZ,
	Jump,
	Throw,
	Atack,
	Stop,
	Dying,
	Hited,
	Retreat
}

public class EnemyController : MonoBehaviour 
{
	/// <summary>
	/// Starts as the Player-tagged object. Start may swap it for the mercenary, and it goes back to
	/// the player when the mercenary's HP reaches zero.
	/// </summary>
	[HideInInspector]public GameObject target;
	[HideInInspector]public GameObject targettoview;
	[HideInInspector]public PlayerController Player;
	[HideInInspector]public WaveManagerv2 wavemanager;
	[HideInInspector]public GameController gameController;
	public int ID;
	public EnemysNormalType enemysNormalType;
	public Renderer renderer;
	public GameObject SmallBlood;
	public GameObject HeadShotParticle;
	public GameObject FatalParticle;
	public GameObject StunParticle;
	public GameObject particle;
	public GameObject Explosion;
	public GameObject HPBar;
	public GameObject HPBarBG;
	public Collider Ground;
	public Collider Railroad;
	public Target TargetEnum;
	public Animator anim;
	/// <summary>
	/// Distance to moveto, recomputed every Update. It is compared with AtackRange, and in WalkZ
	/// with 5.
	/// </summary>
	float distance;
	public EnemyAI AI;
	/// <summary>
	/// A stand-off point two units from the target on the enemy's side, refreshed after each walk
	/// step. With the enemy at (0,0,10) and the target at the origin, moveto is (0,0,2).
	/// </summary>
	Vector3 moveto;
	Vector3 moveoffset = Vector3.zero;
	public float AtackRange = 1.0f;
	/// <summary>
	/// Countdown in the Atack state. EnemysStatsInit sets it to ATACKDELAY, so even the first
	/// strike waits one full delay.
	/// </summary>
	float TimeToAttack = 1.0f;
	public string AttackAnim = "Kamikaze";
	public float  AnimAttackScale=1;
	public float  AttackOffset = 1.26f;
	public float  AttackTime= 3.833f;
	public AtackAnim[] atackAnim;
	public GameObject ThrowObject;
	public GameObject ThrowPosition;
	public AnimationCurve loop;
	float TimeToThrow = 5;
	/// <summary>
	/// Number of jumps left. The distance to cover is split evenly across them through
	/// DistanceToJump.
	/// </summary>
	public int JumpToTarget = 3;
	float TimeToJump = 5;
	/// <summary>
	/// Per-jump forward travel: (start distance − 3) / JumpToTarget. A start 15 units away with 3
	/// jumps gives 4 units per jump.
	/// </summary>
	float DistanceToJump;
	public string walkZAnim = "Run";
	bool GoRight;
	float WalkVDistance;
	/// <summary>
	/// In WalkZ, GoRight flips when local x passes plus or minus this value.
	/// </summary>
	float DistanceToChangeDirection = 4;
	public string walkAnim = "Run";
	public float AnimWalkScale=1.0f;
	public Shader dissolveShader;
	public Shader NormalShader ;
	public Texture2D dissolvePattern;
	public Color dissolveEmissionColor;
	public float dissolveSpeed=0.2f;
	/// <summary>
	/// Drives the shader's _DissolvePower for both the fade-in and the death dissolve.
	/// </summary>
	float sliceAmount = 0;
	bool dissolve = false;
	public float HitedTime = 1;
	/// <summary>
	/// The state saved by StartStun and restored when the Hited countdown ends.
	/// </summary>
	EnemyAI TempAIForHited;
	public float OffsetOnGround;
	public EnemyColorEnum EnemyColor;
	/// <summary>
	/// The tint chosen by InitColor. Blink returns to it after the red flash.
	/// </summary>
	Color MaterialColor;
	public float  MAXHP = 100;
	public float HP = 100;
	public float DMG = 1;
	public int ARMOR;
	public float TIMETOTARGET = 10;
	public float SPEED = 2;
	public float ATACKDELAY;
	public int EXP = 2;
	public int CashForKill = 16;
	public int CashForHeadShot = 1;
	public GameObject HPBAR;
	
	public AudioSource[] WalkAudio;
	public AudioSource[] AttackAudio;
	public AudioSource[] DyingAudio;
	
	public GameObject Shadow;
	
	public bool IntroScene;
	
	public bool bat;
	
	/// <summary>
	/// Plays one random walk clip. The integer Random.Range excludes its upper bound, so any index
	/// is valid, and an empty array plays nothing.
	/// </summary>
	public void  PlayWalkAudio()
	{
		if(WalkAudio.Length>0)
			{
			int i = UnityEngine.Random.Range(0, WalkAudio.Length);
			WalkAudio[i].Play();
			}
	}		
	public void  PlayDyingAudio()
	{
		if(DyingAudio.Length>0)
			{
			int i = UnityEngine.Random.Range(0, DyingAudio.Length);
			DyingAudio[i].Play();
			}
	}
	
	// Use this for initialization
	void  Start ()
	{
		// Resets the material to opaque white, so InitColor and Show start from full alpha.
		renderer.material.color = new Color(1, 1, 1, 1);
		Ground = GameObject.FindGameObjectWithTag("Ground").collider;

		
		// In the intro scene Railroad is not looked up. SetOnGround then falls back to Ground
		// whenever Railroad is null.
		if (!IntroScene)
		{

		if (Device.lowMemoryDevice)
		{
			iTween.FadeTo(HPBAR, iTween.Hash("alpha", 1.0f, "time", 1f));
		}
		
		Railroad = GameObject.FindGameObjectWithTag("Railroad").collider;
		}
		
		// Integer Random.Range(0, 2) yields 0 or 1, which gives an even chance of starting the
		// zigzag to the right.
		GoRight = UnityEngine.Random.Range(0, 2) == 1;
		
		target = GameObject.FindGameObjectWithTag("Player");
		Player = target.GetComponent<PlayerController>();

		if (Player != null && !IntroScene)
			gameController = Player.gamecontroller;
		
		// Range(0, 100) <= 10 covers 11 of 100 values, so about an 11% chance to go after a hired,
		// living mercenary. Jumping enemies never do.
		if(AI!=EnemyAI.Jump  && gameController!=null && gameController.MercenaryHired != null && gameController.MercenaryHired.HP>0)
		{
			if(UnityEngine.Random.Range(0, 100) <=10)
				TargetEnum = Target.MERCENARY;
			
		}

		// Measured to the player before any swap to the mercenary. The 3 units left over are not
		// covered by jumps.
		DistanceToJump = (Vector3.Distance(target.transform.position, this.transform.position) - 3)/(float)JumpToTarget;
		
		targettoview = GameObject.FindGameObjectWithTag("TargetToView");
			if(TargetEnum==Target.MERCENARY)
				target = gameController.MercenaryHired.gameObject;
		
		// Grounding first means moveto and distance below are measured from the enemy's final
		// spawn height.
		SetOnGround();

			anim = gameObject.GetComponent<Animator>();
			moveto = target.transform.position;
			distance = Vector3.Distance(moveto, gameObject.transform.position);
			WalkVDistance = distance/2;

		FacetoTarget();
		if (!IntroScene)
		{
			InitColor();
			EnemysStatsInit();
			// Constant speed chosen so the walk lasts TIMETOTARGET seconds: 20 units over 10 s
			// gives 2 units/s. This must follow EnemysStatsInit, which sets TIMETOTARGET.
			SPEED = distance / TIMETOTARGET;
			StartCoroutine (Show());
		}
	}
	
	/// <summary>
	/// Applies the colour's tint while keeping the current alpha, and stores it for Blink. Any
	/// value not listed leaves both unchanged.
	/// </summary>
	void InitColor()
	{
		switch (EnemyColor) {
		case EnemyColorEnum.Normal:
			renderer.material.color = new Color(1f, 1f, 1f, renderer.material.color.a);
			MaterialColor = new Color(1f, 1f, 1f);
			break;
		case EnemyColorEnum.Green:
			renderer.material.color = new Color(0.62f, 1f, 0.55f, renderer.material.color.a);
			MaterialColor = new Color(0.62f, 1f, 0.55f);
			break;
		case EnemyColorEnum.Yellow:
			renderer.material.color = new Color(1f, 1f, 0.35f, renderer.material.color.a);
			MaterialColor = new Color(1f, 1f, 0.35f);
			break;
		case EnemyColorEnum.Violet:
			renderer.material.color = new Color(1f, 0.5f, 0.92f, renderer.material.color.a);
			MaterialColor = new Color(1f, 0.5f, 0.92f);
			break;
		case EnemyColorEnum.Red:
			renderer.material.color = new Color(0.98f, 0.4f, 0.4f, renderer.material.color.a);
			MaterialColor = new Color(0.98f, 0.4f, 0.4f);
			break;
		}
	}
	
	// Update is called once per frame
	void  Update ()
	{
		// Jumping is skipped because JumpPos sets the height itself, and a ground snap would
		// flatten the arc.
		if (AI != EnemyAI.Jump)
			SetOnGround();
		
		if (!IntroScene)
		UpdataHPBar();

		
		if (target != null)
		{
			distance = Vector3.Distance(moveto, gameObject.transform.position);
			
			// Stop and the intro scene never switch to attack automatically. SwitchAItoAttack also
			// ignores Atack, Dying and Retreat.
			if(AI!=EnemyAI.Stop && !IntroScene)
			{
			if (AtackRange > distance)
			{
				SwitchAItoAttack();
			}
			}
			
			switch(AI)
			{
			case EnemyAI.Walk:

				// Faces the target and steps SPEED * deltaTime along its forward axis. Green and
				// Violet enemies use the RunRun clip.
				FacetoTarget();
				Vector3 temp = gameObject.transform.localPosition;
				if (!IntroScene)
				{
					if(	 EnemyColor	== EnemyColorEnum.Green || EnemyColor== EnemyColorEnum.Violet)
					anim.Play("RunRun");
					else
					anim.Play("Run");
				} else
					anim.Play("Run22");
				anim.speed = AnimWalkScale;
				temp += SPEED * Time.deltaTime * transform.TransformDirection(Vector3.forward);
				gameObject.transform.localPosition = temp;

				// Rebuilds the stand-off point from the new position, so it follows a moving
				// target.
				moveto = gameObject.transform.position  - target.transform.position;
				moveto.Normalize();
				moveto = target.transform.position + moveto * (2);
				break;
			// Zigzag approach: the enemy turns 5 degrees per frame toward plus or minus 40 degrees
			// of yaw, flips side at local x = ±DistanceToChangeDirection, and switches to Walk
			// within 5 units of moveto.
			case EnemyAI.WalkZ:
					temp = gameObject.transform.localPosition;
				
				if(DistanceToChangeDirection <= temp.x*-1) 
				GoRight = true;
				if(DistanceToChangeDirection <= temp.x)
				GoRight = false;
				
				
				if(distance < 5)
				{
					AI = EnemyAI.Walk;
				}				
				// eulerAngles.y lies in 0..360, so angles above 180 are made negative before
				// comparing with ±40. For example, 350 becomes −10.
				float tempr = transform.eulerAngles.y;
				if(GoRight)
				{
					if(tempr>180)
					tempr = tempr - 360;
					if(tempr <40)
					transform.eulerAngles =  new Vector3(0,transform.eulerAngles.y + 5,0);
					
					if(	 EnemyColor	== EnemyColorEnum.Green || EnemyColor== EnemyColorEnum.Violet)
					anim.Play("RunRun");
					else
					anim.Play("Run");
					temp += (SPEED) * Time.deltaTime * transform.TransformDirection(Vector3.forward);
				}
				else
				{
					if(tempr>180)
					tempr = tempr - 360;
					if(tempr > -40)
					transform.eulerAngles =  new Vector3(0,transform.eulerAngles.y - 5,0);
					if(	EnemyColor == EnemyColorEnum.Green || EnemyColor == EnemyColorEnum.Violet)
					anim.Play("RunRun");
					else
					anim.Play("Run");
					temp += (SPEED) * Time.deltaTime * transform.TransformDirection(Vector3.forward);
				}
				
				gameObject.transform.localPosition = temp;
				moveto = gameObject.transform.position - target.transform.position;
				moveto.Normalize();
				moveto =  target.transform.position + moveto * (2);
				break;
			// Only the animation changes here; the enemy does not move. Retreat() schedules
			// StopRetreat to set Walk after 5 s.
			case EnemyAI.Retreat:

				anim.speed = AnimWalkScale;
				anim.Play(walkAnim);
				break;
			// Tries a jump every 5 s. Jump ignores the call while the previous jump still holds
			// the lock.
			case EnemyAI.Jump:
				FacetoTarget();
				TimeToJump -= Time.deltaTime;
				if(TimeToJump < 0)
				{
					Jump();
					TimeToJump = 5;
				}
				break;
			case EnemyAI.Atack:
				// If the mercenary target has died, the enemy retargets the player and walks back
				// into range before attacking again.
				if(TargetEnum == Target.MERCENARY && gameController .MercenaryHired && gameController.MercenaryHired.HP <=0)
				{
					TargetEnum = Target.PLAYER;
					target = gameController.playercontroller.gameObject;
					AI = EnemyAI.Walk;
				}
				FacetoTarget();
				anim.speed = 1;
				
				// When the countdown ends, a random attack clip plays and AtackPoint is called.
				// The timer then restarts from ATACKDELAY.
				TimeToAttack -= Time.deltaTime;
				if(TimeToAttack < 0)
				{
					if(AttackAudio.Length>0)
					{
						int i = UnityEngine.Random.Range(0, AttackAudio.Length);
						AttackAudio[i].Play();
					}
					AtackPoint(target.transform.position);
					TimeToAttack = ATACKDELAY;
				}
				break;
			case EnemyAI.Throw:
				FacetoTarget();
				anim.speed = 1;
				
				TimeToThrow -= Time.deltaTime;
				
				if(TimeToThrow < 0)
				{
					Throw ();
					TimeToThrow = 5;
				}
				
				break;
			case EnemyAI.Stop:
				FacetoTarget();
				break;
			case EnemyAI.Dying:
				break;
			// Stun countdown. When it ends, the saved state is restored and HitedTime goes back to
			// 1 for the next stun.
			case EnemyAI.Hited:
				FacetoTarget();
				if(HitedTime > 0)
				HitedTime -= Time.deltaTime;
				else
				{	
					HitedTime = 1;
					if(AI != EnemyAI.Dying)
					AI = TempAIForHited;
				}
				break;
			}
		}
		

		// Death dissolve: power = 0.65 + sin(0.9) * sliceAmount, with sin(0.9) ≈ 0.783. It stops
		// below 0.2, which needs sliceAmount < about −0.575, roughly 2.9 s at dissolveSpeed 0.2.
		if(dissolve)
		{
			sliceAmount-=Time.deltaTime*dissolveSpeed;
			renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f)* sliceAmount);
			if(renderer.material.GetFloat("_DissolvePower") < 0.2f)
			dissolve = false;
			
		}
	}
	
	/// <summary>
	/// ThrowIsLocked lets only one ThrowAnim run at a time. Update calls this every 5 s.
	/// </summary>
	void Throw()
	{
		if(ThrowIsLocked == false)
		{
			ThrowIsLocked = true;
			StartCoroutine(ThrowAnim());
		}
	}
	bool ThrowIsLocked = false;
	/// <summary>
	/// Waits 1.15 s into the clip before spawning the projectile, and skips the spawn if the enemy
	/// died meanwhile. The lock is held 3 s more before another throw is possible.
	/// </summary>
	IEnumerator ThrowAnim()
	{
		anim.Play("Throw");
		yield return new WaitForSeconds(1.15f);
		if(AI != EnemyAI.Dying)
		{
		GameObject temp = (GameObject)Instantiate(ThrowObject, ThrowPosition.transform.position, Quaternion.identity);
		temp.GetComponent<ThrowObject>().DMG = DMG;
		gameController.AddShootingDownObjects(temp);
		}
		yield return new WaitForSeconds(3);
		ThrowIsLocked = false;
	}	
	bool JumpIsLocked = false;
	/// <summary>
	/// Spends one jump and starts the animation and movement coroutines together. Their timings are
	/// matched to each other.
	/// </summary>
	void Jump()
	{
		if(JumpIsLocked == false && JumpToTarget>0)
		{
			JumpToTarget --;
			JumpIsLocked = true;
			StartCoroutine(JumpAnim());
			StartCoroutine(JumpPos());
		}
	}
	/// <summary>
	/// Slows the clip to 0.2 speed for the airborne stretch and releases the lock after 5 s in
	/// total. After the final jump the enemy switches to attack.
	/// </summary>
	IEnumerator JumpAnim()
	{
		anim.Play("Jump");
		yield return new WaitForSeconds(1.45f);
		anim.speed = 0.2f;
		yield return new WaitForSeconds(2.15f);
		anim.speed = 1;
		yield return new WaitForSeconds(1.4f);
		JumpIsLocked = false;
		
		if(JumpToTarget==0)
		SwitchAItoAttack();
	}
	/// <summary>
	/// After 1.1 s the enemy moves forward for 2.5 s at DistanceToJump / 2.5 per second, covering
	/// DistanceToJump. Its height is the start y plus twice the loop curve at time / 2.5.
	/// </summary>
	IEnumerator JumpPos()
	{
		float oryginalY = transform.position.y;
		
		yield return new WaitForSeconds(1.1f);
		float time = 0;
		
		Shadow.SetActive(false);
		
		while(time < 2.5f)
		{
		time +=Time.deltaTime;
		transform.position += (DistanceToJump/2.5f)*Time.deltaTime  * transform.TransformDirection(Vector3.forward);
		transform.position = new Vector3(transform.position.x,oryginalY + ((loop.Evaluate(time/2.5f)*2)), transform.position.z);
		yield return null;
		}
		
		Shadow.SetActive(true);
	}
	/// <summary>
	/// Cancelling the pending hide keeps the bar visible under repeated hits. It fades out 2 s
	/// after the last call.
	/// </summary>
	public void ShowHp()
	{
		CancelInvoke("HideHp");
		iTween.FadeTo(HPBAR, iTween.Hash("alpha", 1.0f, "time", 0.1f));
		Invoke("HideHp",2f);
	}
	void HideHp()
	{
		iTween.FadeTo(HPBAR, iTween.Hash("alpha", 0.0f, "time", 0.3f));
	}
	/// <summary>
	/// Clamps HP at zero and hides the background. With MAXHP 100 and HP 50, the fill's x scale is
	/// 0.005 and it shifts to x = −0.37. HPBAR is then given the player's rotation.
	/// </summary>
	void UpdataHPBar()
	{
		if (HP <=0)
		{
			HP = 0;
			HPBarBG.SetActive(false);
		}
		
		if(HPBar!=null)
		{
		HPBar.transform.localScale = new Vector3(HP/MAXHP	*0.01f	,0.01f, 0.01f);
		HPBar.transform.localPosition = new Vector3(-0.74f * (MAXHP-HP) /MAXHP ,HPBar.transform.localPosition.y,0);
		Vector3 relativePos = targettoview.transform.position - HPBAR.transform.position;
		
			if (relativePos != Vector3.zero)
			{
	            Quaternion rotation = Player.transform.rotation;
	            HPBAR.transform.rotation = rotation;
			}
		}
	}
	/// <summary>
	/// Turns on yaw only, because the y difference is zeroed. For bat, a 15 degree pitch is added
	/// to the rotation this call leaves.
	/// </summary>
	void FacetoTarget()
	{
		Vector3 relativePos = target.transform.position - transform.position;
		
		if (relativePos != Vector3.zero)
		{
			Vector3 temp = target.transform.position - transform.position;
			temp.y = 0;

			Quaternion rotation = Quaternion.LookRotation(temp);
            transform.rotation = rotation;
		}
	
		if (bat)
		{
			transform.eulerAngles = new Vector3(transform.eulerAngles.x+15	,transform.eulerAngles.y,transform.eulerAngles.z);
		}
	}
	/// <summary>
	/// Sets Walk and turns toward the point at the enemy's own height, so there is no pitch.
	/// </summary>
	void MoveForward(Vector3 target)
	{
		AI = EnemyAI.Walk;
		target.y = gameObject.transform.position.y;
		Vector3 relativePos = target - transform.position;
		
		if (relativePos != Vector3.zero)
		{
			Quaternion rotation = Quaternion.LookRotation(target - transform.position);
            transform.rotation = rotation;
		}
	}
	
	/// <summary>
	/// Casts forward from 0.4 units ahead. If something lies within offset, the enemy is pulled
	/// back by offset − hit distance: an offset of 1 and a hit at 0.3 move it back 0.7.
	/// </summary>
	void CorrectingPosition(float offset)
	{
		Vector3 pos = gameObject.transform.position;
		pos.z += 0.4f;
		Ray ray = new Ray(pos, Vector3.forward);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit, offset))
		{
			pos.z -= offset - hit.distance;
			gameObject.transform.position = pos;
			pos = gameObject.transform.position;
			ray = new Ray(pos,Vector3.right);
		}
	}
	
	/// <summary>
	/// Scratch values reused by SetOnGround on every call.
	/// </summary>
	Vector3 position;
	Vector3 RailroadPos;
	Vector3 GroundPos;
	Ray ray;
	RaycastHit hit;
	Vector3 temp;
	/// <summary>
	/// Casts down from 2 units above, 5 units long, so it finds surfaces from 2 above to 3 below.
	/// Railroad wins unless Ground is higher. The enemy is placed at the hit plus OffsetOnGround +
	/// 0.1, and with no hit it stays where it is.
	/// </summary>
	void SetOnGround()
	{
			position = gameObject.transform.position; 
			position.y += 2;
		   ray = new Ray(position, Vector3.down);
		
		
		if(Railroad !=null && Railroad.collider.Raycast(ray, out hit, 5))
				{
					 temp = hit.point;
					RailroadPos = temp;
					temp.y += OffsetOnGround + 0.1f;
					this.transform.position = temp;

					if (Ground.collider.Raycast(ray, out hit, 5))
					{
						 temp = hit.point;
						if(RailroadPos.y < temp.y)
						{
							temp.y += OffsetOnGround + 0.1f;
							this.transform.position = temp;
						}
					}
					
				}
		else
		{
			if(Ground!=null)
			{
				if (Ground.collider.Raycast(ray, out hit, 5))
				{
					temp = hit.point;
					temp.y += OffsetOnGround + 0.1f;
					this.transform.position = temp;
				}
			}
		}
	}
	
	/// <summary>
	/// A Kamikaze enemy deals its damage at once, while AI is still Atack, and then dies through
	/// Explode. Other enemies play Attack and apply damage AttackOffset seconds later to match the
	/// swing.
	/// </summary>
	void AtackPoint(Vector3 target)
	{
		if (AttackAnim == "Kamikaze")
		{
			AttackDmg();
			gameObject.GetComponent<KamikazeController>().Explosion();
			
			AI = EnemyAI.Dying;
			
			StartCoroutine(Explode());
			
		} else {
			target.y=gameObject.transform.position.y;
			Invoke("AttackDmg",AttackOffset);
			anim.speed=1;
			anim.Play("Attack");
		}
		
	}
	
	/// <summary>
	/// Damage lands only if the enemy is still attacking, so a stun, retreat or death during the
	/// delay cancels the hit.
	/// </summary>
	void AttackDmg()
	{
		if(AI == EnemyAI.Atack)
		{
			if(TargetEnum==Target.MERCENARY)
			{
				if(gameController.MercenaryHired && gameController.MercenaryHired.HP <=0)
				{
					TargetEnum = Target.PLAYER;
					target = GameObject.FindGameObjectWithTag("Player");
					moveto = target.transform.position;
					AI = EnemyAI.Walk;
				}
				gameController.MercenaryHired.Hit(DMG);
			}
			else
				Player.Hit (DMG);
		}
	}
	
	void Idle(Vector3 target)
	{
		target.y = gameObject.transform.position.y;
		Vector3 relativePos = target - transform.position;
		
		if (relativePos != Vector3.zero)
		{
			Quaternion rotation = Quaternion.LookRotation(target - transform.position);
            transform.rotation = rotation;
		}
		anim.Play("Idle");
	}
	
	/// <summary>
	/// Invoke cannot pass arguments, so the delayed HeadShot reads these. A second scheduled
	/// headshot overwrites them for both calls.
	/// </summary>
	Vector3 _pos;
	float _dmg;
	/// <summary>
	/// Armor removes a percentage unless the player has armor-piercing bullets: 40 damage with
	/// ARMOR 25 becomes 30. Blood effects depend on whether the enemy is within 8 units of the
	/// player.
	/// </summary>
	public void Hit(Vector3 pos, float dmg)
	{

		if(AI!= EnemyAI.Dying && HP > 0)
		{
			
		StartCoroutine("Blink");
		if(gameController.playercontroller.ARMOR_PIERCING_BULLET == false)
		dmg -=(dmg*ARMOR)/100;
			
		HP -= dmg;
	if(Vector3.Distance(transform.position, gameController.playercontroller.transform.position)<8)			
		Instantiate(SmallBlood, pos, transform.rotation);
	else
		Instantiate(particle, pos, transform.rotation);

		
		if(HP <=0) 
		{
			AI = EnemyAI.Dying;
			StartCoroutine ("Dead");
		}
		
		}
	}
	
	public GameObject BodyShotPlaceHolder;
	/// <summary>
	/// Same damage rule as the positional Hit, but the effects spawn at BodyShotPlaceHolder, and
	/// none spawn if it is unset. Explode uses this overload for splash damage.
	/// </summary>
	public void Hit(float dmg)
	{
		if(AI!= EnemyAI.Dying && HP > 0)
		{
			
		StartCoroutine("Blink");
		if(gameController.playercontroller.ARMOR_PIERCING_BULLET == false)
			dmg -=(dmg*ARMOR)/100;
			
		HP -= dmg;
		if(BodyShotPlaceHolder != null)
		{
			if(Vector3.Distance(transform.position, gameController.playercontroller.transform.position)<8){		
				Instantiate(SmallBlood, BodyShotPlaceHolder.transform.position, transform.rotation);
			}
			else
			Instantiate(particle, BodyShotPlaceHolder.transform.position, transform.rotation);
		}
		
		if(HP <=0 && AI != EnemyAI.Dying) 
		{
			AI = EnemyAI.Dying;
			StartCoroutine ("Dead");
		}
		
		}
	}
	public GameObject HeadShotPlaceHolder;
	/// <summary>
	/// Delays the headshot by time seconds through the parameterless overload.
	/// </summary>
	public void HeadShot(Vector3 pos, float dmg, float time)
	{
		_pos = pos;
		_dmg = dmg;
		Invoke("HeadShot",time);
	}
	void HeadShot()
	{
		HeadShot(_pos, _dmg);
	}
	/// <summary>
	/// Headshots ignore ARMOR and end in HeadShotDead instead of Dead. Blink runs even when the
	/// enemy is already dying.
	/// </summary>
	public void HeadShot(Vector3 pos, float dmg)
	{
		StartCoroutine("Blink");

		if(AI != EnemyAI.Dying)
		{
			HP -= dmg;
			
			if(Vector3.Distance(transform.position, gameController.playercontroller.transform.position)<8)			
		 Instantiate(SmallBlood, pos, transform.rotation);
		else
	 Instantiate(particle, pos, gameObject.transform.rotation);
			
		 Instantiate(HeadShotParticle, pos, gameObject.transform.rotation);
		if(HP<=0)
		{
			AI = EnemyAI.Dying;
			StartCoroutine ("HeadShotDead");
		}
		}
	}
	
	/// <summary>
	/// Like the positional headshot, but the particle spawns at HeadShotPlaceHolder and no blood is
	/// spawned.
	/// </summary>
	public void HeadShot(float dmg)
	{
		StartCoroutine("Blink");
		
		if(AI != EnemyAI.Dying)
		{
			HP -= dmg;
			if(HeadShotPlaceHolder!=null)
				Instantiate(HeadShotParticle, HeadShotPlaceHolder.transform.position, gameObject.transform.rotation);
			if(HP<=0)
			{
				AI = EnemyAI.Dying;
				StartCoroutine ("HeadShotDead");
			}
		}
	}
	
	/// <summary>
	/// A random 0–0.4 s delay makes a group killed together die staggered.
	/// </summary>
	public void InstaKill()
	{
		Invoke ("InstaKill2",UnityEngine.Random.Range(0, 0.4f));
		
	}
	void InstaKill2()
	{
		// An enemy already dying is not killed, and paid for, again.
		if(AI == EnemyAI.Dying)
			return;
		HP = 0;
		AI = EnemyAI.Dying;
		StartCoroutine ("Dead");
	}
	
	/// <summary>
	/// HP is zeroed first, so the following check always passes while the enemy is alive.
	/// </summary>
	public void Fatal(Vector3 pos)
	{
		StartCoroutine("Blink");
				
		if(AI != EnemyAI.Dying)
		{
			HP = 0;
			Instantiate(FatalParticle, pos, transform.rotation);
			if(HP <= 0)
			{
				AI = EnemyAI.Dying;
				StartCoroutine ("Dead");
			}
		}
	}
	
	public void Kill()
	{
		if(AI == EnemyAI.Dying)
			return;
		HP = 0;
		AI = EnemyAI.Dying;
		StartCoroutine ("Dead");
	}
	
	/// <summary>
	/// After 5 s the enemy resumes with Walk, not with the state it had before.
	/// </summary>
	public void Retreat()
	{
		AI = EnemyAI.Retreat;
		Invoke("StopRetreat",5);
	}
	
	void StopRetreat()
	{
		AI=EnemyAI.Walk;
	}
	
	/// <summary>
	/// Flashes white with _Amount 3 for three frames, then fades red over four frames, then
	/// restores MaterialColor and _Amount 1.
	/// </summary>
	IEnumerator Blink()
	{

			renderer.material.color = new Color(1, 1, 1);
			renderer.material.SetFloat("_Amount", 3f);
			yield return null;
			yield return null;
			yield return null;
			renderer.material.color = new Color(1, 0, 0);
			yield return null;
			renderer.material.color = new Color(0.75f, 0, 0);
			yield return null;
			renderer.material.color = new Color(0.5f, 0, 0);
			yield return null;
			renderer.material.color = new Color(0.25f, 0, 0);
			yield return null;
			renderer.material.color = MaterialColor;
			renderer.material.SetFloat("_Amount", 1f);
			
	}
	
	/// <summary>
	/// Pays the same rewards as Dead but destroys the object at once, with no animation. The Dying
	/// check prevents a second payout.
	/// </summary>
	public void CleanKill()
	{
		if(AI == EnemyAI.Dying)
			return;
		PlayDyingAudio();
		
		gameController.EnemyKilled++;
		
		gameController.Exp += EXP;
		Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), CashForKill);
		
		if(wavemanager !=null)
		wavemanager.EnemyOnMap -=1;
			
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Waits one frame, then pays kill count, Exp and coins. Kamikaze enemies explode; others play
	/// CriticalDying, start the dissolve after 1 s, and are removed 2 s later.
	/// </summary>
	IEnumerator Dead()
	{
		yield return null;
		
		
		gameController.EnemyKilled++;

			gameController.Exp += EXP;
		Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), CashForKill);
		
		if(AttackAnim == "Kamikaze")
		{
			gameObject.GetComponent<KamikazeController>().Explosion();
			AI = EnemyAI.Dying;
			
			StartCoroutine(Explode());
		}else
		{
			
		PlayDyingAudio();
		
		anim.speed = 1;
		anim.Play("CriticalDying");
		
		// Any OffsetOnGround above 0.2 is raised to 1.6 for the rest of the death, because Update
		// still grounds the body.
		if (OffsetOnGround > 0.2f)
		OffsetOnGround = 1.6f;
		
		if (dissolveShader != null)
		{
		renderer.material.shader = dissolveShader;
		renderer.material.SetColor ("_DissolveEmissionColor", dissolveEmissionColor);
		renderer.material.SetFloat("_DissolveEmissionThickness",-0.05f);
		renderer.material.SetTexture("_DissolveTex", dissolvePattern);
		renderer.material.SetTextureOffset("_DissolveTex", new Vector2(UnityEngine.Random.Range(1f,10f),UnityEngine.Random.Range(1f,10f)));

		sliceAmount-=Time.deltaTime*dissolveSpeed;
		renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f)* sliceAmount);
		}
		
		yield return new WaitForSeconds(1.0f);
		dissolve = true;
		yield return new WaitForSeconds(2.0f);

		if(wavemanager !=null)
		wavemanager.EnemyOnMap -=1;
			
		Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Same sequence as Dead without the first-frame wait or the Kamikaze branch. Experience goes
	/// to Global.Exp here.
	/// </summary>
	IEnumerator HeadShotDead()
	{

		gameController.EnemyKilled++;
		
			Global.Exp += EXP;
		Unibiller.CreditBalance(CurrencyEnum.NormalCoins.ToString(), CashForKill);
		anim.speed=1;
		anim.Play("HeadShotDead");
		PlayDyingAudio();
		
		if (OffsetOnGround > 0.2f)
		OffsetOnGround = 1.6f;
		
		if (dissolveShader != null)
		{
		renderer.material.shader = dissolveShader;

		renderer.material.SetColor ("_DissolveEmissionColor", dissolveEmissionColor);
		renderer.material.SetFloat("_DissolveEmissionThickness",-0.05f);
		renderer.material.SetTexture("_DissolveTex", dissolvePattern);
		renderer.material.SetTextureOffset("_DissolveTex", new Vector2(UnityEngine.Random.Range(1f,10f),UnityEngine.Random.Range(1f,10f)));
		
		sliceAmount-=Time.deltaTime*dissolveSpeed;
		renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f)* sliceAmount);
		}
		
		yield return new WaitForSeconds(1.0f);
		dissolve = true;
		yield return new WaitForSeconds(2.0f);

		if(wavemanager !=null)
		wavemanager.EnemyOnMap -=1;
			
		Destroy(gameObject);
	}
	
	/// <summary>
	/// Deals DMG to every listed enemy within 5 units through Hit(float), which skips any already
	/// dying, this one included. The object is destroyed 4 s later.
	/// </summary>
	IEnumerator Explode()
	{
		PlayDyingAudio();

		for (int i= 0; i < gameController.wavemanager.EnemysOnMap.Length;i++)
		{
			
			if (gameController.wavemanager.EnemysOnMap[i] != null)
			{
				if(5 > Vector3.Distance(gameController.wavemanager.EnemysOnMap[i].transform.position, transform.position))
				{
					gameController.wavemanager.EnemysOnMap[i].GetComponent<EnemyController>().Hit(DMG);
				}
			}
		}
			
		yield return new WaitForSeconds(4.0f);
		if(wavemanager !=null)
			wavemanager.EnemyOnMap -=1;

		Destroy(gameObject);
	}
	
	/// <summary>
	/// Sets up the dissolve material and starts the Update-driven dissolve immediately.
	/// </summary>
	public void StarDeessolveAnim()
	{
		if (dissolveShader != null)
		{
		renderer.material.shader = dissolveShader;
		renderer.material.SetColor ("_DissolveEmissionColor", dissolveEmissionColor);
		renderer.material.SetFloat("_DissolveEmissionThickness",-0.05f);
		renderer.material.SetTexture("_DissolveTex", dissolvePattern);
		renderer.material.SetTextureOffset("_DissolveTex", new Vector2(UnityEngine.Random.Range(1f,10f),UnityEngine.Random.Range(1f,10f)));

		sliceAmount-=Time.deltaTime*dissolveSpeed;
		renderer.material.SetFloat("_DissolvePower", 0.65f + Mathf.Sin(0.9f)* sliceAmount);
		dissolve = true;
		}
	}
	
	/// <summary>
	/// Entering attack first plays one of two idle clips, so the enemy stands idle until the first
	/// strike.
	/// </summary>
	void SwitchAItoAttack()
	{
		if (AI != EnemyAI.Atack && AI != EnemyAI.Dying && AI!=EnemyAI.Retreat)
		{
			RandIdle();
		AI = EnemyAI.Atack;
		}
	}
	
	void RandIdle()
	{
		int i = UnityEngine.Random.Range(0, 2);
		if(i==0)
		{
			anim.Play("Idle");
		}else
		if(i==1)
		{
			anim.Play("Calm_idle");
		}
	}
	
	/// <summary>
	/// Despite the name, this sets WalkZ, and it leaves Dying and Retreat alone.
	/// </summary>
	void SwitchAItoWalk()
	{
		if(AI != EnemyAI.Dying && AI!=EnemyAI.Retreat)
		AI = EnemyAI.WalkZ;
	}
	
	void SwitchAItoStop()
	{
		if(AI != EnemyAI.Dying)
		AI = EnemyAI.Stop;
	}
	
	void SwitchAItoDying()
	{
		AI= EnemyAI.Dying;
	}
	
	/// <summary>
	/// A repeated stun adds one second to the remaining HitedTime instead of saving the state
	/// again, which would overwrite it with Hited.
	/// </summary>
	public void StartStun()
	{
		if(AI != EnemyAI.Dying)
		{
			Instantiate(StunParticle);
		if(AI != EnemyAI.Hited)
		{
		anim.Play("Stun");
		TempAIForHited = AI;
		AI = EnemyAI.Hited;
		}else
		{
		HitedTime++;
		}
		}
	}
	
	/// <summary>
	/// Base values come from EnemysData by type and colour, plus a mission bonus. Boss mode uses
	/// BossMissionsData, and missions above 90 get the bonus of mission 90. Needs gameController,
	/// which Start sets only outside the intro.
	/// </summary>
	public void EnemysStatsInit()
	{
		MAXHP = EnemysData.GetEnemyHP(enemysNormalType	,EnemyColor);
		if(MissionData.GameModeToRun == GameModeEnum.KillBoss)
			MAXHP += BossMissionsData.GetMissionHPBonus(gameController.Mission);
		else
		{
			if (MissionData.missionToRun > 90)
				MAXHP += MissionData.GetMissionHPBonus (90);
			else
				MAXHP += MissionData.GetMissionHPBonus (gameController.Mission);
		}
		HP =MAXHP;
		
		
		ATACKDELAY = EnemysData.GetEnemyATACKDEALAY(enemysNormalType	,EnemyColor);
		TimeToAttack=ATACKDELAY;
		
		TIMETOTARGET = EnemysData.GetEnemySPD(enemysNormalType	,EnemyColor);
		if(MissionData.GameModeToRun == GameModeEnum.KillBoss)
			TIMETOTARGET += BossMissionsData.GetMissionSPDBonus(gameController.Mission);
		else
		{
			if (MissionData.missionToRun > 90)
				TIMETOTARGET += MissionData.GetMissionSPDBonus (90);
			else
				TIMETOTARGET += MissionData.GetMissionSPDBonus (gameController.Mission);
		}
		// The zigzag path is longer, so the enemy gets 1.5 times the time to arrive.
		if(AI == EnemyAI.WalkZ)
			TIMETOTARGET *=1.5f;
		
		CashForKill =EnemysData.GetEnemySilverForKill(enemysNormalType	,EnemyColor);
		if(gameController.playercontroller.DOUBLE_CASH)
		CashForKill *=2;
		// For example, 16 coins doubled to 32, with a 25 EXTRA_CASH skill, gives 32 + 8 = 40.
		if(gameController.MercenaryHired != null)
		if(gameController.MercenaryHired.mercenaryEnumSkill == MercenaryEnumSkill.EXTRA_CASH)
		CashForKill += (int)((CashForKill *gameController.MercenaryHired.SkillPower)/100f);
		
		EXP =EnemysData.GetEnemyEXP(enemysNormalType	,EnemyColor);
		if(gameController.playercontroller.DOUBLE_EXPERIENCE)
		EXP *=2;
		
		DMG = EnemysData.GetEnemyDMG(enemysNormalType	,EnemyColor);
		if(MissionData.GameModeToRun == GameModeEnum.KillBoss)
			DMG += BossMissionsData.GetMissionDMGBonus(gameController.Mission);
		else
		{
			if (MissionData.missionToRun > 90)
				DMG += MissionData.GetMissionDMGBonus (90);
			else
				DMG += MissionData.GetMissionDMGBonus (gameController.Mission);
		}
				
		ARMOR =EnemysData.GetEnemyARMOR(enemysNormalType	,EnemyColor);
	}
	
	/// <summary>
	/// Fade-in: the enemy starts at power 0.2, then sliceAmount rises by deltaTime and power =
	/// sin(0.9) * sliceAmount. The loop ends near sliceAmount 1.28, about 1.1 s, and then
	/// NormalShader is restored. It only runs when both shaders are set.
	/// </summary>
	IEnumerator Show()
	{
		if (dissolveShader != null && NormalShader != null)
		{
			
		if(Shadow != null)
		Shadow.SetActive(false);
		
			if (!IntroScene)
			{
				renderer.material.shader = dissolveShader;
				InitColor();
				renderer.material.SetColor ("_DissolveEmissionColor", dissolveEmissionColor);
				renderer.material.SetFloat("_DissolveEmissionThickness",0.65f);
				renderer.material.SetTexture("_DissolveTex", dissolvePattern);
				renderer.material.SetTextureOffset("_DissolveTex", new Vector2(UnityEngine.Random.Range(1f,10f),UnityEngine.Random.Range(1f,10f)));

				sliceAmount = 0.2f;
				renderer.material.SetFloat("_DissolvePower", sliceAmount);
				while(renderer.material.GetFloat("_DissolvePower") < 1)
				{
					yield return null;

					if (dissolveShader != null)
					{
						sliceAmount += Time.deltaTime*1;
						renderer.material.SetFloat("_DissolvePower",  Mathf.Sin(0.9f)* sliceAmount);
					}
				}
			}
		if(Shadow != null)
		Shadow.SetActive(true);
		renderer.material.shader = NormalShader;
		sliceAmount = 0;
		}
		if (!IntroScene)
		InitColor();
		yield return null;
	}
}
