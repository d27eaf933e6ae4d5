using System;
using System.Collections;
using UnityEngine;

namespace CommonComponent
{
    public abstract class UILoopScroll : MonoBehaviour
    {
        public void InitData(IList list)
        {
            throw new NotImplementedException("area E");
        }

        public void Refresh()
        {
            throw new NotImplementedException("area E");
        }

        protected abstract void SetItem(GameObject gobj, object data);
    }
}
