/// <summary>
/// Shop discount in percent per map; nothing gives one, so it is 0.
/// </summary>
public class DiscountManager : SingerObject<DiscountManager>
{
    public int GetDiscount(SceneThingManager.BigMapType bmt)
    {
        return 0;
    }
}
