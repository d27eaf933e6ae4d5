/*
 * World map window: on open it fills every state button, hides the state detail and places a
 * marker over the player's state; a ShowStateMap message opens the detail for the given state.
 */
using UnityEngine;
using UnityEngine.UI;

public class WordMapUI : UIWndBase
{
    public WordItem[] ItemList;

    public StateMapUI StateMap;

    public Transform Tips;


    public override void InitUIData()
    {
        base.InitUIData();
        ShowWordUI();
    }

    public override void OnMsg(WindowMsgID msgId, object param)
    {
        base.OnMsg(msgId, param);
        switch (msgId)
        {
            case WindowMsgID.ShowStateMap:
                // The parameter must be a boxed uint, as WordItem sends.
                OnShowStateMap((uint)param);
                break;
        }
    }

    public  void ShowWordUI()
    {
        // Slot i shows state i + 1, so MapState - 1 below maps the player's 1-based state back to
        // its slot.
        for (uint i = 0; i < ItemList.Length; i++)
        {
            ItemList[i].SetData(i + 1);
        }
        StateMap.gameObject.SetActive(false);
        float posx = ItemList[ISingleton<PlayerMapMgr>.Instance().MapState - 1].transform.localPosition.x;
        // The marker sits 58 units above the button.
        float posy = ItemList[ISingleton<PlayerMapMgr>.Instance().MapState - 1].transform.localPosition.y + 58f;
        Tips.localPosition = new Vector3(posx,posy, 0);
    }

    public void OnShowStateMap(uint state)
    {
        StateMap.gameObject.SetActive(true);
        StateMap.ShowStateMapUI(state);
    }

}
