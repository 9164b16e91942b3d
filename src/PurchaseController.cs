/*
 * Shows one of three purchase offers by activating its object and marking a "PurchaseN" flag in
 * PlayerPrefs. Start picks the offer from the mission number modulo 3, so mission 7 gives index 1
 * and shows Purchase2.
 */
using UnityEngine;

public class PurchaseController : MonoBehaviour {

    public GameObject Purchase1;
    public GameObject Purchase2;
    public GameObject Purchase3;

    void Start()
    {
        TurnOn(MissionData.MissionToRun % 3);
    }

    /// <summary>
    /// Starting from a random index, tries each of the three offers in turn and shows the first
    /// whose flag is not 1. When all three are flagged, it clears the flags and recurses, and that
    /// second pass always finds offer rndnum.
    /// </summary>
    void Init()
    {
        int rndnum = UnityEngine.Random.Range(0, 3);
        if (PlayerPrefs.GetInt("Purchase" + ((rndnum)%3 + 1).ToString(),0) != 1)
        {
            TurnOn((rndnum)%3);
        }
        else if (PlayerPrefs.GetInt("Purchase" + ((rndnum+1)%3 + 1).ToString(), 0) != 1)
        {
            TurnOn((rndnum+1)%3);
        }
        else if (PlayerPrefs.GetInt("Purchase" + ((rndnum+2) % 3 + 1).ToString(),0 )  != 1)
        {
            TurnOn((rndnum+2)%3);
        }
        else
        {
            Clear();
            Init();
        }
    }

    void TurnOn(int i)
    {
        // An index outside 0–2 activates nothing and only saves PlayerPrefs.
        switch (i)
        {
            case 0:
                PlayerPrefs.SetInt("Purchase1", 1);
                Purchase1.SetActive(true);
                break;
            case 1:
                PlayerPrefs.SetInt("Purchase2", 1);
                Purchase2.SetActive(true);
                break;
            case 2:
                PlayerPrefs.SetInt("Purchase3", 1);
                Purchase3.SetActive(true);
                break;
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Resets all three shown flags so that the rotation in Init starts over.
    /// </summary>
    void Clear()
    {
        PlayerPrefs.SetInt("Purchase1", 0);
        PlayerPrefs.SetInt("Purchase2", 0);
        PlayerPrefs.SetInt("Purchase3", 0);
        PlayerPrefs.Save();
    }

}
