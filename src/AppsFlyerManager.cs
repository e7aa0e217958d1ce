/*
 * Analytics hooks reached through a static Instance set in Awake. Only the ad-view counter does
 * any work, and it keeps its total in PlayerPrefs so the count survives restarts.
 */
using UnityEngine;

public class AppsFlyerManager : MonoBehaviour
{
    public static AppsFlyerManager Instance;
    void Awake()
    {
        Instance = this;
    }
    //订阅打点统计
    public void onAddEventPuse(string pirce)
    {

    }
    //购买完成
    public void onAddSubscrebe()
    {
 
    }
    //升级玩家等级打点
    public void onAddLevel(int level)
    {

    }
    //广告新手引导完成
    public void onAddTutorial()
    {

    }
    
    //转盘视频观看数量统计
    public void onVoideAdsNumber()
    {
        // Reads and writes PlayerPrefs through the property. GetInt returns 0 when the key is
        // missing, so the first view stores 1.
        GetAdsNum++;
    }
    //视频数量统计接收数据
    public int GetAdsNum
    {
        get
        {
            return PlayerPrefs.GetInt("ADSNUMBER");
        }

        set
        {
            PlayerPrefs.SetInt("ADSNUMBER", value);
        }
    }

    //官方push打点统计
    public void onAddOpenedFormPush()
    {
    
    }


    // Use this for initialization
    void Start()
    {
      


    }

    // Update is called once per frame
    void Update()
    {

    }

    private bool tokenSent;



}			
