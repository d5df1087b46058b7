/*
 * Drives the vehicle selection panel. OnEnable shows the flag for the stored countryID and resets
 * the GO1 to GO5 keys; for a non-zero BIKEIndex it also shows Play or Buy from the stored
 * isBIKE<n>Purchased flag. UI buttons call BtnController, which steps the static BIKEIndex with
 * wrap-around, opens the purchase popups, or moves to level or country selection. Update keeps
 * only the mesh for BIKEIndex visible and shows the stored Reward total. A rewarded ad adds 10 to
 * Reward, and two notice objects, congo and failvideo, are shown and hidden by scaling rather than
 * activation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerSelection_Script : MonoBehaviour
{
    public GameObject buyButton;
    /// <summary>
    /// Static, so the chosen index keeps its value after this panel and scene are gone;
    /// PlayerCycleActive reads it to pick the vehicle.
    /// </summary>
    public static int BIKEIndex = 0;
    public GameObject playButton;
    public GameObject dogSelection;
    public GameObject buyPopUpSuccess;
    public GameObject buyPopUpFailed;
    public GameObject levelSelection;
    public GameObject MyCamera;
    public string animation_name;
    public string zoneId;
    [Header("BIKE3D Mesh Obj")]
    public GameObject[] BIKEMeshObjs;
    public GameObject selectionbikes;
    public GameObject Country_selection;
    public GameObject Menu;
    public GameObject[] flags;
    public Text BIKEPriceDisplayText;
    public Text headingText;
    public Text totalScore;
    public Text infoText;
    public GameObject startappInterstial;

    private void Awake()
    {
        // Restores the normal time scale, which the Invoke delays and WaitForSeconds waits below
        // depend on.
        Time.timeScale = 1f;
        this.zoneId = "rewardedVideo";
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }

    private void OnEnable()
    {
        // countryID 1 to 8 shows flags[countryID - 1] and hides the other seven; any other value
        // leaves the flags as they were.
        if (PlayerPrefs.GetInt("countryID") == 1)
        {
            this.flags[0].SetActive(true);
            this.flags[1].SetActive(false);
            this.flags[2].SetActive(false);
            this.flags[3].SetActive(false);
            this.flags[4].SetActive(false);
            this.flags[5].SetActive(false);
            this.flags[6].SetActive(false);
            this.flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 2)
        {
            this.flags[0].SetActive(false);
            this.flags[1].SetActive(true);
            this.flags[2].SetActive(false);
            this.flags[3].SetActive(false);
            this.flags[4].SetActive(false);
            this.flags[5].SetActive(false);
            this.flags[6].SetActive(false);
            this.flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 3)
        {
            this.flags[0].SetActive(false);
            this.flags[1].SetActive(false);
            this.flags[2].SetActive(true);
            this.flags[3].SetActive(false);
            this.flags[4].SetActive(false);
            this.flags[5].SetActive(false);
            this.flags[6].SetActive(false);
            this.flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 4)
        {
            this.flags[0].SetActive(false);
            this.flags[1].SetActive(false);
            this.flags[2].SetActive(false);
            this.flags[3].SetActive(true);
            this.flags[4].SetActive(false);
            this.flags[5].SetActive(false);
            this.flags[6].SetActive(false);
            this.flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 5)
        {
            this.flags[0].SetActive(false);
            this.flags[1].SetActive(false);
            this.flags[2].SetActive(false);
            this.flags[3].SetActive(false);
            this.flags[4].SetActive(true);
            this.flags[5].SetActive(false);
            this.flags[6].SetActive(false);
            this.flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 6)
        {
            this.flags[0].SetActive(false);
            this.flags[1].SetActive(false);
            this.flags[2].SetActive(false);
            this.flags[3].SetActive(false);
            this.flags[4].SetActive(false);
            this.flags[5].SetActive(true);
            this.flags[6].SetActive(false);
            this.flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 7)
        {
            this.flags[0].SetActive(false);
            this.flags[1].SetActive(false);
            this.flags[2].SetActive(false);
            this.flags[3].SetActive(false);
            this.flags[4].SetActive(false);
            this.flags[5].SetActive(false);
            this.flags[6].SetActive(true);
            this.flags[7].SetActive(false);
        }
        else if (PlayerPrefs.GetInt("countryID") == 8)
        {
            this.flags[0].SetActive(false);
            this.flags[1].SetActive(false);
            this.flags[2].SetActive(false);
            this.flags[3].SetActive(false);
            this.flags[4].SetActive(false);
            this.flags[5].SetActive(false);
            this.flags[6].SetActive(false);
            this.flags[7].SetActive(true);
        }
        PlayerPrefs.SetInt("GO1", 0);
        PlayerPrefs.SetInt("GO2", 0);
        PlayerPrefs.SetInt("GO3", 0);
        PlayerPrefs.SetInt("GO4", 0);
        PlayerPrefs.SetInt("GO5", 0);
        // The field is overwritten with this panel's own object, so later show and hide calls on
        // dogSelection act on this panel.
        this.dogSelection = base.gameObject;
        // Index 0 is free, so the stored purchase flag is not checked and Called is never
        // scheduled on this path.
        if (BIKEIndex == 0)
        {
            return;
        }
        if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
        {
            this.playButton.SetActive(true);
            this.buyButton.SetActive(false);
            this.selectionbikes.SetActive(true);
        }
        else
        {
            this.buyButton.SetActive(true);
            this.playButton.SetActive(false);
            this.selectionbikes.SetActive(true);
        }
        base.Invoke("Called", 0.3f);
    }

    private void Called()
    {
        // The notices are hidden by zero scale instead of deactivation because GameObject.Find
        // only returns active objects, and ShowAdWhenReady and AdCallbackhanler find them by name
        // later. Both must exist and be active here.
        GameObject.Find("failvideo").GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);
        GameObject.Find("congo").GetComponent<RectTransform>().localScale = new Vector2(0f, 0f);
    }

    public void BtnController(string btnName)
    {
        // Any other name falls through and does nothing.
        switch (btnName)
        {
            case "Next":
                this.showNextBIKE();
                break;

            case "Previous":
                this.showPreviousBIKE();
                break;

            case "Play":
                // Play waits 1 second of scaled time before switching panels.
                base.Invoke("PlayButton", 1f);
                break;

            case "Buy":
                // purchaseBIKEs opens either popup. The vehicle list is then hidden in both cases,
                // and buyBack brings it back after a failure.
                this.purchaseBIKEs();
                this.selectionbikes.SetActive(false);
                break;

            case "buyBack":
                this.buyPopUpFailed.SetActive(false);
                this.dogSelection.SetActive(true);
                this.selectionbikes.SetActive(true);
                break;

            case "Back":
                this.gameObject.SetActive(false);
                this.selectionbikes.SetActive(false);
                this.Country_selection.SetActive(true);
                break;
        }
    }
    public void ShowAd()
    {
        ShowOptions options = new ShowOptions();
        // The result callback is set before the coroutine starts, so the reward handler receives
        // the ad's outcome.
        options.resultCallback = AdCallbackhanler;
        StartCoroutine(ShowAdWhenReady(options));
    }

    private void AdCallbackhanler(ShowResult result)
    {
        // Only a finished view pays; skipped or failed views change nothing. The reward goes to
        // the Reward key, which Update shows in totalScore, not to TotalCoins.
        if (result == ShowResult.Finished)
        {
            Debug.Log("Ad Finished. Rewarding player...");
            PlayerPrefs.SetInt("Reward", PlayerPrefs.GetInt("Reward") + 10);
            if (GameObject.Find("congo"))
            {
                // Shown by restoring its scale to 1, then shrunk back after one second.
                GameObject.Find("congo").transform.localScale = new Vector2(1f, 1f);
                StartCoroutine(hideAfterASecond(GameObject.Find("congo")));
            }
        }
    }

    private IEnumerator hideAfterASecond(GameObject obj)
    {
        // The wait uses scaled time, so the notice stays up longer if timeScale is lowered, and
        // stays up while it is 0.
        yield return new WaitForSeconds(1f);
        obj.transform.localScale = new Vector2(0f, 0f);
    }

    private void showBIKEINFO()
    {
        // Sets the animation name, speed label, price and buttons for indexes 0 to 3; the prices
        // 1000, 3000 and 5000 match the costs checked in purchaseBIKEs. Any other index changes
        // nothing.
        switch (BIKEIndex)
        {
            case 0:
                this.animation_name = "dog1";
                infoText.text = "Slow";
                this.BIKEPriceDisplayText.text = "Price :   Free ";
                this.playButton.SetActive(true);
                this.buyButton.SetActive(false);
                break;

            case 1:
                this.animation_name = "dog2";
                infoText.text = " Moderate";
                this.BIKEPriceDisplayText.text = "Price: 1000$ ";
                // A vehicle counts as owned when isBIKE<n>Purchased is stored as 1; a missing key
                // reads as 0.
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    this.playButton.SetActive(true);
                    this.buyButton.SetActive(false);
                }
                else
                {
                    this.buyButton.SetActive(true);
                    this.playButton.SetActive(false);
                }
                break;

            case 2:
                this.animation_name = "dog3";
                infoText.text = "Fast";
                this.BIKEPriceDisplayText.text = "Price: 3000$ ";
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    this.playButton.SetActive(true);
                    this.buyButton.SetActive(false);
                }
                else
                {
                    this.buyButton.SetActive(true);
                    this.playButton.SetActive(false);
                }
                break;

            case 3:
                this.animation_name = "dog4";
                infoText.text = "Faster";
                this.BIKEPriceDisplayText.text = "Price: 5000$ ";
                if (PlayerPrefs.GetInt("isBIKE" + BIKEIndex + "Purchased", 0) == 1)
                {
                    this.playButton.SetActive(true);
                    this.buyButton.SetActive(false);
                }
                else
                {
                    this.buyButton.SetActive(true);
                    this.playButton.SetActive(false);
                }
                break;
        }
    }

    private IEnumerator ShowAdWhenReady(ShowOptions options)
    {
        // The ad is shown only at this first check; if it is not ready, failvideo is flashed for a
        // second instead.
        if (Advertisement.IsReady())
        {
            Advertisement.Show(this.zoneId, options);
        }
        else if (GameObject.Find("failvideo"))
        {
            GameObject.Find("failvideo").transform.localScale = new Vector2(1f, 1f);
            StartCoroutine(hideAfterASecond(GameObject.Find("failvideo")));
        }
        // Afterwards the coroutine yields one frame at a time until the ad system reports ready,
        // then ends without showing anything.
        while (!Advertisement.IsReady())
        {
            
            yield return null;
        }
    }

    private void purchaseBIKEs()
    {
        // Each case compares TotalCoins with the price (1000, 3000, 5000 or 10000 for indexes 1 to
        // 4) and opens the success or failure popup while hiding this panel. No coins are taken
        // and no purchase flag is set here; only buyPopUP.BIKECost is passed on. Index 0 opens
        // nothing.
        switch (BIKEIndex)
        {
            case 1:
                if (PlayerPrefs.GetInt("TotalCoins") >= 1000)
                {
                    buyPopUP.BIKECost = 1000;
                    this.buyPopUpSuccess.SetActive(true);
                    this.dogSelection.SetActive(false);
                    break;
                }
                this.buyPopUpFailed.SetActive(true);
                this.dogSelection.SetActive(false);
                break;

            case 2:
                if (PlayerPrefs.GetInt("TotalCoins") >= 3000)
                {
                    buyPopUP.BIKECost = 3000;
                    this.buyPopUpSuccess.SetActive(true);
                    this.dogSelection.SetActive(false);
                    break;
                }
                this.buyPopUpFailed.SetActive(true);
                this.dogSelection.SetActive(false);
                break;

            case 3:
                if (PlayerPrefs.GetInt("TotalCoins") >= 5000)
                {
                    buyPopUP.BIKECost = 5000;
                    this.buyPopUpSuccess.SetActive(true);
                    this.dogSelection.SetActive(false);
                    break;
                }
                this.buyPopUpFailed.SetActive(true);
                this.dogSelection.SetActive(false);
                break;

            case 4:
                if (PlayerPrefs.GetInt("TotalCoins") >= 10000)
                {
                    buyPopUP.BIKECost = 10000;
                    this.buyPopUpSuccess.SetActive(true);
                    this.dogSelection.SetActive(false);
                    break;
                }
                this.buyPopUpFailed.SetActive(true);
                this.dogSelection.SetActive(false);
                break;
        }
    }
    //Play button function
    private void PlayButton()
    {
        this.levelSelection.SetActive(true);
        this.selectionbikes.SetActive(false);
        base.gameObject.SetActive(false);
        // SendMessage uses its default RequireReceiver option, so the receiving object needs a
        // StartAppInterstial method. Update looks that object up by name while the field is empty.
        this.startappInterstial.SendMessage("StartAppInterstial");
    }

    private void showNextBIKE()
    {
        // Wraps past the last mesh to 0: with four meshes, 3 goes to 4 and then back to 0.
        BIKEIndex++;
        if (BIKEIndex > (this.BIKEMeshObjs.Length - 1))
        {
            BIKEIndex = 0;
        }
        // Only the new mesh is switched on here; Update hides the others on the next frame.
        this.BIKEMeshObjs[BIKEIndex].SetActive(true);
        this.showBIKEINFO();
    }

    private void showPreviousBIKE()
    {
        // Wraps below 0 to the last mesh, so from 0 with four meshes the index becomes 3.
        BIKEIndex--;
        if (BIKEIndex < 0)
        {
            BIKEIndex = this.BIKEMeshObjs.Length - 1;
        }
        this.BIKEMeshObjs[BIKEIndex].SetActive(true);
        this.showBIKEINFO();
    }

    private void Update()
    {
        // Unity's overloaded null check also treats a destroyed object as missing, so the name
        // lookup repeats every frame until an active StartappInterstial object is found.
        if (!this.startappInterstial)
        {
            this.startappInterstial = GameObject.Find("StartappInterstial");
        }
        this.totalScore.text = PlayerPrefs.GetInt("Reward") + string.Empty;
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Escape only hides this panel; selectionbikes and the other panels stay as they are.
            this.gameObject.SetActive(false);
        }
        // Shows only the mesh for BIKEIndex 0 to 3, so BIKEMeshObjs needs at least four entries; a
        // higher index leaves all meshes as they were.
        if (PlayerSelection_Script.BIKEIndex == 0)
        {
            this.BIKEMeshObjs[0].SetActive(true);
            this.BIKEMeshObjs[1].SetActive(false);
            this.BIKEMeshObjs[2].SetActive(false);
            this.BIKEMeshObjs[3].SetActive(false);
        }
        else if (PlayerSelection_Script.BIKEIndex == 1)
        {
            this.BIKEMeshObjs[1].SetActive(true);
            this.BIKEMeshObjs[2].SetActive(false);
            this.BIKEMeshObjs[3].SetActive(false);
            this.BIKEMeshObjs[0].SetActive(false);
        }
        else if (PlayerSelection_Script.BIKEIndex == 2)
        {
            this.BIKEMeshObjs[2].SetActive(true);
            this.BIKEMeshObjs[3].SetActive(false);
            this.BIKEMeshObjs[1].SetActive(false);
            this.BIKEMeshObjs[0].SetActive(false);
        }
        else if (PlayerSelection_Script.BIKEIndex == 3)
        {
            this.BIKEMeshObjs[3].SetActive(true);
            this.BIKEMeshObjs[2].SetActive(false);
            this.BIKEMeshObjs[1].SetActive(false);
            this.BIKEMeshObjs[0].SetActive(false);
        }
    }
}
