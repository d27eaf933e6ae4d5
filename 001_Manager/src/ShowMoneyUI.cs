using System;
using UnityEngine;

public class ShowMoneyUI : MonoBehaviour
{
    public void SetData(ShowType type, int num, MoneyType moneyType)
    {
        throw new NotImplementedException("area B");
    }
}
