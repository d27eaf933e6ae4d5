using System;
using UnityEngine;

public class MapListUI : MonoBehaviour
{
    public void BackToChengChi()
    {
        throw new NotImplementedException("area B");
    }

    public void BattleFail()
    {
        throw new NotImplementedException("area B");
    }

    public void BattleSuccess()
    {
        throw new NotImplementedException("area B");
    }

    public void DeleteNpc()
    {
        throw new NotImplementedException("area B");
    }

    /// <summary>Hides the map with its window.</summary>
    public void DisShow()
    {
        gameObject.SetActive(false);
    }

    public void EnterOtherMap(MapBulidType type)
    {
        throw new NotImplementedException("area B");
    }

    public int GetCurPos()
    {
        throw new NotImplementedException("area I");
    }

    public uint GetMapID(int pos)
    {
        throw new NotImplementedException("area I");
    }

    public void GetTaskSetMap(uint id)
    {
        throw new NotImplementedException("area B");
    }

    public void NoTriggerEnemy(int steps)
    {
        throw new NotImplementedException("area B");
    }

    public int player_x;

    public int player_y;

    public void SetBorn()
    {
        throw new NotImplementedException("area B");
    }

    /// <summary>Shows the map with its window.</summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void UpdateFeildEnemy()
    {
        throw new NotImplementedException("area B");
    }

    public void UseSelectAction()
    {
        throw new NotImplementedException("area B");
    }
}
