/*
 * Tracks which daks are unlocked and finds the dak tab before or after the current copy. A dak id
 * comes from its copy id as id * 1000 + 117, so copy 3 has dak 3117. AllDakList holds the copy id
 * (InMap) of every dak in table enumeration order. UnLoakDakList holds the unlocked dak ids, kept
 * in ascending order. GetLastDak and GetNextDak return 0 when there is no neighbour and 1 when the
 * neighbour is locked.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Dak Mgr.
/// </summary>
public class DakMgr : ISingleton<DakMgr>
{
    //所有已解锁的dak的列表
    public List<uint> UnLoakDakList = new List<uint>();
    private List<uint> AllDakList = new List<uint>();//真个dak的列表

    public DakMgr()
    {

    }
    public void SetDakData(DakMgr data)
    {
        instance = data;
        // AllDakList is rebuilt from the table on the newly installed object.
        LoadAllDak(instance);
    }


    //获取下一个解锁的DAK方便页签的跳转
    public uint GetNextUnLockDak(uint id)
    {
        // Relies on the ascending sort done in UnLockDak, so the first larger id is the nearest
        // one.
        foreach (uint dak in UnLoakDakList)
        {
            if (dak > id)
            {
                return dak;
            }
        }
        return 1;
    }

    //获取上一个次解锁的dak方便页签的跳转
    public uint GetLastUnLockDak(uint id)
    {
        uint before = 1;
        foreach (uint dak in UnLoakDakList)
        {
            if (dak < id)
            {
                before = dak;
            }
            else
            {
                break;
            }
        }
        return before;
    }


    public void SaveDakDate()
    {
        GameDataConfig.Instance().WriteDakData(instance);
    }

    public bool IsUnLock(uint id)
    {
        foreach (uint b in UnLoakDakList)
        {
            if (b == id)
            {
                return true;
            }
        }
        return false;
    }
	//解锁DAK通过ID
    private void UnLockDak(uint id)
    {
        if (!IsUnLock(id))
        {
            UnLoakDakList.Add(id);
            UnLoakDakList.Sort();
            SaveDakDate();
        }
    }

    //加载所有dak数据
    private void LoadAllDak(DakMgr mgr)
    {
        mgr.AllDakList.Clear();
        Dictionary<uint, dbc.Dak> dic_Dak = DicDataManager.GetInstance().dic_Dak;//获取全部的dak的列表
        foreach (KeyValuePair<uint, dbc.Dak> pair in dic_Dak)//遍历是为了找到所有DAK
        {
            mgr.AllDakList.Add(pair.Value.InMap);//添加副本的ID
        }
    }
    //检查当前地图有没有dak，有就解锁
    public void CheckHaveDak(uint id)
    {
        foreach (uint dakid in AllDakList)//遍历所有DAK
        {
            if (dakid == id)
            {
                UnLockDak(id * 1000 + 117);//由副本ID生成dak的ID
                return;
            }
        }
    }
	//拿到当前副本在已解锁dak列表里的位置，没有就返回0
    private int GetIndexUnlockDak(uint id)
    {
        for (int i = 0; i < UnLoakDakList.Count; i++)
        {
            if (id * 1000 + 117 == UnLoakDakList[i])
            {
                return i;
            }
        }
        // A missing id also gives 0, the same result as a match at the first position.
        return 0;
    }   

	//拿到当前副本ID在所有DAK列表里的位置，没有就返回0
    private int GetIndexCurDak(uint id)
    {
        for (int i = 0; i < AllDakList.Count; i++)
        {
            if (id == AllDakList[i])
            {
                return i;
            }
        }
        return 0;
    }

    //返回上一个页签DAK的ID
    public uint GetLastDak(uint id)
    {
        int index = GetIndexUnlockDak(id);
        // Example: with [1117, 3117, 5117] unlocked and copy 3, the index is 1, so 1117 is
        // returned.
        if (index > 0)//有前一个已解锁的dak就返回它
        {
            return UnLoakDakList[index - 1];//找到当前页签副本ID再前一个副本ID
        }
        if (AllDakList[0] == id)//当前副本是所有DAK列表的第一个，返回0
        {
            return 0;
        }
        return 1;
    }

    //返回下一个页签DAK的ID
    public uint GetNextDak(uint id)
    {
        int index = GetIndexUnlockDak(id);//当前副本在已解锁dak列表里的位置
        // 0 means no further map, 1 a locked next one.
        if (GetIndexCurDak(id) == AllDakList.Count - 1)//位置是所有DAK列表的最后一个，就返回0
        {
            return 0;
        }
        // With [1117, 3117] unlocked and copy 3, index 1 is the last, so the next dak is reported
        // as locked. If 5117 were also unlocked, 5117 would be returned.
        if (index == UnLoakDakList.Count - 1)//位置是已解锁DAK列表的最后一个，就返回1
        {
            return 1;
        }
        return UnLoakDakList[index + 1];//返回已解锁DAK列表里的下一个
    }


}
