/// <summary>
/// One attack variant of an enemy (the element of EnemyController.atackAnim); nothing reads its
/// values, so it holds none.
/// </summary>
[System.Serializable]
public class AtackAnim
{
}
