// Stand-in for the ConsoliAds ad SDK: no ad network behind it, each request is printed. Ad scenes
// that the app's ad setup lists in rewardedVideoScenes play a rewarded video to its end at once.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    public static event Action onRewardedVideoAdCompletedEvent;
    public List<int> rewardedVideoScenes = new List<int>();

    public void ShowAd(int sceneIndex)
    {
        Debug.Log("ConsoliAds ShowAd " + sceneIndex);
        if (rewardedVideoScenes.Contains(sceneIndex))
        {
            Debug.Log("ConsoliAds rewarded video completed");
            onRewardedVideoAdCompletedEvent?.Invoke();
        }
    }

    public void showAdmobBanner() => Debug.Log("ConsoliAds showAdmobBanner");
    public void hideAdmobBanner() => Debug.Log("ConsoliAds hideAdmobBanner");
    public void hideAllAds() => Debug.Log("ConsoliAds hideAllAds");
}
