/// <summary>
/// Holds where the player is, as state, county and map level plus a grid position, and a birth
/// point to return to. Only SetBorn and SavePlayerMap write the object through GameDataConfig; the
/// other setters change fields in memory. Map IDs pack the three numbers as state * 100 + county *
/// 10 + level, which SetMap(int) unpacks.
/// </summary>
public class PlayerMapMgr : ISingleton<PlayerMapMgr>
{
    public int MapState = 1;
    public int MapCounty = 1;
    public int MapLevel = 3;
    public int PostionX = -1;
    public int PostionY = -1;

    public int BornX = -1;
    public int BornY = -1;
    public int BornState = 1;
    public int BornCounty = 1;
    public int BornLevel = 3;

    public void SetPlayerMapData(PlayerMapMgr data)
    {
        ISingleton<PlayerMapMgr>.instance = data;
    }

    public void SetMap(int state,int county,int level)
    {
        MapState = state;
        MapCounty = county;
        MapLevel = level;
    }

    /// <summary>
    /// Example: 322 gives state 3, county 2 and level 2; county and level each take one decimal
    /// digit.
    /// </summary>
    public void SetMap(int Fuben)
    {
        MapState = Fuben / 100;
        MapCounty = (Fuben % 100) / 10;
        MapLevel = (Fuben % 100) % 10;
    }

    /// <summary>
    /// Restores map and position from the birth point without saving.
    /// </summary>
    public void SetBacktoChengChi()
    {
        MapState = BornState;
        MapCounty = BornCounty;
        MapLevel = BornLevel;
        PostionX = BornX;
        PostionY = BornY;

        Util.LogBrarano("born " + BornState + "  " + BornCounty + "  " + BornLevel);
    }

    public void SetState(int state)
    {
        MapState = state;
    }

    /// <summary>
    /// County runs 1 to 4 and rolls over: county 5 becomes county 1 of the next state, county 0
    /// becomes county 4 of the previous one. The state itself is not bounded here.
    /// </summary>
    public void SetCounty(int  county)
    {
        MapCounty = county;
        if (MapCounty > 4)
        {
            MapState += 1;
            MapCounty = 1;
        }
        else if(MapCounty < 1)
        {
            MapState -= 1;
            MapCounty = 4;
        }
    }

    public void SetLevel(int level)
    {
        MapLevel = level;
    }

    public void SetPostion(int x ,int y)
    {
        PostionX = x;
        PostionY = y;
    }

    public void SetBorn(int state, int county, int level,int x,int y)
    {
        BornX = x;
        BornY = y;
        BornState = state;
        BornCounty = county;
        BornLevel = level;
        Util.LogBrarano("born " + BornState + "  " + BornCounty + "  " + BornLevel); 
        ISingleton<GameDataConfig>.Instance().WritePlayerMapData(ISingleton<PlayerMapMgr>.instance);
    }

    public void SavePlayerMap(int state, int county, int level, int x, int y)
    {
        MapState = state;
        MapCounty = county;
        MapLevel = level;
        PostionX = x;
        PostionY = y;
        ISingleton<GameDataConfig>.Instance().WritePlayerMapData(ISingleton<PlayerMapMgr>.instance);
    }

    /// <summary>
    /// The birth coordinates start at −1, so a birth point counts as set only once both are 0 or
    /// more.
    /// </summary>
    public bool IsHaveBorn()
    {
        if (BornX > -1 && BornY > -1)
        {
            return true;
        }
        return false;
    }

}
