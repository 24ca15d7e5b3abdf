/*
 * Handles menu buttons for sharing, rating and banner ads. It hides the remove-ads button once the
 * remove-ad flag is stored as 1. Awake checks the flag at load, and Update keeps polling each
 * frame until the flag appears, then hides the button and stops polling by clearing check.
 */
using UnityEngine;

public class RateShareMore : MonoBehaviour
{
    public GameObject RemoveAdsBatn;
    bool check = true;
    void Awake()
    {
        if (PlayerPrefManager.GetRemoveAd() == 1)
        {
            RemoveAdsBatn.SetActive(false);
            check = false;
        }
    }

    public void ShareNow()
    {
        // The shared text reports the current cash total as the best score.
        SocialNetworks.ShareURL(
            "Real Drift Track Racing 2018 "
            + "\nMy Best Score: "
            + PlayerPrefManager.GetCurrentCash()
            + "\n\nDownload Now for Free!",
            "https://play.google.com/store/apps/details?id=com.example.racinggame"
            );
    }
    public void CurrentRateNow()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.racinggame");
    }
    public void MoreGame()
    {

    }
    public void ShowBannerForStart()
    {
        AdsManager.Instance.showBanner();
    }
    public void Hidebanner()
    {
        AdsManager.Instance.hideBanner();
    }
    void Update()
    {
        if (check && PlayerPrefManager.GetRemoveAd() == 1)
        {
            RemoveAdsBatn.SetActive(false); check = false;
        }
    }
}
