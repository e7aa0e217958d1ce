using UnityEngine;

/// <summary>
/// The wait screen of a store purchase; IAPManager hides it when the store answers.
/// </summary>
public class Purchase_Loading : Window
{
    private static Purchase_Loading _inst;
    public static Purchase_Loading inst
    {
        get
        {
            if (_inst == null)
            {
                var go = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath);
                _inst = go.AddComponent<Purchase_Loading>();
            }
            return _inst;
        }
    }

    private static string UIPath { get { return "Purchase_Loading"; } }
}
