/// <summary>
/// One attack variant of an enemy, as the single-attack fields of EnemyController hold it.
/// </summary>
[System.Serializable]
public class AtackAnim
{
	public string AttackAnim;

	public float AnimAttackScale = 1;

	public float AttackOffset;

	public float AttackTime;
}
