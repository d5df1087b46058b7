/*
 * Main menu. At start it asks startappsplash for a splash after half a second, keeps the screen
 * awake, resets the shared crossing counter and initializes Unity Ads. BtnController routes menu
 * buttons by name: Play opens country selection after a one-second Invoke, and Rate and More open
 * store pages through Application.OpenURL. Escape quits the app.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class MainMenu_Script : MonoBehaviour {

    public GameObject Bi_CycleSelection;
    public GameObject Country_selection;
    public GameObject Menu;
	public GameObject selectionbikes;
    public GameObject startappsplash;

    void Start()
    {
        StartCoroutine(splashCall());
        // NeverSleep stops the device from dimming or locking the screen. It is a global setting,
        // so it holds in later scenes too.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Knockout_Cycle.Counter = 0;
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.Quit();
            Advertisement.Show();
        }

        
    }
	public void BtnController(string btnName)
    {

        // A name not handled by a case does nothing.
        switch (btnName)
        {
            case "Play":
                Invoke("PlayButton", 1);
                break;
            case "Rate":
                string game = "https://play.google.com/store/apps/details?id=com.example.swimrace";
                Application.OpenURL(game);
                break;
            case "More":
                string link = "https://play.google.com/store/apps/developer?id=Example+Publisher";
                Application.OpenURL(link);
                break;
        }
    }

    /// <summary>
    /// Deactivating this object also stops its Update, so the Escape check no longer runs once
    /// country selection is showing.
    /// </summary>
    void PlayButton()
    {
        Country_selection.SetActive(true);
        Menu.SetActive(false);
        this.gameObject.SetActive(false);
    }
    IEnumerator splashCall()
    {
        yield return new WaitForSeconds(0.5f);
        // SendMessage calls a method named StartAppShowSplash on the components of startappsplash.
        startappsplash.SendMessage("StartAppShowSplash");
    }
}
