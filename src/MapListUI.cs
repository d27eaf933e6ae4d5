using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map inside the main city: the player's area (MapDataMgr.LoadMapData) as MapItem cells, the
/// player's cell and the minimap. Each cell holds an Explain id: 0 plain ground, below 100 terrain,
/// 100-103 doors to the field, city, village and cave of the county, 104 the fortress, 105 the hero
/// tower, 106/107 the next/previous county's field, 117 the post station, 118 the mine, 2xx an NPC
/// (Npc id = cell - 200), 3xx an enemy (302 a field boss), 4xx a chest.
/// </summary>
public class MapListUI : MonoBehaviour
{
    public MapUI Grid;
    public MapItem Item;
    public MiniMapUI MiniMap;
    public AssetCheckMapUI Loading;
    public Transform Player;

    /// <summary>The player's row.</summary>
    public int player_x;

    /// <summary>The player's column.</summary>
    public int player_y;

    private MapData mData;
    private int col;
    private int mLevel;
    private List<MapItem> mItems = new List<MapItem>();
    private int mNoTriggerSteps;
    private bool mSelect;
    // The cell of the NPC or enemy met last.
    private int mTargetPos;

    void Start()
    {
        LoadMap(100);
    }

    public void BackToChengChi()
    {
        ISingleton<PlayerMapMgr>.Instance().SetBacktoChengChi();
        LoadMap(100);
    }

    /// <summary>A lost battle sends the player back to the born point.</summary>
    public void BattleFail()
    {
        BackToChengChi();
    }

    /// <summary>
    /// The enemy met is beaten: the hero tower's guardian stays and the tower goes up a floor;
    /// elsewhere the cell clears and the player steps on it, taking the city in a city, else
    /// counting a field boss or a common one.
    /// </summary>
    public void BattleSuccess()
    {
        uint fuben = Util.GetNewIdByStateCountyLevel();
        if (Util.IsWuJinZhiTa(mLevel))
        {
            ISingleton<FuBenMgr>.Instance().AddFloor(fuben);
            ShowPlayer();
            return;
        }
        uint id = GetMapID(mTargetPos);
        SetCell(mTargetPos, 0);
        MoveTo(mTargetPos);
        if (Util.IsChengChi(mLevel))
        {
            ISingleton<JunXianMgr>.Instance().UnLockChengChi(fuben);
        }
        else if (id == 302)
        {
            ISingleton<FuBenMgr>.Instance().AddKillFeildBoss(fuben);
        }
        else
        {
            ISingleton<FuBenMgr>.Instance().AddKillCommonBoss(fuben);
        }
        ShowPlayer();
    }

    /// <summary>Removes the NPC the player talked to.</summary>
    public void DeleteNpc()
    {
        SetCell(mTargetPos, 0);
    }

    /// <summary>Hides the map with its window.</summary>
    public void DisShow()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Loads the area PlayerMapMgr now names: after a journey by post station the player stands on
    /// its post station, else on the door back to the map left.
    /// </summary>
    public void EnterOtherMap(MapBulidType type)
    {
        EnterMap(type == MapBulidType.DakWndBulid ? 117u : (uint)(99 + mLevel));
    }

    public int GetCurPos()
    {
        return player_x * col + player_y;
    }

    public uint GetMapID(int pos)
    {
        return uint.Parse(mData.MapArray[pos]);
    }

    /// <summary>A task sends the player to the area id (state*100 + county*10 + level).</summary>
    public void GetTaskSetMap(uint id)
    {
        ISingleton<PlayerMapMgr>.Instance().SetMap((int)id);
        EnterOtherMap(MapBulidType.None);
    }

    /// <summary>The next steps pass enemies without a battle.</summary>
    public void NoTriggerEnemy(int steps)
    {
        mNoTriggerSteps = steps;
        ISingleton<CommonTip>.Instance().ShowTip(steps + "步内不会遭遇敌人");
    }

    public void SetBorn()
    {
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        map.SetBorn(map.MapState, map.MapCounty, map.MapLevel, player_x, player_y);
    }

    /// <summary>Shows the map with its window.</summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>The field bosses of the map text come back where the field is empty again, but under the player.</summary>
    public void UpdateFeildEnemy()
    {
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        // With the saved layout emptied, LoadMapData reads the map text again.
        ISingleton<GameDataConfig>.Instance().WriteMapData(new MapDataMgr(), map.MapState + "_" + map.MapCounty + "_" + map.MapLevel);
        string[] text = ISingleton<MapDataMgr>.Instance().LoadMapData(map.MapState, map.MapCounty, map.MapLevel).MapArray;
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == "302" && GetMapID(i) == 0 && i != GetCurPos())
            {
                SetCell(i, 302);
            }
        }
        MoveTo(GetCurPos());
    }

    /// <summary>The next cell clicked is reached at once, however far.</summary>
    public void UseSelectAction()
    {
        mSelect = true;
        ISingleton<CommonTip>.Instance().ShowTip("请选择要前往的位置");
    }

    private void EnterMap(uint land)
    {
        ISingleton<PlayerMapMgr>.Instance().SetPostion(-1, -1);
        LoadMap(land);
        // Entering a city makes it the born point.
        if (Util.IsChengChi(mLevel))
        {
            SetBorn();
        }
    }

    /// <summary>
    /// Loads the player's area; without a saved position the player stands on the cell land, else
    /// on the exit, else on the first cell. Update builds the cells.
    /// </summary>
    private void LoadMap(uint land)
    {
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        mLevel = map.MapLevel;
        mData = ISingleton<MapDataMgr>.Instance().LoadMapData(map.MapState, map.MapCounty, map.MapLevel);
        col = mData.MapArray.Length / mData.row;
        ISingleton<DakMgr>.Instance().CheckHaveDak(Util.GetNewIdByStateCountyLevel());
        int pos = map.PostionX * col + map.PostionY;
        if (map.PostionX < 0)
        {
            int exit = Array.IndexOf(mData.MapArray, "100");
            pos = Array.IndexOf(mData.MapArray, land.ToString());
            pos = pos >= 0 ? pos : Math.Max(exit, 0);
        }
        MoveTo(pos);
        Player.SetParent(transform);
        foreach (MapItem old in mItems)
        {
            Destroy(old.gameObject);
        }
        mItems.Clear();
    }

    /// <summary>While the map shows, its cells are built a row a frame under the loading bar.</summary>
    void Update()
    {
        if (mItems.Count == mData.MapArray.Length)
        {
            return;
        }
        Loading.gameObject.SetActive(true);
        for (int c = 0; c < col; c++)
        {
            int pos = mItems.Count;
            MapItem item = Util.AddCloneToTarget(Item.gameObject, Grid.gameObject).GetComponent<MapItem>();
            item.gameObject.SetActive(true);
            item.SetData(pos, "map_" + mData.MapArray[pos], col, GetMapID(pos));
            UIEventListener.Get(item.gameObject).onClick = OnClickItem;
            mItems.Add(item);
        }
        int percent = mItems.Count * 100 / mData.MapArray.Length;
        Loading.UpdateBar(new AssetCheckData { value = percent / 100f, msg = "加载地图 " + percent + "%" });
        if (percent == 100)
        {
            Loading.gameObject.SetActive(false);
            ShowPlayer();
        }
    }

    /// <summary>The player moves to a side neighbour, or anywhere after the select-map skill.</summary>
    private void OnClickItem(GameObject go)
    {
        int pos = go.GetComponent<MapItem>().Postion;
        if (!mSelect && Math.Abs(pos / col - player_x) + Math.Abs(pos % col - player_y) != 1)
        {
            ISingleton<CommonTip>.Instance().ShowTip("只能移动到相邻的格子");
            return;
        }
        mSelect = false;
        uint id = GetMapID(pos);
        // An enemy starts a battle unless the no-enemy steps last.
        if (id / 100 == 3 && mNoTriggerSteps <= 0)
        {
            mTargetPos = pos;
            UIManager.Instance.ShowWindow(WindowID.BattleUI, true);
            return;
        }
        if (mNoTriggerSteps > 0)
        {
            mNoTriggerSteps--;
        }
        MoveTo(pos);
        ShowPlayer();
        Trigger(id, pos);
    }

    /// <summary>What the cell the player stepped on does.</summary>
    private void Trigger(uint id, int pos)
    {
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        uint fuben = Util.GetNewIdByStateCountyLevel();
        if (id >= 100 && id <= 103)
        {
            map.SetLevel((int)id - 99);
            EnterOtherMap(MapBulidType.None);
        }
        else if (id == 104)
        {
            UIManager.Instance.ShowWindow(WindowID.FortressUI, true);
        }
        else if (id == 105)
        {
            UIManager.Instance.ShowWindow(WindowID.HeroTowerUI, true);
        }
        else if (id == 106 || id == 107)
        {
            map.SetCounty(map.MapCounty + (id == 106 ? 1 : -1));
            EnterMap(id == 106 ? 107u : 106u);
        }
        else if (id == 117)
        {
            UIManager.Instance.ShowWindow(WindowID.DakUI, true);
        }
        else if (id == 118)
        {
            UIManager.Instance.ShowWindow(WindowID.MinesUI, true);
            UIManager.Instance.SendMsg(WindowID.MinesUI, WindowMsgID.EnterMines, fuben * 1000 + 118);
        }
        else if (id / 100 == 2)
        {
            mTargetPos = pos;
            GameObject tips = ResourceManager.GetInstance().LoadUI("UI/Tips/DialogTips");
            tips.name = "DialogTips";
            tips.GetComponent<DialogTips>().SetData(id - 200);
        }
        else if (id / 100 == 4)
        {
            SetCell(pos, 0);
            ISingleton<FuBenMgr>.Instance().ADDBoxNum(fuben);
            ShowPlayer();
        }
    }

    private void MoveTo(int pos)
    {
        player_x = pos / col;
        player_y = pos % col;
        PlayerMapMgr map = ISingleton<PlayerMapMgr>.Instance();
        ISingleton<MapDataMgr>.Instance().SaveMapData(mData, map.MapState, map.MapCounty, map.MapLevel, player_x, player_y);
    }

    private void SetCell(int pos, uint id)
    {
        mData.MapArray[pos] = id.ToString();
        mItems[pos].SetData(pos, "map_" + id, col, id);
        MoveTo(GetCurPos());
    }

    /// <summary>Puts the player's marker on its cell and renews the minimap.</summary>
    private void ShowPlayer()
    {
        if (mItems.Count == mData.MapArray.Length)
        {
            Player.SetParent(mItems[GetCurPos()].transform);
        }
        MiniMap.SetMiniMapData(this);
    }
}
