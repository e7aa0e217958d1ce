using UnityEngine;

/// <summary>
/// One-shot effects: PlayEffectOnece puts a copy of the effect under parent at pos and destroys it
/// after effectTime seconds.
/// </summary>
public class EffectManager : SingerObject<EffectManager>
{
    public float effectTime = 1f;

    private GameObject _hechengEff;

    /// <summary>
    /// The merge effect prefab "eff_hecheng".
    /// </summary>
    public GameObject hechengEff
    {
        get
        {
            if (_hechengEff == null)
            {
                _hechengEff = SingerObject<AssetsManager>.inst.Load<GameObject>("eff_hecheng");
            }
            return _hechengEff;
        }
    }

    public void PlayEffectOnece(GameObject eff, GameObject parent, Vector3 pos)
    {
        GameObject go = Object.Instantiate(eff);
        go.SetParent(parent);
        go.transform.position = pos;
        go.SetActive(true);
        Object.Destroy(go, effectTime);
    }
}
