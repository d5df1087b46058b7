using SplineUtilities;
using UnityEngine;

/// <summary>
/// Moves a rival along its own spline as PlayerAnimator moves the player, at its own speed and
/// without taps.
/// </summary>
public class AIAnimator : MonoBehaviour
{
    public Spline spline;
    public float passedTime;
    public float rotationOffset;
    public WrapMode wrapMode = WrapMode.Once;
    public float speed = 1f;

    private void FixedUpdate()
    {
        float wrapTime = SplineUtils.WrapValue(this.passedTime, 0f, 1f, this.wrapMode);
        this.passedTime += Time.fixedDeltaTime * this.speed;
        base.transform.rotation = this.spline.GetOrientationOnSpline(SplineUtils.WrapValue(this.passedTime + this.rotationOffset, 0f, 1f, this.wrapMode));
        base.transform.position = this.spline.GetPositionOnSpline(wrapTime) - (base.transform.right * (this.spline.GetCustomValueOnSpline(wrapTime) * 0.5f));
    }
}
