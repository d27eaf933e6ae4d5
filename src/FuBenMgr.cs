/*
 * Tracks per-instance progress records (boxes, kills, floor, unlock, reset flag and update code)
 * and a list of unlocked states. FuBenMgr finds records by linear search on ID. Each of its
 * mutating methods first creates a missing record, then calls the matching FuBenData method, which
 * changes the fields and writes the FuBenMgr singleton through GameDataConfig. IsUpdateMap and
 * SetUpdateMap compare a record's Code with the dic_UpdateMap table.
 */
using System.Collections.Generic;
using dbc;

public class FuBenData
{

    /// <summary>
    /// 副本ID
    /// </summary>
    public uint ID;    
    /// <summary>
    /// 获得宝箱数量
    /// </summary>
    public int GetBoxNum;
    /// <summary>
    /// 击杀普通怪物数量
    /// </summary>
    public int KillCommonBoss;
    /// <summary>
    /// 击杀野外boss数量
    /// </summary>
    public int KillFeildBoss;
    /// <summary>
    /// 是否解锁
    /// </summary>
    public bool IsUnLock;
    /// <summary>
    /// 是否可以重置
    /// </summary>
    public bool IsCanRetSetFuBen;
    /// <summary>
    /// Synced clock seconds at the last full reset; ReSetMap leaves this unchanged.
    /// </summary>
    public int LastUpdateMapTime;
    /// <summary>
    /// Version copied from dic_UpdateMap; together with IsUpdate it decides whether IsUpdateMap
    /// reports a pending update.
    /// </summary>
    public int Code;
    public bool IsUpdate;
    /// <summary>
    /// Starts at 1 and goes back to 1 only on ReSetFuBen(true).
    /// </summary>
    public int Floor=1;//层数




    public FuBenData()
    {

    }

    public FuBenData(uint id)
    {
        ID = id;
    }

    /// <summary>
    /// 增加宝箱数量
    /// </summary>
    public void ADDBoxNum()
    {
        GetBoxNum++;
        // The save writes the FuBenMgr singleton, not this record alone; every mutator below does
        // the same.
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }


    /// <summary>
    /// 增加击杀怪物数量
    /// </summary>
    public void AddKillCommonBoss()
    {
        KillCommonBoss++;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }
    /// <summary>
    /// 击杀野外Boss
    /// </summary>
    public void AddKillFeildBoss()
    {
        KillFeildBoss++;
        // The counter wraps: if FeildBoss were 3, the third kill sets it back to 0 and tells the
        // main city to refresh field enemies.
        if (KillFeildBoss>=AppConst.FeildBoss)
        {
            KillFeildBoss = 0;
            UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.UpdateFeildEnemy, null);
        }
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    /// <summary>
    /// 通关
    /// </summary>
    public void AddFloor()
    {
        Floor++;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());

    }
    /// <summary>
    /// 解锁副本
    /// </summary>
    public void UnLockFuBen()
    {
        IsUnLock = true;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }



    /// <summary>
    /// 重置副本
    /// </summary>
    public void ReSetFuBen(bool reset)
    {
        if (reset)
        {
            GetBoxNum = 0;
            KillCommonBoss = 0;
            Floor = 1;
            KillFeildBoss = 0;
            // A full reset also unlocks the instance.
            IsUnLock = true;
            LastUpdateMapTime = TimeSynchMgr.GetInstance().GetCurSecond();
        }
        // With reset false no progress changes; only the flag is set to false and saved.
        IsCanRetSetFuBen = reset;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

    /// <summary>
    /// 重置副本
    /// </summary>
    public void ReSetMap(bool reset)
    {
        // Same as ReSetFuBen except that Floor and LastUpdateMapTime are kept.
        if (reset)
        {
            GetBoxNum = 0;
            KillCommonBoss = 0;
            KillFeildBoss = 0;
            IsUnLock = true;
        }
        IsCanRetSetFuBen = reset;
        ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
    }

}
/// <summary>
/// 副本管理
/// </summary>
public class FuBenMgr : ISingleton<FuBenMgr>
{

    /// <summary>
    /// /副本数据
    /// </summary>
    public List<FuBenData> Dic_FuBenData = new List<FuBenData>();
    /// <summary>
    /// State ids unlocked so far, read by IsUnLockState and extended by AddUnLockState without
    /// duplicates.
    /// </summary>
    public List<uint> UnloackState = new List<uint>();
    public void SetFuBenData(FuBenMgr data)
    {
        instance = data;
    }

    /// <summary>
    /// 是否存在
    /// </summary>
    bool IsContains(uint id)
    {
        foreach (FuBenData m in Dic_FuBenData)
        {
            if (m.ID == id)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 添加 副本
    /// </summary>
    public void AddFuBen(uint id)
    {
        // Adds at most one record per ID, which the get-or-create methods below rely on.
        if (!IsContains(id))
        {
            FuBenData data = new FuBenData(id);
            Dic_FuBenData.Add(data);
        }
    }

    /// <summary>
    /// 增加宝箱数量
    /// </summary>
    public void ADDBoxNum(uint id)
    {
        // Get-or-create: a missing record is added with default values before the increment, so
        // the first box for a new ID leaves GetBoxNum at 1.
        FuBenData mData = GetFuBenDataByID(id);
        if (mData == null)
        {
            AddFuBen(id);
            mData = GetFuBenDataByID(id);
        }
        mData.ADDBoxNum();
    }

    /// <summary>
    /// 增加击杀怪物数量
    /// </summary>
    public void AddKillCommonBoss(uint id)
    {
        FuBenData mData = GetFuBenDataByID(id);
        if (mData == null)
        {
            AddFuBen(id);
            mData = GetFuBenDataByID(id);
        }
        mData.AddKillCommonBoss();
    }

    /// <summary>
    /// 击杀野外boss
    /// </summary>
    public void AddKillFeildBoss(uint id)
    {
        FuBenData mData = GetFuBenDataByID(id);
        if (mData == null)
        {
            AddFuBen(id);
            mData = GetFuBenDataByID(id);
        }
        mData.AddKillFeildBoss();

    }


    /// <summary>
    /// 通关
    /// </summary>
    public void AddFloor(uint id)
    {
        FuBenData mData = GetFuBenDataByID(id);
        if (mData == null)
        {
            AddFuBen(id);
            mData = GetFuBenDataByID(id);
        }
        mData.AddFloor();
    }

    /// <summary>
    /// 解锁副本
    /// </summary>
    public void UnLockFuben(uint id)
    {
        FuBenData mData = GetFuBenDataByID(id);
        if (mData == null)
        {
            AddFuBen(id);
            mData = GetFuBenDataByID(id);
        }
        mData.UnLockFuBen();
    }

    /// <summary>
    /// 是否开启副本
    /// </summary>
    public bool IsUnLockFuBen(uint id)
    {
        FuBenData mData = GetFuBenDataByID(id);
        if (mData != null)
        {
            // A missing record reads as locked, and no record is created here.
            return mData.IsUnLock;
        }
        return false;
    }


    /// <summary>
    /// reset 副本
    /// </summary>
    public void ResetFuBen(uint id, bool reset)
    {
        FuBenData mData = GetFuBenDataByID(id);
        if (mData == null)
        {
            AddFuBen(id);
            mData = GetFuBenDataByID(id);
        }
        mData.ReSetFuBen(reset);
    }

    /// <summary>
    /// reset 地图
    /// </summary>
    public void ResetMap(uint id, bool reset)
    {
        FuBenData mData = GetFuBenDataByID(id);
        if (mData == null)
        {
            AddFuBen(id);
            mData = GetFuBenDataByID(id);
        }
        mData.ReSetMap(reset);
    }

    /// <summary>
    /// 根据副本ID获取副本数据
    /// </summary>
    /// <param name="id">副本ID</param>
    public FuBenData GetFuBenDataByID(uint id)
    {
        foreach (FuBenData m in Dic_FuBenData)
        {
            if (m.ID == id)
            {
                return m;
            }
        }
        return null;
    }

    /// <summary>
    /// 按州郡县获取
    /// </summary>
    public bool IsCanResetFuBen(uint state, uint county, uint level)
    {
        // The ID packs state, county and level as decimal digits, so 2, 3 and 4 give 234. The
        // packing is unique only while county and level stay between 0 and 9.
        FuBenData data = GetFuBenDataByID(state * 100 + 10 * county + level);
        if (data != null)
        {
            if (data.IsCanRetSetFuBen)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 按ID获取
    /// </summary>
    public bool IsCanResetFuBen(uint id)
    {
        // Returns false both for a missing record and for a record whose flag is off.
        FuBenData data = GetFuBenDataByID(id);
        if (data != null)
        {
            if (data.IsCanRetSetFuBen)
            {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 角色退出清空数据
    /// </summary>
    public void ClearData()
    {
        // Only the records are cleared; UnloackState keeps its entries.
        Dic_FuBenData.Clear();
    }
    
    //是否必须更新个地图
    public bool IsUpdateMap(uint id)
    {
        bool needUpdate = false;
        UpdateMap updateMap = null;
        FuBenData data = GetFuBenDataByID(id);
        // A map first seen here is recorded with the table Code and IsUpdate true, so it starts as
        // current and this call returns false. The new record is not saved here.
        if (data == null)
        {
            needUpdate = false;
            if (DicDataManager.GetInstance().dic_UpdateMap.TryGetValue(id, out updateMap))
            {
                if (!IsContains(id))
                {
                    FuBenData newData = new FuBenData(id);
                    newData.Code = updateMap.Code;
                    newData.IsUpdate = true;
                    Dic_FuBenData.Add(newData);
                }
            }
        }
        else
        {
            if (DicDataManager.GetInstance().dic_UpdateMap.TryGetValue(id, out updateMap))
            {
                // Returns true when the table Code is newer, or when it is equal but not yet
                // marked done. A stored Code above the table's, or a map missing from the table,
                // gives false.
                if (data.Code < updateMap.Code)
                {
                    needUpdate = true;
                }
                else if (data.Code == updateMap.Code)
                {
                    needUpdate = !data.IsUpdate;
                }
            }
        }
        return needUpdate;
    }

    public void SetUpdateMap(uint id)
    {
        // Does nothing for an unknown record or for a map not in dic_UpdateMap.
        FuBenData data = GetFuBenDataByID(id);
        if (data != null)
        {
            UpdateMap updateMap = null;
            if (DicDataManager.GetInstance().dic_UpdateMap.TryGetValue(id, out updateMap))
            {
                data.Code = updateMap.Code;
                data.IsUpdate = true;
                ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
            }
        }
    }

    public bool IsUnLockState(uint state)
    {
        foreach (uint id in UnloackState)
        {
            if (id == state)
            {
                return true;
            }
        }
        return false;
    }

    public void AddUnLockState(uint state)
    {
        // Saves only when the state is new, so repeated calls cause no extra writes.
        if (!IsUnLockState(state))
        {
            UnloackState.Add(state);
            ISingleton<GameDataConfig>.Instance().WriteFuBenData(ISingleton<FuBenMgr>.Instance());
        }
    }


}
