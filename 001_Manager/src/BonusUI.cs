using System;
using UnityEngine;

public class BonusUI : MonoBehaviour
{
    public void SetData(ArmyType type)
    {
        throw new NotImplementedException("area E");
    }
}
