/*
 * Turns ranking JSON strings held in public fields into ranking objects with Unity's JsonUtility.
 * The most recently awakened component is exposed as a static instance.
 */
using UnityEngine;

public class Tools_JsonUtility : MonoBehaviour
{
    //region字段
    public static Tools_JsonUtility instance;
    public string jsonInfo;
    public RankingList GetRankingListInfo;      
    //我自己的排名
    public string ownJsonInfo;
    public OwnRankingListInfo GetOwnRankingListInfo;     //我的排名
    //endregion

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// 得到Json数据
    /// </summary>
    public void GetJsonInfo()
    {
        GetRankingListInfo = new RankingList();
        // JsonUtility only parses objects, so jsonInfo is wrapped as the value of a rankingLists
        // field. A JSON array in jsonInfo then fills that list.
        string json="{\"rankingLists\":"+ jsonInfo+"}";
        GetRankingListInfo = JsonUtility.FromJson<RankingList>(json);
    }

    /// <summary>
    /// 得到Json数据 我自己的排名
    /// </summary>
    public void GetOwnJsonInfo()
    {
        GetOwnRankingListInfo = new OwnRankingListInfo();
        string json = "{\"ownRankingLists\":[" + jsonInfo + "]}";
        GetOwnRankingListInfo = JsonUtility.FromJson<OwnRankingListInfo>(ownJsonInfo);
    }
}
