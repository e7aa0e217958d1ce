public class TaskManagerDriver
{
    /// <summary>
    /// Member order fixes each underlying int, so inserting or reordering shifts every later value.
    /// </summary>
    public enum TaskType
    {
        LoginDay,
        C2,
        C3,
        C4, //累计游戏场次  
        C5,
        C6, //累计连击数
        C7,
        C8, //邀请好友
        C9,
        C10, //累计通关->累计步数
        C11, //通关连续步数 
        C15, //观看视频次数
        C19, //累计使用冰墩墩道具
        C22,
        C25, //累计使用冬奥元素道具
        C28,
        C31, //累计使用冰壶道具
        C34, //九宫格界面界面内等级
        C47, //阅览图鉴
        C40, //进入九宫格系统次数
        C43, //累计完成步数
        C46, //活动完成奖励领取次数
        PassLvl,      //通关指定的关卡
        C49,  //谢尔曼界面点击次数
        GameTimes,
    }
}
