using UnityEngine;

/// <summary>
/// The race clock: counts the seconds a race allows down from GO until the race ends. What is left
/// pays the time bonus.
/// </summary>
public class BombDisposeTimer : MonoBehaviour
{
    public float raceTime = 90f;
    public static float activationTime;

    void Start()
    {
        activationTime = raceTime;
    }

    void Update()
    {
        if (Start_timer.padle_anim && !GuiController.missionComplete && !GuiController.gameOver)
        {
            activationTime -= Time.deltaTime;
            if (activationTime < 0f)
            {
                activationTime = 0f;
            }
        }
    }
}
