/*
 * Counts laps and decides the race result at the finish-line trigger that carries this component.
 * Every collider that enters adds to Knockout_Cycle.Counter, while Lnum rises only for the
 * Player-tagged swimmer during a live race. When a collider whose name contains "Player" brings
 * Lnum up to GuiController.totalLaps, the crossing count sets either missionComplete or gameOver.
 * PlayerPosition, shown by GuiController, is the number of crossings in that last lap up to and
 * including the player's.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapSystem : MonoBehaviour {
	
	public Text Lapcounter;
	/// <summary>
	/// The lap count and place are static and persist across scene loads, so Start resets them
	/// along with the shared crossing counter.
	/// </summary>
	public static int Lnum;
	public static int PlayerPosition;

	void Start ()
    {
        Lnum = 0;
        PlayerPosition = 0;
        Knockout_Cycle.Counter = 0;
		// Shows only the total until the first Update replaces it with "Lnum/total".
		Lapcounter.text = (GuiController.totalLaps)+"";
	}
	
	void OnTriggerEnter (Collider col)
    {
        // Every swimmer's crossing counts, so each swimmer in the race passes the line once per lap:
        // six, less the rivals that a championship has knocked out and hidden.
        Knockout_Cycle.Counter++;
        Debug.Log(col.name + ":Knock :" + Knockout_Cycle.Counter + ":PlayerPos : " + PlayerPosition + "GuiController.totalLaps:" + GuiController.totalLaps + "Lnum:" + Lnum);
        // Once the race has ended, no further laps are counted, and Update then disables this
        // collider.
        if (col.transform.tag == "Player" && !GuiController.missionComplete && !GuiController.gameOver)
		{
			Lnum++;
		}
        if (LevelSelection_Script.modeSelection == "ChampionShip")
        {
            Debug.Log("GuiController.totalLaps :" + GuiController.totalLaps + "Lnum :"+ Lnum);
            // The result check tests the object's name, while the lap count above tests its tag,
            // so the player object needs both.
            if (GuiController.totalLaps == Lnum && (col.gameObject.name.Contains("Player")))
            {
                // Knockout_Cycle hides the rival of each of these keys that is set.
                int swimmers = 6 - PlayerPrefs.GetInt("Cycle 2") - PlayerPrefs.GetInt("Cycle 4") - PlayerPrefs.GetInt("Cycle 3") - PlayerPrefs.GetInt("Cycle 5");
                // (swimmers - 1) * (Lnum - 1) + Lnum equals swimmers * (Lnum - 1) + 1, so the win
                // is exactly the case where the place below works out to 1. For example, with one
                // rival out, five swimmers on lap 2 need a count of 6.
                if (Knockout_Cycle.Counter == ((swimmers - 1) * (Lnum - 1) + Lnum))
                {
                    GuiController.missionComplete = true;
                }
                else
                {
                    GuiController.gameOver = true;
                }
                // Place is this lap's crossings: total 9 on lap 2 with six swimmers gives 9-6=3rd.
                if(Lnum > 1)
                {
                    PlayerPosition = Knockout_Cycle.Counter - swimmers*(Lnum - 1);
                }
                else
                {
                    // With a single lap nothing is subtracted, so the raw crossing count is the
                    // place.
                    PlayerPosition = Knockout_Cycle.Counter;
                }
                
                Debug.Log("PlayerLabel Pos : " + PlayerPosition);
            }
        }
        if (LevelSelection_Script.modeSelection == "FreeStyle")
        {
            // Free style counts six swimmers, since Knockout_Cycle hides rivals only in
            // championship mode. With three laps, a win needs a count of 5*2+3 = 13, and the place
            // is 13 - 12 = 1.
            if (GuiController.totalLaps == Lnum && (col.gameObject.name.Contains("Player")))
            {
                //5*(lnum-1) + lnum// 10+2
                if (Knockout_Cycle.Counter == (5 * (Lnum - 1) + Lnum))
                {
                    GuiController.missionComplete = true;
                }
                else
                {
                    GuiController.gameOver = true;
                }
                if (Lnum > 1)
                {
                    PlayerPosition = Knockout_Cycle.Counter - 6 * (Lnum - 1);
                }
                else
                {
                    PlayerPosition = Knockout_Cycle.Counter;
                }

                Debug.Log("PlayerLabel Pos : " + PlayerPosition);
            }
        }
	}



    /// <summary>
    /// Disabling the trigger once either flag is set stops later crossings from changing Counter,
    /// the place or the result.
    /// </summary>
    void Update()
    {
        if(GuiController.gameOver || GuiController.missionComplete)
        {
            transform.GetComponent<Collider>().enabled = false;
        }
        Lapcounter.text = Lnum + "/" + GuiController.totalLaps + "";
    }
}
