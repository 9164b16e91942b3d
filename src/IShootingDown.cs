/// <summary>
/// A prop that shots can destroy (barrels, crates, thrown objects); GameController tracks these.
/// </summary>
public interface IShootingDown
{
	void Shot(float dmg);
}
