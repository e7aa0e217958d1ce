using UnityEngine;

public class Page_LevelUp : Window
{
    private static Page_LevelUp _inst;
    public static Page_LevelUp inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_LevelUp>();
            }
            return _inst;
        }
    }

    private static string UIPath { get { return "Page_LevelUp"; } }

    /// <summary>
    /// Reached by CacheDate.AdsType.LevelUp, which nothing in the game sets: clears the ad type and
    /// closes the page.
    /// </summary>
    public void AdsCallBack()
    {
        CacheDate.instance.adsType = CacheDate.AdsType.Null;
        Hide();
    }
}
