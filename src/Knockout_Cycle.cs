/*
 * Records championship knockouts in saved preferences and hides the rivals that were knocked out.
 * LapSystem increments the static Counter for every finish-line crossing, and Start resets it for
 * each race. In championship mode, Update checks every frame: when missionComplete is true in
 * rounds 2 to 5, it sets "Cycle 2", "Cycle 4", "Cycle 3" or "Cycle 5" to 1. It then deactivates
 * Dalmatian, dog1, Chart or Dobermann for each key already set. LapSystem subtracts those same
 * keys from its swimmer count.
 */
using UnityEngine;

public class Knockout_Cycle : MonoBehaviour
{
    public static int Counter;
    public bool Knockout;
    public GameObject Dalmatian;
    public GameObject dog1;
    public GameObject Chart;
    public GameObject Dobermann;
    public GameObject Dobermann1;
    private GameObject Dogplayer;
    // Use this for initialization
    void Start()
    {
        Knockout = false;
        Counter = 0;
        Dogplayer = GameObject.FindGameObjectWithTag("Player");
       


    }

    void Update()
    {
        if (LevelSelection_Script.modeSelection == "ChampionShip")
        {
            // missionComplete stays true after a win, while GuiController moves "round" up half a
            // second later. The next round's check therefore matches too, so a round-1 win sets
            // "Cycle 2" as soon as "round" reads 2.
            if (PlayerPrefs.GetInt("round") == 2 && GuiController.missionComplete)
            {
                PlayerPrefs.SetInt("Cycle 2", 1);
            }
            if (PlayerPrefs.GetInt("round") == 3 && GuiController.missionComplete)
            {
                PlayerPrefs.SetInt("Cycle 4", 1);
            }
            if (PlayerPrefs.GetInt("round") == 4 && GuiController.missionComplete)
            {
                PlayerPrefs.SetInt("Cycle 3", 1);
            }
            if (PlayerPrefs.GetInt("round") == 5 && GuiController.missionComplete)
            {
                PlayerPrefs.SetInt("Cycle 5", 1);
            }


            // This class only ever sets these keys to 1. Any rival whose key is set is hidden each
            // time these checks run in a championship race.
            if (PlayerPrefs.GetInt("Cycle 2") == 1)
            {
                Dalmatian.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Cycle 4") == 1)
            {
                dog1.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Cycle 3") == 1)
            {
                Chart.SetActive(false);
            }
            if (PlayerPrefs.GetInt("Cycle 5") == 1)
            {
                Dobermann.SetActive(false);
            }

        }
    }

}
