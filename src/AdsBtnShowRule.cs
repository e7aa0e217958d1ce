/*
 * Decides when the ad button may appear: only once ads_BuyTime has passed since the last ad use,
 * and only while a video is ready.
 */
using UnityEngine;

public class AdsBtnShowRule : SingerObject<AdsBtnShowRule>
{
    public string SAVE_KEY = Application.productName + "AdsBtnShowRule";

    public long prevShow;

    private int ads_BuyTime;

    private long nextShowTime;

    private bool canShow;

    public void Init()
    {
        ads_BuyTime = CTProjectEntry.gameSetting.ads_BuyTime;
        prevShow = 0L;
        // If the saved value is missing or unparsable, prevShow ends as 0, so the button is due at
        // once.
        long.TryParse(PlayerPrefs.GetString(SAVE_KEY), out prevShow);
        nextShowTime = prevShow + ads_BuyTime;
    }

    public void UseAdsTimes()
    {
        prevShow = UtilsTime.GetNowSecond();
        nextShowTime = prevShow + ads_BuyTime;
        // This does not persist the new time; Save must be called for that.
        canShow = false;
    }

    public bool CanShowAdsBtn()
    {
        // Once canShow is true it stays true until UseAdsTimes.
        if (!canShow)
        {
            canShow = (UtilsTime.GetNowSecond() >= nextShowTime);
        }

        return canShow && SingerObject<TempAdsManager>.inst.IsReadyVideo();
    }

    public void Save()
    {
        PlayerPrefs.SetString(SAVE_KEY, string.Empty + prevShow);
    }
}
