/*
 * Turns a held speed button into a static speed value. SpeedButtonDown and SpeedButtonUp set
 * SpeedBool. Update raises timeGame by twice the smoothed frame time while held, up to about 5, or
 * lowers it while released, and maps timeGame to speed tiers.
 */
using SplineUtilities;
using UnityEngine;
using UnityEngine.UI;

public class TouchButtonlogic : MonoBehaviour
{
	/// <summary>
	/// Static, so every instance writes the same value and any reader sees the latest one.
	/// </summary>
	public static float speed;
	public float timeGame;
	public bool SpeedBool;

    private void Start()
    {
        speed = 0f;
    }

    private void Update()
    {
        if (!this.SpeedBool)
        {
            // Decay stops once timeGame drops below 0, so it can rest slightly negative with speed
            // at 0.
            if (this.timeGame >= 0f)
            {
                this.timeGame -= Time.smoothDeltaTime * 2f;
                // speed is 0 up to 0.5, 4 up to 0.7, 6 up to 1, 8 up to 2 and 12 up to 3. Above 3 it
                // keeps the previous value.
                if (this.timeGame <= 0.5f)
                {
                    speed = 0f;
                }
                else if (this.timeGame <= 0.7f)
                {
                    speed = 4f;
                }
                else if (this.timeGame <= 1f)
                {
                    speed = 6f;
                }
                else if (this.timeGame <= 2f)
                {
                    speed = 8f;
                }
                else if (this.timeGame <= 3f)
                {
                    speed = 12f;
                }
            }
        }
        else if (this.SpeedBool && (this.timeGame <= 5f))
        {
            // Holding for one second from 0 reaches 2 and speed 8. Past 3 speed stays 12, and
            // after release it only changes once timeGame falls back to 3.
            this.timeGame += Time.smoothDeltaTime * 2f;
            if (this.timeGame <= 0.5f)
            {
                speed = 0f;
            }
            else if (this.timeGame <= 0.7f)
            {
                speed = 4f;
            }
            else if (this.timeGame <= 1f)
            {
                speed = 6f;
            }
            else if (this.timeGame <= 2f)
            {
                speed = 8f;
            }
            else if (this.timeGame <= 3f)
            {
                speed = 12f;
            }
        }
    }

    public void SpeedButtonDown()
    {
        this.SpeedBool = true;
    }

    public void SpeedButtonUp()
    {
        this.SpeedBool = false;
    }
}
