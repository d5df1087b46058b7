/*
 * Each enable plays a camera intro: Cams[0] for 2 s, then Cams[1] and Cams[2] for 1.5 s each,
 * after which cameraMain is left on.
 */
using System.Collections;
using UnityEngine;

public class Switch_Cam : MonoBehaviour
{
    public GameObject[] Cams;
    public GameObject cameraMain;

    private IEnumerator CamPos()
    {
        this.Cams[0].SetActive(true);
        yield return new WaitForSeconds(2f);
        this.Cams[0].SetActive(false);
        this.Cams[1].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        this.Cams[1].SetActive(false);
        this.Cams[2].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        this.Cams[2].SetActive(false);
        this.cameraMain.SetActive(true);
    }

    private void OnEnable()
    {
        // Deactivating the object stops the coroutine, and a later enable restarts it from
        // Cams[0].
        base.StartCoroutine("CamPos");
    }
}
