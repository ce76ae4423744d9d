using UnityEngine;
using System.Collections;
using System;
using System.Globalization;

/// <summary>
/// Rewarded video button, visible only while daily views remain and an ad is ready.
/// </summary>
public class VideoADButton : DCAnimSimpleObject {

    UserData userData;
    /// <summary>
    /// Skips the first OnEnable, which runs right after Awake before the server check finishes; the
    /// coroutine sets visibility instead.
    /// </summary>
    bool isFirst = false;

    void Awake()
    {
        userData = GameControl.Instance.userData;
        StartCoroutine("dailyServerCheck");
    }

    void OnEnable()
    {
        if (isFirst)
        {
            if (userData.AdRubyNum > 0)
            {
                gameObject.SetActive(UnityAdsHelper.isReady(null));
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        isFirst = true;
    }
    
    public void ButtonActShowVideo()
    {
        // The button can still be up while the server check is pending; no views left, no ad.
        if (userData.AdRubyNum <= 0) return;
        UnityAdsHelper.ShowAd(null, true);
        // Both result handlers unsubscribe both events, so each showing rewards or reports once.
        UnityAdsHelper.OnADFinished.OnAction += ADFinished;
        UnityAdsHelper.OnADFailed.OnAction += ADFailed;
        // Hiding the button blocks a second tap while the ad plays.
        gameObject.SetActive(false);
    }

    void ADFinished()
    {
        UnityAdsHelper.OnADFinished.OnAction -= ADFinished;
        UnityAdsHelper.OnADFailed.OnAction -= ADFailed;
        // A finished view uses one daily view and grants 5 rubies.
        userData.AdRubyNum--;
        userData.RubyNum += 5;
        DCObjectProvider.Instance.startupObject(DCObjectType.rubyAddMsg, "success");
        GameControl.Instance.saveUserData();
    }

    void ADFailed()
    {
        UnityAdsHelper.OnADFinished.OnAction -= ADFinished;
        UnityAdsHelper.OnADFailed.OnAction -= ADFailed;
        DCObjectProvider.Instance.startupObject(DCObjectType.rubyAddMsg, "faild");
    }

    IEnumerator dailyServerCheck()
    {
        UnityEngine.WWW www = new UnityEngine.WWW("http://gameserver.example/game/date.php");      
        
        yield return www;
        
        // The server answers MM/dd/yyyy, read the same way whatever the device's culture.
        if (!string.IsNullOrEmpty(www.error) || !DateTime.TryParse(www.text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime ServerDT))
        {
            // On a request error or an answer that is no date the button stays hidden and the
            // daily count is not reset.
            gameObject.SetActive(false);
            yield break;
        }

        // The date part as OADate is a whole day number; a larger value than the stored one means
        // a new day, which restores 3 views.
        double serverTime = ServerDT.Date.ToOADate();
        if (serverTime > userData.DailyAdDay)
        {
            userData.AdRubyNum = 3;
            userData.DailyAdDay = serverTime;
            GameControl.Instance.saveUserData();
        }
        
        if (userData.AdRubyNum > 0)
        {
            gameObject.SetActive(UnityAdsHelper.isReady(null));
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
