/// <summary>
/// Takes back a BownEffect whose play has ended: it is hidden.
/// </summary>
public class BownManager : SingerObject<BownManager>
{
    public void ReturnPool(BownEffect effect)
    {
        effect.gameObject.SetActive(false);
    }
}
