/*
 * Shows a role, monster or reward-box figure either as a static NGUI sprite or as a Spine skeleton
 * animation, chosen by IsUseTempSp. ChangeStatus picks the figure from an id, folding negative ids
 * into a few shared ids, loads the matching skeleton data with a fallback, and starts a default
 * animation; Play then switches animations. Spine completion events reach OnComplected, which
 * returns attack and hit animations to idle and reports each finished animation name through
 * OnComplectedEvent. In sprite mode Play reports completion at once. An optional child named dao
 * plays an extra effect on attack while an attack-speed buff is active.
 */
using System;
using Spine;
using UnityEngine;
using Spine.Unity;

public class ThingAnimationComponent : MonoBehaviour
{
    public Action<ThingAnimationComponent, string> OnComplectedEvent;

    public bool IsUseTempSp = true;            //是否使用临时的PNG实现

    public UISprite tempSp;

    public UISprite battleSp;
    public GameObject battleGo;
    public GameObject shadowGo;
    public SkeletonAnimation sp_animation;

    private AnimationState sp_state;
    private GameObject goDao;
    private SkeletonAnimation dao_anima;
    private AnimationState dao_anState;

    private string spPrev;
    private string spPrevActor = "role_";
    private string spPrevEnemy = "monster_";
    private int curRoleId;
    /// <summary>
    /// ChangeStatus and tempChange fold ids below -1000 into -2.
    /// </summary>
    private const int buyIdOffset = 1000;

    [Header("是否奖励宝箱")]
    public bool isAwardBox = false;

    public int intData;

    private MeshRenderer mr;

    void Awake()
    {
        // Reward boxes in skeleton mode subscribe to completion from Awake. ChangeStatus later
        // removes this handler from the old state and adds it to the new one when it swaps
        // skeletons.
        if (isAwardBox && !IsUseTempSp)
        {
            sp_animation.Initialize(true);
            sp_state = sp_animation.state;
            sp_state.Complete += OnComplected;
        }
    }

    void Start()
    {
        // The dao child is looked up only when there are at least five children; otherwise
        // dao_anState stays null and Play skips the effect.
        if (transform.childCount < 5)
        {
            return;
        }
        goDao = transform.Find("dao").gameObject;
        dao_anima = goDao.GetComponent<SkeletonAnimation>();
        dao_anima.Initialize(true);
        dao_anState = dao_anima.state;
    }

    public void ToBattle(bool flag){
        UtilsGameObject.SetActive(battleGo, flag);
        if (IsUseTempSp)
        {
            UtilsGameObject.SetActive(tempSp, !flag);
        }
        else if (curRoleId != 0)
        {
            // In skeleton mode with no role loaded (curRoleId 0), the skeleton stays as it is
            // regardless of flag.
            UtilsGameObject.SetActive(sp_animation, !flag);
        }
    }

    public void SetDepth(int depth) {
        if (IsUseTempSp)
        {
            if (tempSp != null)
            {
                tempSp.depth = depth;
            }
        }
        else
        {
            if (mr == null && sp_animation != null)
            {
                // The MeshRenderer is fetched once and cached. In skeleton mode, depth sets its
                // sorting order rather than an NGUI depth.
                mr = sp_animation.GetComponent<MeshRenderer>();
            }
            if (mr != null)
            {
                mr.sortingOrder = depth;
            }
        }
    }

    public void ChangeStatus(int id, string aniName = null, bool isBoss = false)
    {
        shadowGo.SetActive(true);
        spPrev = isBoss ? spPrevEnemy : spPrevActor;
        // The battle sprite name uses the raw id, before folding, for example role_7 or, for a
        // boss, monster_7.
        battleSp.SetSprite(spPrev + id);
        if (IsUseTempSp)
        {
            tempChange(id, aniName);
            return;
        }
        tempSp.SetActive(false);
        // Id 0 means an empty slot. Skeleton and shadow are hidden, and curRoleId is reset so the
        // next non-zero id reloads.
        if (id == 0)
        {
            curRoleId = id;
            sp_animation.SetActive(false);
            shadowGo.SetActive(false);
            return;
        }

        // Negative ids collapse: -100000 becomes -3, anything below -1000 becomes -2, and -1
        // through -1000 become -1. For example, -1500 gives -2 and -20 gives -1.
        if (id == -100000)
        {
            id = -3;
        }
        else if (id < -buyIdOffset)
        {
            id = -2;
        }
        else if (id < 0)
        {
            id = -1;
        }

        sp_animation.SetActive(true);
        // If the same id is already loaded, the running skeleton and animation are kept and
        // aniName is ignored.
        if (curRoleId == id)
        {
            return;
        }

        curRoleId = id;
        try
        {
            // Detaching from the old state before replacing it keeps completions of the old
            // skeleton from reaching OnComplected after the swap.
            if (sp_state != null)
            {
                sp_state.Complete -= OnComplected;
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError("e: " + e);
        }
        if (isBoss)
        {
            // Every {0} in the path is replaced by the folded id, so 5 gives
            // Monster/5/monster_5_SkeletonData. If that load returns null, monster 101 is used.
            sp_animation.skeletonDataAsset = SingerObject<AssetsManager>.inst.Load<SkeletonDataAsset>("Monster/{0}/monster_{0}_SkeletonData".Replace("{0}", string.Empty + curRoleId), false);

            if (sp_animation.SkeletonDataAsset == null)
            {
                sp_animation.skeletonDataAsset = SingerObject<AssetsManager>.inst.Load<SkeletonDataAsset>("Monster/101/monster_101_SkeletonData", false);
            }
        }
        else
        {
            sp_animation.skeletonDataAsset = SingerObject<AssetsManager>.inst.Load<SkeletonDataAsset>("Thing/{0}/role_{0}_SkeletonData".Replace("{0}", string.Empty + curRoleId), false);

            if (sp_animation.SkeletonDataAsset == null)
            {
                sp_animation.skeletonDataAsset = SingerObject<AssetsManager>.inst.Load<SkeletonDataAsset>("Thing/1/role_1_SkeletonData", false);
            }
        }
        sp_animation.SkeletonDataAsset.Clear();          //重复利用，需要清除材质异常的问题
        sp_animation.Initialize(true);
        sp_state = sp_animation.state;
        sp_state.Complete += OnComplected;
        // Without an explicit animation, negative ids play drop once and all others loop idle. A
        // reward box then moves from drop to loop in OnComplected.
        if (aniName == null)
        {
            if (id < 0)
            {
                aniName = "drop";
                Play(aniName, false);
                return;
            }
            aniName = "idle";
        }
        Play(aniName, true);
    }

    void OnComplected(TrackEntry en)
    {
        // attack and be_attack fall back to looping idle. The event below is raised for every
        // completed animation, after any such switch.
        if (en.Animation.Name == "attack")
        {
            sp_state.SetAnimation(0, "idle", true);
        }
        else if (en.Animation.Name == "be_attack")
        {
            sp_state.SetAnimation(0, "idle", true);
        }
        else if (isAwardBox && en.Animation.Name == "drop")
        {
            sp_state.SetAnimation(0, "loop", true);
        }
        UtilsEvent.Excute(OnComplectedEvent, this, en.Animation.Name);
    }

    public void Play(string aniName, bool isLoop)
    {
        // The dao effect plays its own default animation once, only for attack and only while the
        // attack-speed buff is active. It is shown here but not hidden.
        if (dao_anState != null && aniName == "attack" && SingerObject<BuffManager>.inst.HasBuff(BuffManager.BuffType.AtkSpeed))
        {
            goDao.SetActive(true);
            dao_anState.SetAnimation(0, dao_anima.AnimationName, false);
        }
        if (IsUseTempSp)
        {
            tempPlay(aniName, isLoop);
            return;
        }

        if (sp_state != null)
        {
            try
            {
                sp_state.SetAnimation(0, aniName, isLoop);
            }
            catch (System.Exception)
            {
                //This happens when you try to set an animation to play from within a listener for that same animation's complete event       
            }
        }
    }

    /// <summary>
    /// Sprite-mode counterpart of ChangeStatus with the same id folding. Here the sprite is renamed
    /// on every call, with no check against curRoleId.
    /// </summary>
    private void tempChange(int id, string aniName = null)
    {
        if (id == 0)
        {
            curRoleId = id;
            // For id 0 the sprite name is still set before the sprite is hidden.
            UtilsNGUI.SetSprite(tempSp, spPrev + id);
            tempSp.SetActive(false);
            UtilsGameObject.SetActive(shadowGo, false);
            return;
        }
        if (id == -100000)
            id = -3;
        else if (id < -buyIdOffset)
            id = -2;
        else if (id < 0)
            id = -1;
        curRoleId = id;
        tempSp.SetActive(true);
        UtilsNGUI.SetSprite(tempSp, spPrev + id);
    }

    private void tempPlay(string aniName, bool isLoop)
    {
        // No animation plays in sprite mode. The completion event fires immediately with the
        // requested name, so listeners that chain on completion run inside Play.
        UtilsEvent.Excute(OnComplectedEvent, this, aniName);
    }
}
