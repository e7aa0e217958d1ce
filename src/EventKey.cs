/// <summary>
/// Names of the events sent through EventDispatcher.
/// </summary>
public class EventKey
{
    public static string OnItemCountChange = "OnItemCountChange";
    public static string OnUseItem = "OnUseItem";
    public static string OnSpinHide = "OnSpinHide";
    public static string LevelUpPrince = "LevelUpPrince";
    public static string CheckTaskCanComplete = "CheckTaskCanComplete";
    public static string NotifyTaskComplete = "NotifyTaskComplete";
}
