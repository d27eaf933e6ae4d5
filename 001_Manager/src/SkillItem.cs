using System;
using UnityEngine;

public class SkillItem : MonoBehaviour
{
    public void SetData(uint skillId, uint level, uint exp)
    {
        throw new NotImplementedException("area D");
    }
}
