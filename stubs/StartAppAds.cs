// Stand-in for the StartApp ad SDK's receiver object: the scripts send it "StartAppShowSplash" and
// "StartAppInterstial" with SendMessage; it prints which ad would show.
using UnityEngine;

public class StartAppAds : MonoBehaviour
{
    void StartAppShowSplash()
    {
        Debug.Log("[ad] StartApp splash showed");
    }

    void StartAppInterstial()
    {
        Debug.Log("[ad] StartApp interstitial showed");
    }
}
