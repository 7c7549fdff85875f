/*
 * Each method passes one request straight to Advertisement, using the placement id held in a
 * public field that the Inspector may override. GameManager.ShowRewardedVideoUnityAd reaches
 * ShowRewardBasedVideo. Nothing here waits for an ad or reads its result.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Asks the ad service for the banner, interstitial and rewarded video placements.
/// </summary>
public class UnityAdManager : MonoBehaviour
{
    public string bannerPlacement = "banner";
    public string interstitialPlacement = "video";
    public string rewardedPlacement = "rewardedVideo";

    public void ShowBanner()
    {
        Advertisement.Banner.Show(bannerPlacement);
        Debug.Log("Banner shown");
    }

    public void Destroybanner()
    {
        Advertisement.Banner.Hide(true);
        Debug.Log("Banner destroyed");
    }

    public void ShowInterstitial()
    {
        Advertisement.Show(interstitialPlacement);
    }

    public void ShowRewardBasedVideo()
    {
        Advertisement.Show(rewardedPlacement);
        Debug.Log("Rewarded video asked");
    }
}
