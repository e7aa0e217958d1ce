/*
 * A lazily created single instance whose onPlayEffHeCheng plays EffectManager's hechengEff once,
 * at the zero position under UIManager's messageParent. Every call starts a new play.
 */
using UnityEngine;

/// <summary>
/// Plays the merge effect on the message layer.
/// </summary>
public class EffHeCheng
{
    private static EffHeCheng _instance;

    public static EffHeCheng instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new EffHeCheng();
            }
            return _instance;
        }
    }

    public void onPlayEffHeCheng()
    {
        EffectManager effects = SingerObject<EffectManager>.inst;
        effects.PlayEffectOnece(effects.hechengEff, SingerObject<UIManager>.inst.messageParent, Vector3.zero);
    }
}
