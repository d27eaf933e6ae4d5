using System;
using UnityEngine;
using dbc;

public class MinesItem : MonoBehaviour
{
    public void SetData(Mines mine)
    {
        throw new NotImplementedException("area I");
    }
}
