/*
 * Runs the in-race interface and the end-of-race flow. Start resets the static flags pause,
 * gameOver and missionComplete, which outlive scene loads, and picks the lap count by mode;
 * LapSystem later sets gameOver or missionComplete at the finish. Each frame, Update refreshes the
 * score texts and calls GameManager, which swaps panels according to those flags. A win schedules
 * MissionCompleteDialogueApear once: it freezes the swimmers' Animators through Ruk, advances the
 * championship "round" and shows the result panel after two seconds. BtnController routes panel
 * buttons by name, and ShowAd plays a rewarded Unity Ads video that adds 200 to "Reward".
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class GuiController : MonoBehaviour {
	
	public GameObject loadingPanel;
	public GameObject fad;
	
	public GameObject ObjectivePanel;
	public GameObject GamePlayPanel;
	public GameObject PausePanel;
	public GameObject GameOverPanel;
	public GameObject MissionCompletePanel;
    public GameObject BtnPanel;

	/// <summary>
	/// LapSystem sets these at the finish, and LapSystem, Knockout_Cycle and GameManager read them.
	/// Start clears them for each race.
	/// </summary>
	public static bool gameOver;
	public static bool missionComplete;
	//for score 
    public string[] message;
    public Text missionBonusText;
    public Text timeBonusText;
    public Text totalScoreText;
    public Text gameOverReasonText;
    /// <summary>
    /// Static so other classes can set the reason; Update copies it into gameOverReasonText every
    /// frame.
    /// </summary>
    public static string strGameOverReason;

    /// <summary>
    /// Keeps GameManager, which runs every frame, from scheduling the mission-complete sequence
    /// more than once per race.
    /// </summary>
    private bool isMissionCompleteApear = false;

    // pause popup
    public static bool isPauseOpen = false;
    public static bool isPauseClose = false;

    public float letterPause = 0.2f;
    public AudioClip[] typingSound;

    private string currentWord = string.Empty;

    public Animator anim;
    public GameObject[] enemies;
    /// <summary>
    /// While true, GameManager shows the pause panel ahead of any end-of-race panel.
    /// </summary>
    public static bool pause = false;
    private Animator enemyAnim;


    //Label player position
    public Text txt_playerPosition;
    public Text go_txt_playerPosition;
    /// <summary>
    /// LapSystem reads this for the finish check and the lap label.
    /// </summary>
    public static int totalLaps;

    public GameObject[] flags;

    public GameObject startappInterstial;

    /// <summary>
    /// For countryID 1 to 8, shows flags[countryID - 1] and hides the other seven. Any other value,
    /// including the 0 of a missing key, leaves the flags as the scene set them. The flags array
    /// needs eight entries.
    /// </summary>
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("countryID") == 1)
        {
            flags[0].SetActive(true);
            flags[1].SetActive(false);
            flags[2].SetActive(false);
            flags[3].SetActive(false);
            flags[4].SetActive(false);
            flags[5].SetActive(false);
            flags[6].SetActive(false);
            flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 2)
        {
            flags[0].SetActive(false);
            flags[1].SetActive(true);
            flags[2].SetActive(false);
            flags[3].SetActive(false);
            flags[4].SetActive(false);
            flags[5].SetActive(false);
            flags[6].SetActive(false);
            flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 3)
        {
            flags[0].SetActive(false);
            flags[1].SetActive(false);
            flags[2].SetActive(true);
            flags[3].SetActive(false);
            flags[4].SetActive(false);
            flags[5].SetActive(false);
            flags[6].SetActive(false);
            flags[7].SetActive(false);
        }

        else if (PlayerPrefs.GetInt("countryID") == 4)
        {
            flags[0].SetActive(false);
            flags[1].SetActive(false);
            flags[2].SetActive(false);
            flags[3].SetActive(true);
            flags[4].SetActive(false);
            flags[5].SetActive(false);
            flags[6].SetActive(false);
            flags[7].SetActive(false);
        }

        else if (PlayerPrefs.GetInt("countryID") == 5)
        {
            flags[0].SetActive(false);
            flags[1].SetActive(false);
            flags[2].SetActive(false);
            flags[3].SetActive(false);
            flags[4].SetActive(true);
            flags[5].SetActive(false);
            flags[6].SetActive(false);
            flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 6)
        {
            flags[0].SetActive(false);
            flags[1].SetActive(false);
            flags[2].SetActive(false);
            flags[3].SetActive(false);
            flags[4].SetActive(false);
            flags[5].SetActive(true);
            flags[6].SetActive(false);
            flags[7].SetActive(false);
        }

        else if (PlayerPrefs.GetInt("countryID") == 7)
        {
            flags[0].SetActive(false);
            flags[1].SetActive(false);
            flags[2].SetActive(false);
            flags[3].SetActive(false);
            flags[4].SetActive(false);
            flags[5].SetActive(false);
            flags[6].SetActive(true);
            flags[7].SetActive(false);
        }

        else if (PlayerPrefs.GetInt("countryID") == 8)
        {
            flags[0].SetActive(false);
            flags[1].SetActive(false);
            flags[2].SetActive(false);
            flags[3].SetActive(false);
            flags[4].SetActive(false);
            flags[5].SetActive(false);
            flags[6].SetActive(false);
            flags[7].SetActive(true);
        }
    }
	
	void Start ()
    {
        // Replaces any Animator assigned in the Inspector with the one on the Player-tagged
        // object; Ruk drives this Animator.
        anim = GameObject.FindWithTag("Player").GetComponent<Animator>();
        foreach (GameObject  enemey in enemies)
        {
            enemyAnim = enemey.GetComponent<Animator>();
        }
        
		strGameOverReason = "You must tap  'Quickly'  to win the Race !!!";
        // Caps the saved level at 7 (a stored 9 becomes 7), so TypeText indexes message at no more
        // than 7.
        if (PlayerPrefs.GetInt("SelectLevel") >= 7)
        {
            PlayerPrefs.SetInt("SelectLevel", 7);
        }
        PlayerPrefs.SetInt("SelectDog", PlayerSelection_Script.BIKEIndex);
        // Pause sets the time scale to 0, and Time.timeScale is global and persists across scene
        // loads, so each race starts again from 1 here.
        Time.timeScale = 1;
        pause = false;
        // These statics outlive a scene reload. Without this reset, a restarted race would open
        // straight onto the previous result.
        gameOver = false;
        missionComplete = false;
        isMissionCompleteApear = false;
        PlayerPrefs.SetInt("missionComplete", 0);
        if (LevelSelection_Script.modeSelection == "FreeStyle")
        {
            // Random.Range with int arguments excludes the maximum, so a free-style race has 2, 3
            // or 4 laps.
            totalLaps = Random.Range(2, 5);
        }
        else if (LevelSelection_Script.modeSelection == "ChampionShip")
        {
            // Championship races are two laps. Any other mode string leaves totalLaps at whatever
            // value it last held.
            totalLaps = 2;
        }
        
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	
	/// <summary>
	/// Checks the flags in priority order: pause, then gameOver, then missionComplete. Because
	/// Update calls this every frame, the panel states are reapplied each frame.
	/// </summary>
	void GameManager()
	{

		if (pause) 
		{
            BtnPanel.SetActive(false);
			PausePanel.SetActive(true);

		} 
		else if(gameOver)
		{
            BtnPanel.SetActive(false);
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);
			GameOverPanel.SetActive(true);
		}
		else if(missionComplete)
		{
            BtnPanel.SetActive(false);
			PausePanel.SetActive(false);
			GamePlayPanel.SetActive(false);
            
            if (!(isMissionCompleteApear))
            {
                isMissionCompleteApear = true;
                Invoke("MissionCompleteDialogueApear", 0.5f);
            }
				
		}
	}

    /// <summary>
    /// Disables the player's PlayerAnimator and every enemy's AIAnimator component. It then sets
    /// "Final" and clears the five stroke bools on each Animator, so all swimmers get the same
    /// finishing parameters together. Each enemy needs both components.
    /// </summary>
    void Ruk()
    {
        GameObject.FindWithTag("Player").GetComponent<PlayerAnimator>().enabled = false;
        anim.SetBool("Final", true);
        anim.SetBool("Swimming", false);
        anim.SetBool("Scuba swim", false);
        anim.SetBool("Breast stroke", false);
        anim.SetBool("Back stroke", false);
        anim.SetBool("Butterfly", false);
        foreach (GameObject enemey in enemies)
        {
            enemey.GetComponent<AIAnimator>().enabled = false;
            enemyAnim = enemey.GetComponent<Animator>();
            enemyAnim.SetBool("Final", true);
            enemyAnim.SetBool("Swimming", false);
            enemyAnim.SetBool("Scuba swim", false);
            enemyAnim.SetBool("Breast stroke", false);
            enemyAnim.SetBool("Back stroke", false);
            enemyAnim.SetBool("Butterfly", false);
        }
    }
  
    /// <summary>
    /// Starts Ruk through Invoke and shows the panel two seconds later. In a championship it moves
    /// "round" up one step, from 1 to 2 through 4 to 5; a won final leaves it at 5.
    /// </summary>
    void MissionCompleteDialogueApear()
    {
        Invoke("Ruk", 0);
        Invoke("MissionCompleteShow", 2f);
        if (LevelSelection_Script.modeSelection == "ChampionShip")
        {
            if (PlayerPrefs.GetInt("round") == 1)
            {
                PlayerPrefs.SetInt("round", 2);
            }
            else if (PlayerPrefs.GetInt("round") == 2)
            {
                PlayerPrefs.SetInt("round", 3);
            }
            else if (PlayerPrefs.GetInt("round") == 3)
            {
                PlayerPrefs.SetInt("round", 4);
            }
            else if (PlayerPrefs.GetInt("round") == 4)
            {
                PlayerPrefs.SetInt("round", 5);
            }
        }
    }

    /// <summary>
    /// Builds currentWord from message[SelectLevel] one letter at a time, yielding a frame and then
    /// letterPause seconds per letter. While ActiveObjects.activewait is false and the word is
    /// still incomplete, it sets the time scale back to 1.
    /// </summary>
    IEnumerator TypeText()
    {
        foreach (char letter in message[PlayerPrefs.GetInt("SelectLevel")].ToCharArray())
        {
            currentWord = currentWord + letter;

            if (ActiveObjects.activewait==false)
            {
               
                if(currentWord.Length != message[PlayerPrefs.GetInt("SelectLevel")].Length)
                {
                    Time.timeScale = 1;
                }

            }


            yield return 0;
            yield return new WaitForSeconds(letterPause);
        }
    }
    void MissionCompleteShow()
    {
        MissionCompletePanel.SetActive(true);
        // SendMessage calls a method named StartAppInterstial on the components of
        // startappInterstial, which Update looks up by name if it is missing.
        startappInterstial.SendMessage("StartAppInterstial");
    }
	
	void Update () 
	{
        // Unity's null check also covers a destroyed object, so this searches for
        // "StartappInterstial" by name each frame until one is found.
        if (!startappInterstial)
        {
            startappInterstial = GameObject.Find("StartappInterstial");
        }
        // Looks up "Reward" every frame; the label must be active, because GameObject.Find skips
        // inactive objects.
        GameObject.Find("Reward").GetComponent<Text>().text = PlayerPrefs.GetInt("Reward").ToString();
        // The timer value is truncated before scaling: 12.7 becomes 12 and shows as 120.
        int time = (int)BombDisposeTimer.activationTime;
        timeBonusText.text = (time * 10).ToString();
		missionBonusText.text = (MissionComplete.missionCompleteBonus).ToString();
        totalScoreText.text = (PlayerPrefs.GetInt("Reward")).ToString();
		gameOverReasonText.text = strGameOverReason;
		GameManager();
        
		if(gameOver || missionComplete)
		{
			// Picks an English ordinal suffix. A place of 1 writes "1st" to txt_playerPosition. A
			// place of 2 gives "2nd", 3 gives "3rd", and anything else, such as 5 or 0, gets "th";
			// all of these go to go_txt_playerPosition.
			if(LapSystem.PlayerPosition == 1)
			{
				txt_playerPosition.text = LapSystem.PlayerPosition+ "st";
			}
            else if (LapSystem.PlayerPosition == 2)
			{
				go_txt_playerPosition.text = LapSystem.PlayerPosition+ "nd";
			}
			else if(LapSystem.PlayerPosition == 3)
			{
				go_txt_playerPosition.text = LapSystem.PlayerPosition+ "rd";
			}
			else
			{
				go_txt_playerPosition.text = LapSystem.PlayerPosition+ "th";
            }
		}
	}
	
	
	/// <summary>
	/// Each block runs only if GameObject.Find sees its panel, which means the panel is active, so
	/// shared names such as "Restart" and "Menu" act for whichever panel is showing. The blocks are
	/// separate ifs, so one call can pass through several of them.
	/// </summary>
	public void BtnController(string btnName)
    {
		if(GameObject.Find("GamePlayPanel"))
		{
			// Pause hides GamePlayPanel and shows PausePanel, so the PausePanel block below also
			// finds its panel in the same call. "Pause" matches none of that block's names, so it
			// only sets isPauseOpen again.
			if(btnName == "Pause")
			{
                isPauseOpen = true;
				GamePlayPanel.SetActive(false);
				PausePanel.SetActive(true);
				pause = true;
				// With a time scale of 0, WaitForSeconds, Invoke and scaled time stop until Resume
				// sets the scale back to 1.
				Time.timeScale = 0;
                startappInterstial.SendMessage("StartAppInterstial");
			}
		}
		if(GameObject.Find("GameOverPanel"))
		{
			if(btnName == "Restart")
			{
                Time.timeScale = 1;
                LevelSelection_Script.loadedLevelName = "GamePlay";
				loadingPanel.SetActive(true);
			}
			else if(btnName == "Menu")
			{
				LevelSelection_Script.loadedLevelName = "Menu";
                loadingPanel.SetActive(true);
                
			}
            else if (btnName == "Video")
            {
                LevelSelection_Script.loadedLevelName = "Menu";
                loadingPanel.SetActive(true);
                startappInterstial.SendMessage("StartAppInterstial");
            }
		}
		if(GameObject.Find("PausePanel"))
		{
            isPauseOpen = true;
			if(btnName == "Resume")
			{
				pause = false;
				GamePlayPanel.SetActive(true);
				PausePanel.SetActive(false);
                Time.timeScale = 1;
			}
			else if(btnName == "Restart")
			{
                Time.timeScale = 1;
                LevelSelection_Script.loadedLevelName = "GamePlay";
				loadingPanel.SetActive(true);
			}
			else if(btnName == "Menu")
			{
                Time.timeScale = 1;
				LevelSelection_Script.loadedLevelName = "Menu";
				loadingPanel.SetActive(true);
                startappInterstial.SendMessage("StartAppInterstial");
			}
		}

        if (GameObject.Find("MissionCompletePanel"))
        {
            if (btnName == "Next")
            {
                Time.timeScale = 1;
                LevelSelection_Script.loadedLevelName = "GamePlay";
                loadingPanel.SetActive(true);
            }
            else if (btnName == "Menu")
            {
                LevelSelection_Script.loadedLevelName = "Menu";
                loadingPanel.SetActive(true);
                startappInterstial.SendMessage("StartAppInterstial");
            }
        }
	}

    /// <summary>
    /// Shows the "rewardedVideo" placement when an ad is ready. Otherwise, if a failvideo object is
    /// active, it reveals that object for a second. The closing loop then yields each frame until
    /// an ad is ready.
    /// </summary>
    private IEnumerator ShowAdWhenReady(ShowOptions options)
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show("rewardedVideo", options);
        }
        else if (GameObject.Find("failvideo"))
        {
            Debug.Log(PlayerPrefs.GetInt("debugValue"));
            GameObject.Find("failvideo").GetComponent<RectTransform>().localScale = new Vector2(1, 1);
            StartCoroutine(hideAfterASecond(GameObject.Find("failvideo")));
        }

        while (!Advertisement.IsReady())
            yield return null;
    }

    /// <summary>
    /// Meant for a UI button; the video's outcome comes back through HandleShowResult.
    /// </summary>
    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        StartCoroutine(ShowAdWhenReady(options));
    }

    void HandleShowResult(ShowResult result)
    {
        // Only a Finished result pays: 200 is added to "Reward", so 350 becomes 550. A Skipped or
        // Failed result pays nothing.
        if (result == ShowResult.Finished)
        {
            Debug.Log("Ad Finished. Rewarding player...");
            PlayerPrefs.SetInt("Reward", PlayerPrefs.GetInt("Reward") + 200);
            if (GameObject.Find("congo"))
            {
                GameObject.Find("congo").GetComponent<RectTransform>().localScale = new Vector2(1, 1);
                StartCoroutine(hideAfterASecond(GameObject.Find("congo")));
            }
		}
       
        
    }

    /// <summary>
    /// Hides the object by scaling it to zero instead of deactivating it, so it stays active and
    /// later GameObject.Find calls by name still locate it.
    /// </summary>
    IEnumerator hideAfterASecond(GameObject obj)
    {
        yield return new WaitForSeconds(1.0f);
        obj.GetComponent<RectTransform>().localScale = new Vector2(0, 0);
    }
}
