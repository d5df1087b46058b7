/*
 * Pays the end-of-mission reward each time this object is enabled. It reads the stored level index
 * SelectLevel and adds a level bonus to the stored TotalCoins, plus ten coins per whole second of
 * BombDisposeTimer.activationTime. It then moves SelectLevel on by one and writes 1 to a further
 * Level key. missionCompleteBonus is static and keeps the bonus from the most recent enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionComplete : MonoBehaviour {

	public static int missionCompleteBonus = 0;

	void OnEnable () {
		// Cleared first so that a SelectLevel outside 0 to 8 leaves the bonus at 0 rather than the
		// previous mission's value; such values also add no coins.
		missionCompleteBonus = 0;
		// The cast truncates toward zero, so 12.7 seconds gives 12 and adds 120 coins.
		int timeBonus = (int)BombDisposeTimer.activationTime;

		// The bonus is 200 times (SelectLevel + 1): level 2 with a time bonus of 12 sets 600 and
		// adds 600 + 120 = 720 coins.
		if(PlayerPrefs.GetInt("SelectLevel") == 0){
			missionCompleteBonus = 200;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 1){
			missionCompleteBonus = 400;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 2){
			missionCompleteBonus = 600;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 3){
			missionCompleteBonus = 800;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 4){
			missionCompleteBonus = 1000;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 5){
			missionCompleteBonus = 1200;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 6){
			missionCompleteBonus = 1400;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 7){
			missionCompleteBonus = 1600;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}
		else if(PlayerPrefs.GetInt("SelectLevel") == 8){
			missionCompleteBonus = 1800;
			PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + missionCompleteBonus + (timeBonus*10));
		}

		// Level 8 is the last that advances. From SelectLevel 2 the key becomes 3 and Level4 is
		// set to 1, because the key is built from the already incremented value.
		if(PlayerPrefs.GetInt("SelectLevel") < 8){
			PlayerPrefs.SetInt("SelectLevel", PlayerPrefs.GetInt("SelectLevel")+1);
			PlayerPrefs.SetInt("Level"+(PlayerPrefs.GetInt("SelectLevel") + 1), 1);
		}
	}
}
