// Stand-in for the ad SDK's reward-ad script on the object "BUAd" (an ad service, not rebuilt):
// showing a reward ad reports it as watched at once.
using UnityEngine;

public class Example : MonoBehaviour
{
    public void ShowRewardAd()
    {
        GameLogic2.ViewAdSuccess();
    }
}
