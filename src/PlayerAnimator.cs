/*
 * Moves the player along a spline in fixed steps and turns mouse presses into speed. Each press
 * seen in Update sets a one-step flag, which FixedUpdate consumes to add speedAdded to the base
 * speed; a tap meter in timeGame picks the size of that extra. Update also keeps a separate press
 * counter that, once Start_timer.padle_anim is set, selects which one of five button objects is
 * shown. Start gathers two groups of tagged audio objects and schedules a repeating random mute of
 * the first group.
 */
using SplineUtilities;
using System;
using System.Collections;
using UnityEngine;

public class PlayerAnimator : MonoBehaviour
{
    public Animation playerAnim;
    public Spline spline;
    /// <summary>
    /// Normalised spline parameter; it grows without limit and is mapped into 0 to 1 by wrapMode
    /// before sampling.
    /// </summary>
    public float passedTime;
    public float rotationOffset;
    public bool isCollide;
    public GameObject[] buttonArray;
    private GameObject[] audio1Resources;
    private GameObject[] audio2Resources;
    public float timeGame;
    public bool SpeedBool;
    private int rand;
    public float counter;
    public WrapMode wrapMode = WrapMode.Once;
    public float speed = 1f;
    /// <summary>
    /// Extra speed added on a tapped step. It is read before this step's tier update, so a new tier
    /// takes effect from the next tap.
    /// </summary>
    public float speedAdded = 1f;
    private bool tapped;

    private void AudioSwitching()
    {
        // Random.Range with int bounds excludes the maximum, so rand is 0 or 1 and the first group
        // is muted on about half of the calls.
        this.rand = UnityEngine.Random.Range(0, 2);
        base.StartCoroutine("AudioOneToAudioTwo");
    }

    private IEnumerator AudioOneToAudioTwo()
    {
        if (this.rand == 0)
        {
            for (int i = 0; i <= (this.audio1Resources.Length - 1); i++)
            {
                this.audio1Resources[i].GetComponent<AudioSource>().enabled = false;
            }
        }
        // Waits 8 seconds of scaled time, inside the 10 second repeat period, so each muted spell
        // ends before the next draw.
        yield return new UnityEngine.WaitForSeconds(8f);
        if (this.rand == 0)
        {
            for (int i = 0; i <= (this.audio1Resources.Length - 1); i++)
            {
                this.audio1Resources[i].GetComponent<AudioSource>().enabled = true;
            }
        }
    }

    private void FixedUpdate()
    {
        // wrapTime is sampled before passedTime advances, so position uses the old value while
        // rotation uses the new one plus rotationOffset.
        float wrapTime = SplineUtils.WrapValue(this.passedTime, 0f, 1f, this.wrapMode);
        // Only a press that Update saw begin counts as a boost, in one physics step; holding the
        // button does not.
        if (this.tapped)
        {
            this.tapped = false;
            this.SpeedBool = true;
            // With fixedDeltaTime 0.02, speed 1 and speedAdded 0.02, a tapped step advances
            // 0.0204, against 0.02 for an untapped one.
            this.passedTime += Time.fixedDeltaTime * (this.speed + this.speedAdded);
        }
        else
        {
            this.SpeedBool = false;
            this.passedTime += Time.fixedDeltaTime * this.speed;
        }
        if (this.SpeedBool)
        {
            // Each tapped step raises timeGame by twice the step time, 0.04 at 0.02 s, and the
            // raise stops once timeGame passes 5. Above 1 none of the tiers match, so speedAdded
            // keeps its last value.
            if (this.timeGame <= 5f)
            {
                this.timeGame += Time.fixedDeltaTime * 2f;
                if (this.timeGame <= 0.1f)
                {
                    this.speedAdded = 0.02f;
                }
                else if (this.timeGame <= 0.2f)
                {
                    this.speedAdded = 0.025f;
                }
                else if (this.timeGame <= 0.6f)
                {
                    this.speedAdded = 0.03f;
                }
                else if (this.timeGame <= 0.8)
                {
                    this.speedAdded = 0.035f;
                }
                else if (this.timeGame <= 1f)
                {
                    this.speedAdded = 0.04f;
                }
            }
        }
        else if (!this.SpeedBool)
        {
            // Every untapped step lowers timeGame by the same amount while it is at or above 0. It
            // can therefore end slightly below 0, which still falls in the 0.02 tier.
            if (this.timeGame >= 0f)
            {
                this.timeGame -= Time.fixedDeltaTime * 2f;
            }
            if (this.timeGame <= 0.1f)
            {
                this.speedAdded = 0.02f;
            }
            else if (this.timeGame <= 0.2f)
            {
                this.speedAdded = 0.025f;
            }
            else if (this.timeGame <= 0.6f)
            {
                this.speedAdded = 0.03f;
            }
            else if (this.timeGame <= 0.8f)
            {
                this.speedAdded = 0.035f;
            }
            else if (this.timeGame <= 1f)
            {
                this.speedAdded = 0.04f;
            }
        }
        base.transform.rotation = this.spline.GetOrientationOnSpline(SplineUtils.WrapValue(this.passedTime + this.rotationOffset, 0f, 1f, this.wrapMode));
        // The position is pushed toward the object's left by half the spline's custom value at
        // that point, using the right vector of the rotation just set.
        base.transform.position = this.spline.GetPositionOnSpline(wrapTime) - (base.transform.right * (this.spline.GetCustomValueOnSpline(wrapTime) * 0.5f));
    }

    private void Start()
    {
        this.audio2Resources = GameObject.FindGameObjectsWithTag("AudioFootball");
        // Both groups are looked up once, so objects tagged later are not included.
        this.audio1Resources = GameObject.FindGameObjectsWithTag("Long Range");
        base.InvokeRepeating("AudioSwitching", 6f, 10f);
        this.counter = 0f;
    }

    private void Update()
    {
        // Each press adds 13 times that frame's time while counter is at most 5, about 0.22 at 60
        // frames per second.
        if (Input.GetMouseButtonDown(0))
        {
            // Several presses between two physics steps still give only one boosted step.
            this.tapped = true;
            if (this.counter <= 5f)
            {
                this.counter += 13f * Time.deltaTime;
            }
        }
        else if (this.counter > 0f)
        {
            // Every frame without a new press drains one unit per second, and counter may end
            // slightly below 0.
            this.counter -= Time.deltaTime;
        }
        // Counter up to 1 shows element 0, up to 2 element 1, up to 3 element 2, up to 4 element
        // 3, and above 4 element 4, hiding the rest. buttonArray needs five entries.
        if (Start_timer.padle_anim)
        {
            if (this.counter <= 1f)
            {
                this.buttonArray[0].SetActive(true);
                this.buttonArray[1].SetActive(false);
                this.buttonArray[2].SetActive(false);
                this.buttonArray[3].SetActive(false);
                this.buttonArray[4].SetActive(false);
            }
            else if (this.counter <= 2f)
            {
                this.buttonArray[1].SetActive(true);
                this.buttonArray[0].SetActive(false);
                this.buttonArray[2].SetActive(false);
                this.buttonArray[3].SetActive(false);
                this.buttonArray[4].SetActive(false);
            }
            else if (this.counter <= 3f)
            {
                this.buttonArray[2].SetActive(true);
                this.buttonArray[1].SetActive(false);
                this.buttonArray[0].SetActive(false);
                this.buttonArray[3].SetActive(false);
                this.buttonArray[4].SetActive(false);
            }
            else if (this.counter <= 4f)
            {
                this.buttonArray[3].SetActive(true);
                this.buttonArray[1].SetActive(false);
                this.buttonArray[2].SetActive(false);
                this.buttonArray[0].SetActive(false);
                this.buttonArray[4].SetActive(false);
            }
            else if (this.counter > 4f)
            {
                this.buttonArray[4].SetActive(true);
                this.buttonArray[1].SetActive(false);
                this.buttonArray[2].SetActive(false);
                this.buttonArray[3].SetActive(false);
                this.buttonArray[0].SetActive(false);
            }
        }
    }
}
