/*
 * Returns false for every point, so the UI raycaster skips this object's graphic and touches pass
 * through to whatever lies beneath.
 */
using UnityEngine;
using UnityEngine.UI;

public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter {
	
	public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) {
		return false;
	}
}
