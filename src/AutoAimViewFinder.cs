using UnityEngine;

/// <summary>
/// The auto-aim crosshair that SwitchAutoAim shows instead of the normal one. While it is active,
/// Target is the nearest live enemy or boss that the player camera sees, and GunController aims
/// onto it; Target is null while it is hidden or nothing is in view.
/// </summary>
public class AutoAimViewFinder : MonoBehaviour
{
	public static Transform Target;
	public GameController gameController;
	float distance;

	void Update()
	{
		Target = null;
		GameObject[] enemys = gameController.wavemanager.EnemysOnMap;
		for (int i = 0; i < enemys.Length; i++)
		{
			if (enemys[i] != null)
			{
				EnemyController enemy = enemys[i].GetComponent<EnemyController>();
				if (enemy.HP > 0 && enemy.AI != EnemyAI.Dying)
					Consider(enemys[i].transform);
			}
		}
		if (gameController.BossToKill != null && gameController.BossToKill.HP > 0)
			Consider(gameController.BossToKill.transform);
	}

	void Consider(Transform t)
	{
		Camera cam = gameController.playercontroller.PlayerCamera;
		Vector3 p = cam.WorldToScreenPoint(t.position);
		if (p.z > 0 && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
		{
			float d = Vector3.Distance(cam.transform.position, t.position);
			if (Target == null || d < distance)
			{
				Target = t;
				distance = d;
			}
		}
	}

	void OnDisable()
	{
		Target = null;
	}
}
