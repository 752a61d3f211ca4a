/*
 * Connects the game to Unity Ads. Start registers this object as listener, initializes the SDK,
 * then polls until the banner placement is ready and shows it at top centre. A rewarded video may
 * be watched once per game day. Its finish callback grants 40000 money and clears
 * GameInformation.isAbleViewVideoAd, which TimeManager sets again at each day end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAd : MonoBehaviour, IUnityAdsListener
{
    public InfoMessage message;
    static private UnityAd instance;
    static public UnityAd Instance
    {
        get
        {
            // Resolved lazily from the GameObject named "gm" on first access; later calls reuse
            // the cached component.
            if (instance == null)
            {
                instance = GameObject.Find("gm").GetComponent<UnityAd>();
            }
            return instance;
        }
    }
    private string gameId = "YOUR_GAME_ID";
    private const string bannerId = "banner";
    private const string rewardedVideoId = "rewardedVideo";
    private const string adId = "video";
    private bool testMode = false;
    // Start is called before the first frame update
    void Start()
    {
        Advertisement.AddListener(this);
        Advertisement.Initialize(gameId, testMode);
        Advertisement.Banner.SetPosition(BannerPosition.TOP_CENTER);
        StartCoroutine(ShowBannerWhenReady());
    }

    public void ShowRewardedVideo()
    {
        // While the flag is false, an info message is shown and no ad is requested.
        if(GameInformation.isAbleViewVideoAd)
            Advertisement.Show(rewardedVideoId);
        else
        {
            message.ShowInfoText("하루가 지나야 합니다.!");
        }
    }

    public void ShowAd()
    {
        Advertisement.Show(adId);
    }
    public void HideAd()
    {
        Advertisement.Banner.Hide(false);
    }

    public void OnUnityAdsReady(string placementId)
    {
    }

    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        // Only a completed view of the rewarded placement pays; skipped or failed views, and the
        // plain video placement, change nothing.
        if (showResult == ShowResult.Finished)
        {
            if (placementId == rewardedVideoId)
            {
                GameInformation.isAbleViewVideoAd = false;
                GameInformation.AddOrMinusMoney(40000);
        }
        }
    }
    IEnumerator ShowBannerWhenReady()
    {
        while (!Advertisement.IsReady(bannerId))
        {
            yield return new WaitForSeconds(0.5f);
        }
        Advertisement.Banner.Show(bannerId);
    }

    public void OnUnityAdsDidError(string message)
    {
    }
    public void OnUnityAdsDidStart(string placementId)
    {
    }
}
