/*
 * Flips DogFinalPosition between two local rotations. It starts at (-90, 90, 0), holds that
 * through the first wait, turns to (0, 0, 0) at six seconds, and the coroutine then restarts
 * itself to repeat the cycle.
 */
using UnityEngine;
using System.Collections;

public class Cycle_rotation : MonoBehaviour {

    public GameObject DogFinalPosition;
    // Use this for initialization
	void Start () {
        DogFinalPosition.transform.localEulerAngles = new Vector3(-90, 90, 0);
        StartCoroutine(resetpos());
	}


    IEnumerator resetpos()
    {
        // WaitForSeconds follows Time.timeScale, so the cycle halts while GuiController pauses
        // with a time scale of 0.
        yield return new WaitForSeconds(3f);
        DogFinalPosition.transform.localEulerAngles = new Vector3(-90, 90, 0);
        yield return new WaitForSeconds(3f);
        DogFinalPosition.transform.localEulerAngles =new Vector3(0, 0, 0);
        StartCoroutine(resetpos());
    }
}
