/*
 * Ranking window: DoShow fills the header texts, fills the player's own row through InitMe, and
 * gives a ListView data that is just the indices 0..n-1 into Tools_JsonUtility's rankingLists. The
 * list view first caches each item's widgets under string keys, then on display turns the bound
 * value back into an index and lets InitPlayer fill the row from that entry. Closing, by the Close
 * button or by the pause key, only hides the window. The avatar coroutines fetch images through
 * PictureCache, downloading and caching the bytes when the cache has none.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class Page_Rank : Page_RankAutoProduce{
	private static Page_Rank _inst;
	private bool isClose = false;
	private static string UIPath
	{
		get
		{
			return "Page_Rank";
		}
	}

	public static Page_Rank inst
	{
		get
		{
			if (_inst == null)
			{
				_inst = SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath).AddComponent<Page_Rank>();
			}
			return _inst;
		}
	}
    protected override void DoInit()
    {
        base.DoInit();
		Close.OnClick = go =>
        {
            this.Hide();
        };

        // Each row's widgets are looked up once here and stored under keys that InitPlayer and
        // WebRequestLoad read back with GetCustomObj.
        listView.OnInitItemEvent = it =>
        {
            it.AddCustomObj("highRank", it.transform.Find("bg/Sprite").GetComponent<UISprite>());
            it.AddCustomObj("lowRank", it.transform.Find("bg/Label").GetComponent<UILabel>());
            it.AddCustomObj("name", it.transform.Find("name").GetComponent<UILabel>());
            it.AddCustomObj("money", it.transform.Find("money/money").GetComponent<UILabel>());
            it.AddCustomObj("role", it.transform.Find("role/Sprite").GetComponent<Transform>());
            it.AddCustomObj("diy", it.transform.Find("role/DIY").GetComponent<UITexture>());
        };
        listView.OnDisplayItemEvent = (it, obj) =>
        {
            // The bound object is an index from listValue; the item is renamed to it, e.g. "4" for
            // the fifth entry.
            int ID = UtilsObjectTransform.TransformObj<int>(obj);
            it.name = ID.ToString();
            InitPlayer(it, ID);
        };
    }

    protected override void DoShow()
    {

        SetText(Title.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Title.key));
        SetText(Content.gameObject.GetComponent<UILabel>(), SingerObject<LanguageManager>.inst.GetTxt(Content.key));
        InitMe();
        // A fresh index list is built on each showing, so the list follows the current
        // rankingLists; with 5 entries it is [0, 1, 2, 3, 4].
        listValue = new List<int>();
        for (int i = 0; i < Tools_JsonUtility.instance.GetRankingListInfo.rankingLists.Count; i++)
        {
            listValue.Add(i);
        }
        listView.SetData(listValue);
    }
    protected override void ReLoad()
	{
		SingerObject<AssetsManager>.inst.Load<GameObject>(UIPath, false);
	}

    void InitPlayer(ListItem it, int id)
    {
        it.GetCustomObj<Transform>("role").gameObject.SetActive(true);
        // Indices 0 to 2, the first three rows, get a sprite named from the entry's no, e.g. no
        // "2" gives "ui_rank_2"; later rows show no as plain text.
        if (id <= 2)
        {
            it.GetCustomObj<UISprite>("highRank").gameObject.SetActive(true);
            it.GetCustomObj<UILabel>("lowRank").gameObject.SetActive(false);
            SetSprite(it.GetCustomObj<UISprite>("highRank"), "ui_rank_" + Tools_JsonUtility.instance.GetRankingListInfo.rankingLists[id].no);
        }
        else
        {
            it.GetCustomObj<UISprite>("highRank").gameObject.SetActive(false);
            it.GetCustomObj<UILabel>("lowRank").gameObject.SetActive(true);
            SetText(it.GetCustomObj<UILabel>("lowRank"), Tools_JsonUtility.instance.GetRankingListInfo.rankingLists[id].no);
        }
        SetText(it.GetCustomObj<UILabel>("name"), Tools_JsonUtility.instance.GetRankingListInfo.rankingLists[id].username);
        SetText(it.GetCustomObj<UILabel>("money"), Tools_JsonUtility.instance.GetRankingListInfo.rankingLists[id].scorestr);
        // Every row ends with the default role shown and the downloaded avatar hidden; only
        // WebRequestLoad swaps the two.
        it.GetCustomObj<Transform>("role").gameObject.SetActive(true);
        it.GetCustomObj<UITexture>("diy").gameObject.SetActive(false);
    }

    void InitMe()
    {
        // Own data is used only when the info, its Data, and non-empty Rank and ScoreStr are all
        // present.
        if (Tools_JsonUtility.instance.GetOwnRankingListInfo != null && Tools_JsonUtility.instance.GetOwnRankingListInfo.Data != null && !string.IsNullOrEmpty(Tools_JsonUtility.instance.GetOwnRankingListInfo.Data.Rank)
            && !string.IsNullOrEmpty(Tools_JsonUtility.instance.GetOwnRankingListInfo.Data.ScoreStr))
        {
            myRank = Tools_JsonUtility.instance.GetOwnRankingListInfo;
            // Rank must be numeric text for Convert.ToInt32; e.g. "57" is shown as is and "1500"
            // as "1000+".
            SetText(PlayerRank, Convert.ToInt32(myRank.Data.Rank) <= 1000 ? myRank.Data.Rank : "1000+");
            SetText(Rank, Convert.ToInt32(myRank.Data.Rank) <= 1000 ? myRank.Data.Rank : "1000+");
            SetText(this.Money, myRank.Data.ScoreStr);
            DIY.gameObject.SetActive(false);
            NoDIY.SetActive(true);
        }
        else
        {
            SetText(PlayerRank, "1000+");
            SetText(Rank, "1000+");
            // Without own data the rank shows "1000+" and the score falls back to the local Money1
            // balance, formatted.
            SetText(this.Money, SingerObject<SLongUnitTransform>.inst.Transform(SingerObject<SLongMoneyManager>.inst.GetMoney(SLongMoneyManager.MoneyType.Money1)));
        }
    }

    /// <summary>
    /// Fills myRank with fixed sample values: rank "1", score "9999".
    /// </summary>
    void Test()
    {
        myRank = new OwnRankingListInfo();
        myRank.Data = new OwnData();
        myRank.Data.Rank = "1";
        myRank.Data.ScoreStr = "9999";
    }

    public override void DoPauseKey()
    {
        this.Hide();
    }

    /// <summary>
    /// Cached bytes are used when PictureCache has the url; otherwise the image is downloaded and
    /// its raw bytes are cached, so a later call for that url skips the request. An empty url
    /// leaves the item unchanged.
    /// </summary>
    IEnumerator WebRequestLoad(string _url, ListItem _item)
    {
        if (!string.IsNullOrEmpty(_url))
        {
            var imgae = SingerObject<PictureCache>.inst.GetPicture(_url);
            // Placeholder size; LoadImage replaces it with the decoded image's size, and if the
            // download fails this blank texture is still assigned.
            Texture2D texture = new Texture2D(64, 60);
            if (imgae == null)
            {
                UnityWebRequest www = null;
                try
                {
                    www = UnityWebRequest.Get(_url);
                }
                catch (System.Exception)
                {
                    Debug.LogError("头像加载失败");
                }
                yield return www.SendWebRequest();
                if (www != null && string.IsNullOrEmpty(www.error))
                {
                    texture.LoadImage(www.downloadHandler.data);
                    SingerObject<PictureCache>.inst.Add(_url, www.downloadHandler.data);
                }
            }
            else
            {
                texture.LoadImage(imgae);
            }

            // Swaps the default role for the downloaded avatar on this row.
            _item.GetCustomObj<Transform>("role").gameObject.SetActive(false);
            _item.GetCustomObj<UITexture>("diy").gameObject.SetActive(true);
            _item.GetCustomObj<UITexture>("diy").mainTexture = texture;
        }
    }

    /// <summary>
    /// Same caching and download as WebRequestLoad, but for the player's own avatar texture, which
    /// takes the place of the NoDIY sprite.
    /// </summary>
    IEnumerator WebRequestLoadPlayer(string _url, UITexture _item)
    {
        if (!string.IsNullOrEmpty(_url))
        {
            var imgae = SingerObject<PictureCache>.inst.GetPicture(_url);
            Texture2D texture = new Texture2D(64, 60);
            if (imgae == null)
            {
                UnityWebRequest www = null;
                try
                {
                    www = UnityWebRequest.Get(_url);
                }
                catch (System.Exception)
                {
                    Debug.LogError("头像加载失败");
                }
                yield return www.SendWebRequest();
                if (www != null && string.IsNullOrEmpty(www.error))
                {
                    texture.LoadImage(www.downloadHandler.data);
                    SingerObject<PictureCache>.inst.Add(_url, www.downloadHandler.data);
                }
            }
            else
            {
                texture.LoadImage(imgae);
            }
            _item.gameObject.SetActive(true);
            NoDIY.SetActive(false);
            _item.mainTexture = texture;
        }
    }

    /// <summary>
    /// Replaces the ranking data with five sample entries numbered 1 to 5, each using testUrl[i-1]
    /// as its picture.
    /// </summary>
    void TestRank()
    {
        Tools_JsonUtility.instance.GetRankingListInfo = new RankingList();
        RankingList rankingList = new RankingList();
        List<RankingListInfo> rankingInfos = new List<RankingListInfo>();
        for (int i = 1; i < 6; i++)
        {
            rankingInfos.Add(new RankingListInfo() { no = i.ToString(), scorevalue = i.ToString(), picture = testUrl[i-1]});
        }
        rankingList.rankingLists = rankingInfos;
        Tools_JsonUtility.instance.GetRankingListInfo = rankingList;
    }

    List<string> testUrl = new List<string>() {
        "https://avatars.example/avatar1.jpg" ,
        "https://avatars.example/avatar2.jpg" ,
        "https://avatars.example/avatar3.jpg" ,
        "https://avatars.example/avatar4.jpg" ,
        "https://avatars.example/avatar5.jpg" ,
        "https://avatars.example/avatar6.jpg" };
    string url = "https://avatars.example/avatar2.jpg";
    /// <summary>
    /// Starts as an empty object so it is not null before InitMe; InitMe replaces it only when
    /// valid own-rank info exists.
    /// </summary>
    private OwnRankingListInfo myRank = new OwnRankingListInfo();
    private List<int> listValue;
}
