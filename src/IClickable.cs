/// <summary>
/// A tap target for Clicker; returns the seconds during which further taps are ignored.
/// </summary>
public interface IClickable
{
	float Clicked();
}
