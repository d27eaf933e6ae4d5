/*
 * Loads the cell grid for a state, county and level, keyed as "state_county_level". The saved copy
 * from GameDataConfig is reused unless a dungeon reset is due, the map is flagged for update, or
 * the save is missing or has no rows. In those cases the grid is rebuilt from a text asset by
 * taking every {...} group. SaveMapData stores the grid in the singleton and writes it together
 * with the player's position.
 */
using System;
using System.IO;
using System.Text;
using UnityEngine;
using System.Text.RegularExpressions;

public class MapData
{
    /// <summary>
    /// Flat list of cell strings from all rows together, with row holding the number of brace
    /// groups.
    /// </summary>
    public string[] MapArray;
    public int row = 0;
}
public class MapDataMgr : ISingleton<MapDataMgr>
{
    public MapData mData = new MapData();

    public MapData LoadMapData(int state,int county,int level)
    {
        string name = state + "_" + county + "_" + level;
        // Only clears this field; the method returns the grid read into file, not mData.
        mData = null;
        bool isReset = false;
        bool isUpdate = false;
        uint newId = Util.GetNewIdByStateCountyLevel();
        if (Util.IsCanResetFuBen(level))
        {
            isReset = ISingleton<FuBenMgr>.Instance().IsCanResetFuBen((uint)state, (uint)county, (uint)level);
        }
        isUpdate = ISingleton<FuBenMgr>.Instance().IsUpdateMap(newId);
        MapDataMgr file = ISingleton<GameDataConfig>.Instance().ReadMapData(name);
        // Any one of the four conditions forces a rebuild from the asset, replacing the saved
        // grid.
        if (isReset || isUpdate || file.mData == null || file.mData.row == 0)
        {
            if (isReset)
            {
                ISingleton<FuBenMgr>.Instance().ResetFuBen(newId, false);
            }
            if (isUpdate)
            {
                ISingleton<FuBenMgr>.Instance().SetUpdateMap(newId);
            }
            ISingleton<FuBenMgr>.Instance().AddUnLockState((uint)state);
            TextAsset binAsset = ResourceManager.GetInstance().LoadText("assetbundle/data/" + name, name);
            MemoryStream stream = new MemoryStream(binAsset.bytes);
            StreamReader sr = new StreamReader(stream, Encoding.UTF8);
            string content = string.Empty;
            try
            {
                content += sr.ReadToEnd();
            }
            catch (System.Exception e)
            {
                Console.WriteLine("The process failed: {0}", e.ToString());
            }
            //将字符中{}内的文本输出
            Regex rg = new Regex(@"(?<=\{)[^\{\}]+(?=\})");
            MatchCollection mc = rg.Matches(content);
            string str = string.Empty;
            foreach (Match ma in mc)
            {
                str += ma.Value + ",";
            }
            // RemoveEmptyEntries drops the empty piece after the trailing comma, along with any
            // empty cells.
            string[] data = str.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            file.mData = new MapData();
            file.mData.MapArray = data;
            file.mData.row = mc.Count;
        }

        return file.mData;
    }

    public void SaveMapData(MapData map, int state, int county, int level, int x,int y)
    {
        string name = state + "_" + county + "_" + level;
        mData = map;
        // Writes the singleton instance, so the grid is saved only when this method is called on
        // that instance.
        ISingleton<GameDataConfig>.Instance().WriteMapData(ISingleton<MapDataMgr>.instance, name);
        ISingleton<PlayerMapMgr>.Instance().SavePlayerMap(state, county, level, x, y);
    }
}
