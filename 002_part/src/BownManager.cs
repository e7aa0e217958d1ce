using System.Collections.Generic;

/// <summary>
/// Keeps the BownEffects whose play has ended, hidden, for reuse.
/// </summary>
public class BownManager : SingerObject<BownManager>
{
    private List<BownEffect> pool = new List<BownEffect>();

    public void ReturnPool(BownEffect effect)
    {
        effect.gameObject.SetActive(false);
        pool.Add(effect);
    }
}
