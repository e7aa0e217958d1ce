using UnityEngine;

/// <summary>
/// Short banner over the battle. type 0: a new level begins (after a boss win above level 3), the
/// next battle starts; type 1: the boss comes. It hides itself after showTime seconds.
/// </summary>
public class BossWarningWindow : BossWarningWindowAutoProduce
{
    static BossWarningWindow _inst;

    static string UIPath
    {
        get { return "BossWarningWindow"; }
    }

    public static BossWarningWindow inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<BossWarningWindow>();
            }
            return _inst;
        }
    }

    float showTime = 2f;

    public void ShowNewScene(int type)
    {
        Show();
        bool isBoss = type == 1;
        bossComeOn.gameObject.SetActive(isBoss);
        new_scene.gameObject.SetActive(!isBoss);
        if (isBoss)
        {
            UtilsNGUI.PlayTween(ta_boss);
            UtilsNGUI.PlayTween(ts_boss);
        }
        else
        {
            UtilsNGUI.PlayTween(ta_new);
            UtilsNGUI.PlayTween(ts_new);
            GameWindow.inst.PlayNewSceneEff();
            SingerMonoObject<BattleManager>.inst.EnterBattle((int)SingerObject<GameSceneManager>.inst.curMap, -1, false, BattleManager.BattleType.Normal, false);
            GameWindow.inst.ChangeScene();
        }
        CancelInvoke("hideWindow");
        Invoke("hideWindow", showTime);
    }

    void hideWindow()
    {
        Hide();
    }
}
