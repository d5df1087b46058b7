using UnityEngine;

using SplineUtilities;
public class MenuPlyer_spline : MonoBehaviour {
	public  Spline spline;						// the spline this object follows
	public  float offSet;						// the offset in position the object takes when following a spline
	public float rotationOffset;
	public  float passedTime;						// time on a spline
	public  WrapMode wrapMode = WrapMode.Once;	// how the time wraps at the ends of the spline
	public float speed = 1f;						// speed that the object moves along the spline

	// UPDATE THE POSITION ALONG THE SPLINE
	
	void FixedUpdate ( ) 
	{
		passedTime += Time.fixedDeltaTime * speed;
		// passedTime grows without bound, and WrapValue folds it into 0..1 according to wrapMode.
		float wrapTime = SplineUtils.WrapValue(passedTime + offSet, 0f, 1f, wrapMode);
		transform.rotation = spline.GetOrientationOnSpline(SplineUtils.WrapValue(passedTime + rotationOffset, 0f, 1f, wrapMode));
		// This runs after the rotation so the sideways shift of half the custom value uses this
		// frame's right vector.
		transform.position = spline.GetPositionOnSpline(wrapTime) - transform.right * spline.GetCustomValueOnSpline(wrapTime) * 0.5f;
	}
}
