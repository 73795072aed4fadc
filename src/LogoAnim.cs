/*
 * Shows a banner and an interstitial ad unless the "ShowAds" preference is nonzero, turns on the
 * sound object and hides the parent object. This happens when OnAnimEnd runs, or in Awake once the
 * flag is set.
 */
using UnityEngine;

public class LogoAnim : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives this instance and is read by later Awake calls in the same run.
    /// </summary>
    public static bool OnAnimDone = false;

    public GameObject SoundObj;

    void Awake()
    {
        if (OnAnimDone)
        {
            if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
            {
                ConsoliAds.Instance.ShowBanner(9);
            }

            if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
            {
                ConsoliAds.Instance.ShowInterstitial(0);
            }

            SoundObj.SetActive(true);
            transform.parent.gameObject.SetActive(false);
        }
    }

    void CallAd()
    {

    }

    void OnAnimEnd()
    {
        if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowBanner(9);
        }

        if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(0);
        }

        // Set before hiding the parent so any later Awake takes the early branch.
        OnAnimDone = true;
        SoundObj.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }

}
