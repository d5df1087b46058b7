/*
 * A country-selection panel: each country button stores a number under the "countryID" PlayerPrefs
 * key, then shows the bike-selection objects and hides the country panel. Enabling the panel
 * resets the stored ID to 1, and the back button returns to the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Country_Selection : MonoBehaviour {

	public GameObject Country_selection;
	public GameObject Menu;
	public GameObject Bi_CycleSelection;
	public GameObject selectionbikes;
	void OnEnable()
	{
		// This runs on every enable, so reopening the panel replaces any earlier choice with 1
		// until another button is pressed.
		PlayerPrefs.SetInt("countryID", 1);
	}

	// Update is called once per frame

	void Update () {
	}
	
	/// <summary>
	/// The country methods differ only in the ID they store, from 1 here up to 8 in Japan.
	/// </summary>
	public void Russia()
	{
		PlayerPrefs.SetInt("countryID", 1);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	
	public void USA()
	{
		PlayerPrefs.SetInt("countryID", 2);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	public void China()
	{
		PlayerPrefs.SetInt("countryID", 3);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	public void England()
	{
		PlayerPrefs.SetInt("countryID", 4);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	public void Brazil()
	{
		PlayerPrefs.SetInt("countryID", 5);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	public void Germany()
	{
		PlayerPrefs.SetInt("countryID", 6);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	public void France()
	{
		PlayerPrefs.SetInt("countryID", 7);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	public void Japan()
	{
		PlayerPrefs.SetInt("countryID", 8);
		Bi_CycleSelection.SetActive(true);
		selectionbikes.SetActive(true);
		Country_selection.SetActive(false);
	}
	//! To invoke the button touch functions
	public void BtnController(string btnName)
	{
		// Only "CountryBack" is handled; any other string does nothing.
		switch(btnName)
		{

		case "CountryBack":
			gameObject.SetActive(false);
			Country_selection.SetActive(false);
			Menu.SetActive(true);
			break;
		}
	}
}
