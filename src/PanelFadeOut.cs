/*
 * Activates the assigned fade object once, when this component first starts.
 */
using UnityEngine;

public class PanelFadeOut : MonoBehaviour {
	public GameObject fade;
	void Start () {
		fade.SetActive(true);
	}

}
