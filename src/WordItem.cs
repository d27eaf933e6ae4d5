/*
 * Sets up one state button on the world map, clickable only when the state is unlocked, with each
 * flag image showing whether the matching county's level-2 entry is unlocked. Clicking sends the
 * state number to the world map window.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordItem : MonoBehaviour
{
    public GameObject[] UnLockImage;

    private uint mState;

    private Button mButton;

    public void SetData(uint state)
    {
        mState = state;
        mButton = this.GetComponent<Button>();
        mButton.onClick.AddListener(OnClickShowStateButton);
        if (ISingleton<FuBenMgr>.Instance().IsUnLockState(state))
        {
            mButton.interactable = true;
            for (uint i = 0; i < UnLockImage.Length; i++)
            {
                // Image i belongs to county i + 1; for state 3, image 0 checks entry 312.
                UnLockImage[i].SetActive(ISingleton<FuBenMgr>.Instance().IsUnLockFuBen(state * 100 + (i + 1) * 10 + 2));
            }
        }
        else
        {
            mButton.interactable = false;
            for (uint j = 0; j < UnLockImage.Length; j++)
            {
                UnLockImage[j].SetActive(false);
            }
        }
    }

    public void OnClickShowStateButton()
    {
        UIManager.Instance.SendMsg(WindowID.WordMapUI, WindowMsgID.ShowStateMap,mState);
    }
}
