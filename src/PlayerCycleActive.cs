/*
 * On Awake, logs PlayerSelection_Script.BIKEIndex and activates the PlayerCycle entry at that
 * index, which must be in range.
 */
using UnityEngine;

public class PlayerCycleActive : MonoBehaviour
{
    public GameObject[] PlayerCycle;

    private void Awake()
    {
        Debug.Log(PlayerSelection_Script.BIKEIndex);
        this.PlayerCycle[PlayerSelection_Script.BIKEIndex].SetActive(true);
    }
}
