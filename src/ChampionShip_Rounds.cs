/*
 * Drives the championship round-select screen from the saved "round" preference. Awake looks up
 * the five round buttons by name, makes each one non-interactive with its Animator off, and sets
 * "round" to 1 when the key is unset. Start then turns back on the button and animation for the
 * round number stored in "round", so the player can enter just the current round. Each click
 * handler saves that round's number, names "GamePlay" as the scene for Loading to open, and shows
 * the loading object. GuiController moves "round" forward after a championship win.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ChampionShip_Rounds : MonoBehaviour {

    private GameObject round1;
    private GameObject round2;
    private GameObject quarterfinal;
    private GameObject semi;
    private GameObject finale;
    public GameObject loading;

	void Awake () {
        // GameObject.Find skips inactive objects, so all five buttons must be active when Awake
        // runs, or the calls below throw on null.
        round1 = GameObject.Find("Round1");
        round2 = GameObject.Find("Round2");
        quarterfinal = GameObject.Find("Quater Final");
        semi = GameObject.Find("Semi Final");
        finale = GameObject.Find("Final");

        round1.GetComponent<Button>().interactable = false;
        round2.GetComponent<Button>().interactable = false;
        quarterfinal.GetComponent<Button>().interactable = false;
        semi.GetComponent<Button>().interactable = false;
        finale.GetComponent<Button>().interactable = false;
        round1.GetComponent<Animator>().enabled = false;
        round2.GetComponent<Animator>().enabled = false;
        quarterfinal.GetComponent<Animator>().enabled = false;
        semi.GetComponent<Animator>().enabled = false;
        finale.GetComponent<Animator>().enabled = false;
        // GetInt returns 0 for a missing key, so a first run becomes round 1. Awake runs before
        // Start, so Start already sees that 1.
        if (PlayerPrefs.GetInt("round") == 0)
        {
            PlayerPrefs.SetInt("round", 1);
        }
	}

    /// <summary>
    /// A value outside 1 to 5 matches no branch and leaves every button disabled. After a won
    /// final, GuiController leaves "round" at 5, so the final button stays open.
    /// </summary>
    void Start()
    {
        //round 1
        if (PlayerPrefs.GetInt("round") == 1)
        {
            round1.GetComponent<Button>().interactable = true;
            round1.GetComponent<Animator>().enabled = true;
        }
        //round 2
        if (PlayerPrefs.GetInt("round") == 2)
        {
            round2.GetComponent<Button>().interactable = true;
            round2.GetComponent<Animator>().enabled = true;
        }
        //quarter final
        if (PlayerPrefs.GetInt("round") == 3)
        {
            quarterfinal.GetComponent<Button>().interactable = true;
            quarterfinal.GetComponent<Animator>().enabled = true;
        }
        //semi final
        if (PlayerPrefs.GetInt("round") == 4)
        {
            semi.GetComponent<Button>().interactable = true;
            semi.GetComponent<Animator>().enabled = true;
        }
        //finale
        if (PlayerPrefs.GetInt("round") == 5)
        {
            finale.GetComponent<Button>().interactable = true;
            finale.GetComponent<Animator>().enabled = true;
        }
    }

    public void Round1()
    {
        // Writing the number again keeps "round" equal to the round actually raced, which
        // GuiController and Knockout_Cycle read during the race.
        PlayerPrefs.SetInt("round", 1);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);
    }

    public void Round2()
    {
        PlayerPrefs.SetInt("round", 2);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);
    }

    public void QuarerFinal()
    {
        PlayerPrefs.SetInt("round", 3);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);
    }

    public void SemiFinal()
    {
        PlayerPrefs.SetInt("round", 4);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);
    }

    public void Final()
    {
        PlayerPrefs.SetInt("round", 5);
        LevelSelection_Script.loadedLevelName = "GamePlay";
        loading.SetActive(true);
    }
}
