using UnityEngine;

/// <summary>
/// 打点统计类
/// 自定义下列枚举类型，将不同的打点输入到参数中即可
/// </summary>
public class AnalyticsManager : SingerObject<AnalyticsManager>
{
    /// <summary>
    /// Each value stands for one kind of event passed to SendAnalytics.
    /// </summary>
    public enum AnalyticsType
    {
        Install,//安装游戏
        EnterApp,//进入游戏
        ClickBanner,//点击banner
        ClickVideo,//点击视频
        Score,//获得得分
        GameTime,//游戏时间
        GameTimes,//推送次数
        StopTimes,//游戏次数
    }

    /// <summary>
    /// 上传统计
    /// </summary>
    public void SendAnalytics(AnalyticsType type, int value)
    {
    }
}
