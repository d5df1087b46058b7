/*
 * Runs the race-start countdown. FixedUpdate counts timeRemaining down from 5. OnGUI, scaled to a
 * 1024 by 768 reference, keeps the player and the five AI racers disabled while more than 1 second
 * remains, and draws the whole seconds once 4 or fewer remain. Below 1 second it enables them,
 * sets padle_anim for PlayerAnimator, shows GO!! and hides itself half a second later.
 */
using UnityEngine;

public class Start_timer : MonoBehaviour
{
    public static bool start;
    public Vector3 scale;
    public float originalWidth = 1024f;
    public float originalHeight = 768f;
    private int timeint;
    public GUIStyle font;
    public static bool off;
    public bool hidetimer;
    private float timeRemaining = 5f;
    public GameObject Cam;
    public GameObject PlayerCycle;
    public static bool padle_anim;

    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this counts physics time;
        // the int cast truncates, so 3.6 shows 3.
        this.timeRemaining -= Time.deltaTime;
        this.timeint = (int) this.timeRemaining;
    }

    private void off_time()
    {
        this.hidetimer = true;
    }

    private void OnGUI()
    {
        // On a 2048 by 1536 screen both factors are 2, so the label keeps its place and size
        // relative to the reference layout.
        this.scale.x = Screen.width / this.originalWidth;
        this.scale.y = Screen.height / this.originalHeight;
        this.scale.z = 1f;
        Matrix4x4 matrix = GUI.matrix;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
        if (!this.hidetimer)
        {
            if (this.timeRemaining > 1f)
            {
                GameObject.FindWithTag("Player").GetComponent<PlayerAnimator>().enabled = false;
                Start_timer.start = false;
                if (this.timeRemaining <= 4f)
                {
                    Start_timer.padle_anim = false;
                    if (!GuiController.pause)
                    {
                        // Shows 3 from just under 4 down to 3, and so on down to 1 between 2 and
                        // 1; the label is skipped while the game is paused.
                        GUI.Label(new Rect((this.originalWidth / 2f) - 50f, (this.originalHeight / 2f) - 50f, 50f, 50f), this.timeint.ToString(), this.font);
                    }
                }
            }
            else
            {
                GameObject.FindWithTag("Player").GetComponent<PlayerAnimator>().enabled = true;
                Start_timer.padle_anim = true;
                GUI.Label(new Rect((this.originalWidth / 2f) - 50f, (this.originalHeight / 2f) - 50f, 50f, 50f), " GO!! ", this.font);
                // OnGUI can run several times a frame, so this branch, with its enables and Invoke
                // calls, repeats until off_time sets hidetimer about half a second later.
                base.Invoke("off_time", 0.5f);
                //Bot stuff here....
                GameObject.Find("Peggy_Changed (1)").GetComponent<AIAnimator>().enabled = true;
                GameObject.Find("Peggy_Changed (2)").GetComponent<AIAnimator>().enabled = true;
                GameObject.Find("Peggy_Changed (3)").GetComponent<AIAnimator>().enabled = true;
                GameObject.Find("Peggy_Changed (4)").GetComponent<AIAnimator>().enabled = true;
                GameObject.Find("Peggy_Changed (5)").GetComponent<AIAnimator>().enabled = true;
                this.PlayerCycle.GetComponent<PlayerAnimator>().enabled = true;
                if (this.timeRemaining <= 5f)
                {
                    this.Cam.SetActive(true);
                }
            }
        }
        GUI.matrix = matrix;
    }

    private void Start()
    {
        // Static flags keep their values across scene loads, so they are cleared here; the racers
        // stay disabled until the countdown reaches 1.
        Start_timer.padle_anim = false;
        this.hidetimer = false;
        this.timeint = 0;
        Start_timer.off = false;
        this.PlayerCycle = GameObject.FindGameObjectWithTag("Player");
        GameObject.Find("Peggy_Changed (1)").GetComponent<AIAnimator>().enabled = false;
        GameObject.Find("Peggy_Changed (2)").GetComponent<AIAnimator>().enabled = false;
        GameObject.Find("Peggy_Changed (3)").GetComponent<AIAnimator>().enabled = false;
        GameObject.Find("Peggy_Changed (4)").GetComponent<AIAnimator>().enabled = false;
        GameObject.Find("Peggy_Changed (5)").GetComponent<AIAnimator>().enabled = false;
        this.PlayerCycle.GetComponent<PlayerAnimator>().enabled = false;
    }
}
