/// <summary>
/// The mission cut-scenes; Intro and Outro return their length in seconds.
/// </summary>
public interface IIntroOutro
{
	float Intro();

	float Outro();

	void Skip();
}
