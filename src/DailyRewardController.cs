using UnityEngine;

/// <summary>
/// Daily login bonus: one a day, Day1..Day5 on days in a row (then Day1 again), claimed by the next
/// mission, which GameController applies. PlayerPrefs "DailyReward" holds the day of the last claim
/// as the date string the rest of the code compares, "DailyRewardNo" its number. The pane shows
/// today's bonus; a tap closes it.
/// </summary>
public class DailyRewardController : MonoBehaviour, IPane, IClickable
{
	public MenuController menuController;
	public GameObject Book;
	public GameObject Fade;
	// One highlight a day, Day1..Day5.
	public GameObject[] Days;
	public TextMesh Bonus;
	public AudioSource ShowHideSound;

	// The texts GameController shows for Day1..Day5.
	private static string[] bonuses = { "Silver x2", "XP x2", "Silver x3", "XP x3", "Silver+XP x4" };

	public static bool CanGetDailyReward()
	{
		return PlayerPrefs.GetString("DailyReward", string.Empty) != System.DateTime.Now.Date.ToString();
	}

	/// <summary>
	/// 0..4: the streak goes on when the last claim was yesterday, stays when it was today, and
	/// starts again at 0 otherwise.
	/// </summary>
	public static int GetRewardNo()
	{
		string last = PlayerPrefs.GetString("DailyReward", string.Empty);
		int no = PlayerPrefs.GetInt("DailyRewardNo", 0);
		if(last == System.DateTime.Now.Date.ToString())
			return no;
		if(last == System.DateTime.Now.Date.AddDays(-1).ToString())
			return (no + 1) % 5;
		return 0;
	}

	public static void GetReward()
	{
		PlayerPrefs.SetInt("DailyRewardNo", GetRewardNo());
		PlayerPrefs.SetString("DailyReward", System.DateTime.Now.Date.ToString());
		PlayerPrefs.Save();
	}

	public float Clicked()
	{
		menuController.HideCurrent();
		return 0;
	}

	public float Show()
	{
		collider.enabled = true;
		int no = GetRewardNo();
		for(int i = 0; i < Days.Length; i++)
			Days[i].SetActive(i == no);
		Bonus.text = bonuses[no];
		Fade.SetActive(true);
		iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,0,0),"time",1.0f));
		ShowHideSound.Play();
		return 1;
	}

	public float Hide()
	{
		collider.enabled = false;
		Fade.SetActive(false);
		iTween.MoveTo(Book, iTween.Hash("position",new Vector3(0,-845,0),"time",1.0f));
		ShowHideSound.Play();
		return 1;
	}
}
