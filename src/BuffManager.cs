/*
 * Keeps one BuffCutDown per buff type, all as components on a single GameObject that survives
 * scene loads, indexed by enum value. Init builds them once, then reloads saved remaining seconds
 * from the cache and re-adds them as buffs. AddBuff and ResetBuff change a timer and fire the
 * start callback. Save writes the remaining seconds back, storing zero for the two click speed
 * buffs. HasBuff also switches the background music between two tracks outside boss battles.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class BuffManager : SingerObject<BuffManager>
{
    public enum BuffType
    {
        None,
        Double,     //攻速X2
        Five,       //5秒银币攻击
        AtkSpeed,   //攻击速度，进游戏就有
        Three,      //3秒银币攻击
        AtkSpeedEnterClick,//攻击速度，点击进游戏位置有
        AtkSpeedClick, //点击
        Max,
    }

    bool isInit;
    public BuffType buffType;
    
    string SAVE_KEY { get { return Application.productName + "_buffTimes"; } }

    public List<BuffCutDown> cds;
    Action<BuffCutDown> startEvent;
    public float MaxCD = 9000f;

    /// <summary>
    /// Only the first call has any effect. A non-positive buffMaxCD keeps the default MaxCD of 9000
    /// seconds.
    /// </summary>
    public void Init(Action<BuffCutDown> _startEvent, Action<BuffCutDown> _endEvent,int buffMaxCD = -1,CKGame _game = null)
    {

        if (isInit)
        {
            return;
        }
        startEvent = _startEvent;
        if (buffMaxCD > 0)
        {
            MaxCD = buffMaxCD;
        }

        isInit = true;
        cds = new List<BuffCutDown>();

        // Max is the count sentinel, so seven timers are made, None through AtkSpeedClick, and
        // cds[(int)type] finds each one.
        int cdCount = (int)BuffType.Max;
        var buffTimes = UtilsTableData.GetIntLongDatasFromCache(SAVE_KEY);

        GameObject go = new GameObject("BuffManager");
        DontDestroyOnLoad(go);
        for (int i = 0; i < cdCount; i++)
        {
            BuffCutDown cd = go.AddComponent<BuffCutDown>();
            cd.game = _game;
            cd.buffType = (BuffType)i;
            cds.Add(cd);
            cd.OnTimeEnd = (_cd) => { _endEvent?.Invoke(_cd as BuffCutDown); };
        }
        // Saved times are restored only after all timers exist, because AddBuff indexes cds and
        // fires startEvent. Entries that are missing or hold zero are skipped.
        for (int i = 0; i < cdCount; i++)
        {
            if (buffTimes.ContainsKey(i) && buffTimes[i] > 0)
            {
                AddBuff((BuffType)i, (int)buffTimes[i]);
            }
        }


    }

	public bool HasBuff(BuffType _buffType){

        bool result = GetBuffTimeF(_buffType) > 0;
        onBgmBuff();
        return GetBuffTimeF(_buffType) > 0;
	}

    public void onBgmBuff() {
        // BGM4 plays while either the AtkSpeed or the Three buff has time left, and BGM1 plays
        // otherwise. During a boss battle the music is left alone, and bgm is started only if it
        // is not already playing.
        if (GetBuffTimeF(BuffType.AtkSpeed) > 0 || GetBuffTimeF(BuffType.Three) > 0)
        {
            if (!BattleManager.inst.IsBossBattle())
            {
                SingerMonoObject<SoundManager>.inst.GetPlayBgmClip(SoundClassify.BGMType.BGM4);
                if (!SingerMonoObject<SoundManager>.inst.bgm.isPlaying) {
                    SingerMonoObject<SoundManager>.inst.bgm.Play();
                }

            }
        }
        else if (GetBuffTimeF(BuffType.AtkSpeed) <= 0 && GetBuffTimeF(BuffType.Three) <= 0)
        {
            if (!BattleManager.inst.IsBossBattle()) {
                SingerMonoObject<SoundManager>.inst.GetPlayBgmClip(SoundClassify.BGMType.BGM1);
                if (!SingerMonoObject<SoundManager>.inst.bgm.isPlaying) {
                    SingerMonoObject<SoundManager>.inst.bgm.Play();
                }
            }
        }
    }
    public int GetBuffTime(BuffType _buffType)
    {
        // The value is truncated toward zero, so 2.9 seconds left reads as 2.
        return (int)cds[(int)_buffType].downCd;
    }
    public float GetBuffTimeF(BuffType _buffType)
    {
        return cds[(int)_buffType].downCd;
    }
    public void AddBuff(BuffType _buffType, int value)
    {
        BuffCutDown buff = cds[(int)_buffType];
        buff.AddCD(value);
        startEvent?.Invoke(buff);
    }
    public void ResetBuff(BuffType _buffType, float value)
    {
        BuffCutDown buff = cds[(int)_buffType];
        buff.ResetCD(value);
        startEvent?.Invoke(buff);
    }
	private bool IsUnSaveBuff(int bt)
    {
        return bt == (int)BuffType.AtkSpeedClick || bt == (int)BuffType.AtkSpeedEnterClick;
    }

    public void Save()
    {
        if (!isInit)
        {
            return;
        }

        int cdCount = (int)BuffType.Max;
        Dictionary<int, long> buffTimes = new Dictionary<int, long>();
        for (int i = 0; i < cdCount; i++)
        {
            if (!IsUnSaveBuff(i)) {
                // Fractional seconds are dropped on save, so a buff with 0.5 s left is saved as 0
                // and is not restored by Init.
                buffTimes[i] = (long)cds[i].downCd;
            }
            else
            {
                buffTimes[i] = 0;
            }
        }
        UtilsTableData.SaveDatas(SAVE_KEY, buffTimes);
    }
}
