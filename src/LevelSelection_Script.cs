/*
 * Handles the mode-selection screen and stores the chosen mode and target scene in statics.
 * GuiController, LapSystem and Knockout_Cycle read modeSelection, and Loading reads
 * loadedLevelName. Free style starts loading at once, while championship opens Tourni instead of
 * the loading object. Update also saves a flag for the currently selected bike index.
 */
using UnityEngine;

public class LevelSelection_Script : MonoBehaviour {

    public GameObject loading;
    public GameObject Tourni;
    public GameObject DogSelection;
    public GameObject SelectMode;
    public static string loadedLevelName;
    public static string modeSelection;
    public GameObject selectionbikes;
   
	void Start ()
    {
    }

    void Update()
    {
        // Each frame, saves "GO1" to "GO5" as 1 for BIKEIndex 0 to 4. Other indices write nothing,
        // and this class never clears these keys.
        if(PlayerSelection_Script.BIKEIndex == 0)
        {
            PlayerPrefs.SetInt("GO1", 1);
        }
        else if(PlayerSelection_Script.BIKEIndex == 1)
        {
            PlayerPrefs.SetInt("GO2", 1);
        }
        else if(PlayerSelection_Script.BIKEIndex == 2)
        {
            Debug.Log("eade");
            PlayerPrefs.SetInt("GO3", 1);
        }
        else if(PlayerSelection_Script.BIKEIndex == 3)
        {
            PlayerPrefs.SetInt("GO4", 1);
        }
        else if(PlayerSelection_Script.BIKEIndex == 4)
        {
            PlayerPrefs.SetInt("GO5", 1);
        }
    }

    /// <summary>
    /// Returns to dog selection: shows DogSelection and selectionbikes and hides this object.
    /// </summary>
    public void Back()
    {
        DogSelection.SetActive(true);
        this.gameObject.SetActive(false);
        selectionbikes.SetActive(true);
    }

    public void FreeStyle()
    {
        modeSelection = "FreeStyle";
        loadedLevelName = "GamePlay";
        loading.SetActive(true);
        SelectMode.SetActive(false);
    }

    public void ChampionShip()
    {
        modeSelection = "ChampionShip";
        loadedLevelName = "GamePlay";
		// Tourni is shown in place of loading, so this handler does not start a scene load itself.
		Tourni.SetActive(true);
        SelectMode.SetActive(false);
    }
}
