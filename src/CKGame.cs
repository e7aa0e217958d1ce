/*
 * A base game loop driven by a four-state status. StartGame moves from UnStart or Over to Gaming,
 * Stop pauses Gaming, and Continue resumes from Stop; Over and UnStart set their state
 * unconditionally. Each transition calls a virtual Do hook for subclasses and then the matching
 * public callback. Update and FixedUpdate forward to DoUpdate and DoFixedUpdate only while Gaming.
 * Starting a game resets score, stamps the start time, sends analytics and raises the
 * BossKillTimes task count by one.
 */
using UnityEngine;
using System;

public class CKGame : MonoBehaviour
{
	
    public enum GameStatus
    {
        UnStart,
        Gaming,
        Stop,
        Over
    }
    public Action OnStop;
    public Action OnStart;
    public Action OnContinue;
    public Action OnOver;
    public Action OnReset;

    public long gameStartTime;

    public GameStatus status;

    public int score;

    public void Stop()
    {
        if (status == GameStatus.Gaming)
        {
            status = GameStatus.Stop;
            DoStop();
            OnStop?.Invoke();
            SendStatistics(AnalyticsManager.AnalyticsType.StopTimes, 1);
        }
    }
    /// <summary>
    /// 游戏结束
    /// </summary>
    public void Over()
    {
        status = CKGame.GameStatus.Over;
        DoOver();

        OnOver?.Invoke();
    }
    protected virtual void DoOver()
    {
    }

    public void RestartGame()
    {
        // The status is set to UnStart first because StartGame ignores every state except UnStart
        // and Over; from Gaming or Stop it would otherwise do nothing.
        status = GameStatus.UnStart;
        DoResetGame();
        OnReset?.Invoke();
        StartGame();
    }
	protected virtual void DoResetGame() {

	}
    public void StartGame()
    {
        if (status == GameStatus.UnStart || status == GameStatus.Over)
        {
            status = GameStatus.Gaming;
            gameStartTime = UtilsTime.GetNowSecond();
            score = 0;
            DoStartGame();

            OnStart?.Invoke();
            SendStatistics(AnalyticsManager.AnalyticsType.GameTimes, 1);
			// This runs on every game start, passing the current task count plus one.
			SingerObject<TaskManager>.inst.NotifyCheckCanComplete((int)TaskType.BossKillTimes, SingerObject<TaskManager>.inst.GetTypeValue((int)TaskType.BossKillTimes) + 1);
		}
    }
	protected virtual void DoStartGame() {

	}
    public void Continue()
    {
        if (status == GameStatus.Stop)
        {
            status = GameStatus.Gaming;
            DoConinue();

            OnContinue?.Invoke();
        }
    }
    protected virtual void DoConinue() {

	}


    /// <summary>
    /// 游戏停止
    /// </summary>
    protected virtual void DoStop()
    {
		
    }

    public bool isStop
    {
        get { return status == GameStatus.Stop; }
    }
    public bool isGaming
    {
        get { return status == GameStatus.Gaming; }
    }

    public void UnStart()
    {
        status = GameStatus.UnStart;
		DoUnStart();
    }
	protected virtual void DoUnStart() {


	}

    void Update()
    {
        if (status != GameStatus.Gaming)
        {
            return;
        }
        DoUpdate();
    }

    void FixedUpdate()
    {
        if (status != GameStatus.Gaming)
        {
            return;
        }
        DoFixedUpdate();
    }

	protected virtual void DoUpdate() {

	}
	protected virtual void DoFixedUpdate() {

	}

    protected void SendStatistics(AnalyticsManager.AnalyticsType type, int value)
    {
        SingerObject<AnalyticsManager>.inst.SendAnalytics(type, value);
    }
	
}
