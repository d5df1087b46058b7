/*
 * Loads the scene named by LevelSelection_Script.loadedLevelName after a 1.5-second pause. A
 * second coroutine waits for Unity Ads to be ready and then shows an ad; because Start is itself a
 * coroutine, the two run side by side.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using System.Collections.Generic;

public class Loading : MonoBehaviour {

	IEnumerator Start()
	{
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		StartCoroutine(ShowAdWhenReady());
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevelAsync (LevelSelection_Script.loadedLevelName);
	}

	IEnumerator ShowAdWhenReady()
	{
		while (!Advertisement.IsReady())
			yield return null;
		
		Advertisement.Show();
	}


}
