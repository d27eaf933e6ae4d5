/*
 * Drives the mini map panel: it names the current spot from the explain table, prints the player's
 * coordinates, then picks a layout by the kind of map the player is on. A main map shows state and
 * county names, an exploration percentage and remaining field bosses. City and village maps show
 * only their name, while cave and fortress maps show remaining boxes and bosses. The tower shows
 * its current floor, and any other map kind hides the panel. Clicking the panel opens the world
 * map window.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniMapUI : MonoBehaviour
{

    public Image BgImage;

    public Text State;        //州
    public Text County;       //郡
    public Text Level;        //等级
    public Text LevelName;
    public Text Text1;        //坐标
    public Text Text2;        //坐标

    public Text Text3;
    public Text Text4;
    public Text Text5;
    public Text Text6;

    private MapListUI mMapListUI;

    /// <summary>
    /// ID of the map entry for the current state, county and level, used for every FuBenMgr lookup
    /// below and by GetTanSuoDu.
    /// </summary>
    private uint fuben;

    public void SetMiniMapData(MapListUI mapui)
    {
        UIEventListener.Get(this.gameObject).onClick = OnShowWordMap;
        mMapListUI = mapui;
        this.gameObject.SetActive(true);

        // baseid is the map ID at position 0 and curid the one at the player's current position;
        // zero means no entry there.
        uint baseid = mapui.GetMapID(0);
        uint curid = mapui.GetMapID(mapui.GetCurPos());
        fuben = Util.GetNewIdByStateCountyLevel();
        dbc.Explain explain = null;
        // The current spot's name is used only when its explain entry has Type 1 or 2; otherwise,
        // or when curid is 0, the name at position 0 is shown.
        if (curid > 0)
        {
            explain = DicDataManager.GetInstance().dic_Explain[curid];
            if (explain.Type == 1 || explain.Type == 2)
            {
                Text1.text = explain.Name;
            }
            else
            {
                explain = DicDataManager.GetInstance().dic_Explain[baseid];
                Text1.text = explain.Name;
            }
        }
        else
        {
            explain = DicDataManager.GetInstance().dic_Explain[baseid];
            Text1.text = explain.Name;
        }

        // X shows the player's column (player_y) and Y the row (player_x).
        Text2.text = "X" + mapui.player_y + " Y" + mapui.player_x;

        // Registered with FuBenMgr before the GetFuBenDataByID reads that follow.
        ISingleton<FuBenMgr>.Instance().AddFuBen(fuben);
        // The map-kind checks run in this order and the first match wins.
        if(Util.IsMainLevel(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            State.text = DicDataManager.GetInstance().dic_ZhouID[ISingleton<PlayerMapMgr>.Instance().MapState].Name;
            State.gameObject.SetActive(true);
            County.text = Util.GetMapNameByID(fuben);
            County.gameObject.SetActive(true);
            Level.gameObject.SetActive(false);

            Text3.text = "探索度";
            Text4.text = GetTanSuoDu() + "%";
            Text3.gameObject.SetActive(true);
            Text4.gameObject.SetActive(true);

            Text5.text = "野外Boss";
            // Remaining field bosses are the fixed total minus those killed in this entry; the two
            // lines are shown only once the entry is unlocked.
            Text6.text = (AppConst.FeildBoss - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillFeildBoss) + "/" + AppConst.FeildBoss;
            bool isunlock = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).IsUnLock;
            Text5.gameObject.SetActive(isunlock);
            Text6.gameObject.SetActive(isunlock);

            BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu");
        }
        else if(Util.IsChengChi(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            State.gameObject.SetActive(false);
            County.gameObject.SetActive(false);
            Level.gameObject.SetActive(true);
            LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.ChengChi));
            Text3.gameObject.SetActive(false);
            Text4.gameObject.SetActive(false);
            Text5.gameObject.SetActive(false);
            Text6.gameObject.SetActive(false);

            BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu");
        }
        else if(Util.IsCunZhunag(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            State.gameObject.SetActive(false);
            County.gameObject.SetActive(false);
            Level.gameObject.SetActive(true);
            LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.CunZhuang));
            Text3.gameObject.SetActive(false);
            Text4.gameObject.SetActive(false);
            Text5.gameObject.SetActive(false);
            Text6.gameObject.SetActive(false);

            BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu");
        }
        else if (Util.IsDongXue(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            State.gameObject.SetActive(false);
            County.gameObject.SetActive(false);
            Level.gameObject.SetActive(true);
            LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.DongXue));
            Text3.text = "宝箱";
            Text4.text = (AppConst.FubenBox - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).GetBoxNum) + "/" + AppConst.FubenBox;
            Text3.gameObject.SetActive(true);
            Text4.gameObject.SetActive(true);
            Text5.text = "Boss";
            Text6.text = (AppConst.FubenBoss - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillCommonBoss) + "/" + AppConst.FubenBoss;
            Text5.gameObject.SetActive(true);
            Text6.gameObject.SetActive(true);

            BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu2");
        }
        else if(Util.IsBaoLei(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            State.gameObject.SetActive(false);
            County.gameObject.SetActive(false);
            Level.gameObject.SetActive(true);
            LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.BaoLei));
            Text3.text = "宝箱";
            Text4.text = (AppConst.FubenBox - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).GetBoxNum) + "/" + AppConst.FubenBox;
            Text3.gameObject.SetActive(true);
            Text4.gameObject.SetActive(true);
            Text5.text = "Boss";
            Text6.text = (AppConst.FubenBoss - ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillCommonBoss) + "/" + AppConst.FubenBoss;
            Text5.gameObject.SetActive(true);
            Text6.gameObject.SetActive(true);

            BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu3");
        }
        else if(Util.IsWuJinZhiTa(ISingleton<PlayerMapMgr>.Instance().MapLevel))
        {
            State.gameObject.SetActive(false);
            County.gameObject.SetActive(false);
            Level.gameObject.SetActive(true);
            LevelName.text = Util.GetMapNameByID(Util.GetCurFubenID(MapBulidType.YingXiongTa));
            Text3.text = "当前层数";
            Text4.text = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).Floor + "层";
            Text3.gameObject.SetActive(true);
            Text4.gameObject.SetActive(true);
            Text5.gameObject.SetActive(false);
            Text6.gameObject.SetActive(false);

            BgImage.sprite = ResourceManager.LoadSprite("button_xiaoditu4");
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Gives 25 for an unlocked entry plus 5 for each box taken and each common boss killed, capped
    /// at 100; unlocked with 3 boxes and 4 bosses gives 25 + 35 = 60.
    /// </summary>
    int GetTanSuoDu()
    {
        int tansuodu = 0;
        if (ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).IsUnLock)
        {
            tansuodu += 25;
        }
        int boxnum = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).GetBoxNum;
        int bossnum = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(fuben).KillCommonBoss;
        tansuodu += (boxnum + bossnum) * 5;
        if(tansuodu > 100)
        {
            tansuodu = 100;
        }
        return tansuodu;
    }

    public void OnShowWordMap(GameObject obj)
    {
        UIManager.Instance.ShowWindow(WindowID.WordMapUI,true);
    }
}
