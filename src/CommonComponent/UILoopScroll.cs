using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace CommonComponent
{
    /// <summary>
    /// A scrolling list: one row per data item, copied from the ItemPrefab template under this
    /// object (named after it with its index) and filled by SetItem. Rows are reused on Refresh;
    /// spare rows are hidden.
    /// </summary>
    public abstract class UILoopScroll : MonoBehaviour
    {
        /// <summary>The row template (kept inactive in the view).</summary>
        public GameObject ItemPrefab;

        private IList mList;
        private List<GameObject> mRows = new List<GameObject>();

        public void InitData(IList list)
        {
            mList = list;
        }

        public void Refresh()
        {
            for (int i = 0; i < mList.Count; i++)
            {
                if (i == mRows.Count)
                {
                    mRows.Add(Instantiate(ItemPrefab, transform));
                    mRows[i].name = ItemPrefab.name + "_" + i;
                }
                mRows[i].SetActive(true);
                SetItem(mRows[i], mList[i]);
            }
            for (int i = mList.Count; i < mRows.Count; i++)
            {
                mRows[i].SetActive(false);
            }
        }

        protected abstract void SetItem(GameObject gobj, object data);
    }
}
