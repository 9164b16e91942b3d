/// <summary>
/// A menu pane shown and hidden by MenuController.SwitchPane; each call returns the seconds the
/// menu waits before going on.
/// </summary>
public interface IPane
{
	float Show();

	float Hide();
}
