using UnityEngine;

public class Page_Vip : Window
{
    private static Page_Vip _inst;
    public static Page_Vip inst
    {
        get
        {
            if (_inst == null)
            {
                var go = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath);
                _inst = go.AddComponent<Page_Vip>();
            }
            return _inst;
        }
    }

    private static string UIPath { get { return "Page_Vip"; } }

    /// <summary>
    /// The VIP subscription was bought: the player is VIP from now on (kept by PlayerInfo), so
    /// CacheDate.CheckVip pays the daily diamonds on each new day.
    /// </summary>
    public void BuyCallBack()
    {
        SingerObject<PlayerInfo>.inst.IsVip = true;
    }
}
