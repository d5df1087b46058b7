/*
 * Chooses the swimmer's starting animation. On Start it clears Idle and, in ChampionShip mode,
 * sets exactly one of five stroke bools from the stored round: 1 Swimming, 2 Scuba swim, 3 Breast
 * stroke, 4 Back stroke, 5 Butterfly. Any other round or mode sets none of them. A delayed call to
 * onn then turns Swimming on.
 */
using UnityEngine;

public class Play_Animation : MonoBehaviour
{
    public Animator anim;

    private void Start()
    {
        // Replaces whatever Animator was assigned in the inspector with the one on this object,
        // which must exist.
        this.anim = base.transform.GetComponent<Animator>();
        this.anim.SetBool("Idle", false);
        // Scheduled before the round check. Because onn sets Swimming true about 3.37 s later
        // without clearing the others, rounds 2 to 5 end up with both Swimming and that round's
        // stroke true.
        base.Invoke("onn", 3.3695f);
        if (LevelSelection_Script.modeSelection == "ChampionShip")
        {
            if (PlayerPrefs.GetInt("round") == 1)
            {
                this.anim.SetBool("Swimming", true);
                this.anim.SetBool("Scuba swim", false);
                this.anim.SetBool("Breast stroke", false);
                this.anim.SetBool("Back stroke", false);
                this.anim.SetBool("Butterfly", false);
            }
            else if (PlayerPrefs.GetInt("round") == 2)
            {
                this.anim.SetBool("Swimming", false);
                this.anim.SetBool("Scuba swim", true);
                this.anim.SetBool("Breast stroke", false);
                this.anim.SetBool("Back stroke", false);
                this.anim.SetBool("Butterfly", false);
            }
            else if (PlayerPrefs.GetInt("round") == 3)
            {
                this.anim.SetBool("Swimming", false);
                this.anim.SetBool("Scuba swim", false);
                this.anim.SetBool("Breast stroke", true);
                this.anim.SetBool("Back stroke", false);
                this.anim.SetBool("Butterfly", false);
            }
            else if (PlayerPrefs.GetInt("round") == 4)
            {
                this.anim.SetBool("Swimming", false);
                this.anim.SetBool("Scuba swim", false);
                this.anim.SetBool("Breast stroke", false);
                this.anim.SetBool("Back stroke", true);
                this.anim.SetBool("Butterfly", false);
            }
            else if (PlayerPrefs.GetInt("round") == 5)
            {
                this.anim.SetBool("Swimming", false);
                this.anim.SetBool("Scuba swim", false);
                this.anim.SetBool("Breast stroke", false);
                this.anim.SetBool("Back stroke", false);
                this.anim.SetBool("Butterfly", true);
            }
        }
    }

    private void onn()
    {
        this.anim.SetBool("Swimming", true);
    }
}
