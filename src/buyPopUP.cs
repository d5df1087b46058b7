using UnityEngine;

/// <summary>
/// The purchase success popup: on show it pays BIKECost from TotalCoins and marks the selected
/// model owned. PlayerSelection_Script has already checked that the coins suffice.
/// </summary>
public class buyPopUP : MonoBehaviour
{
    public static int BIKECost;
    public GameObject dogSelection;
    public GameObject selectionbikes;

    void OnEnable()
    {
        PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - BIKECost);
        PlayerPrefs.SetInt("isBIKE" + PlayerSelection_Script.BIKEIndex + "Purchased", 1);
    }

    public void OkButton()
    {
        this.gameObject.SetActive(false);
        dogSelection.SetActive(true);
        selectionbikes.SetActive(true);
    }
}
