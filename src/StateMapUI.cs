/*
 * Shows one of 13 states: each county slot with its exploration and occupation, the state's name
 * and image, a marker on the player's county when the player is in this state, and buttons that
 * step the shown state by one.
 */
using UnityEngine;
using UnityEngine.UI;
public class StateMapUI : MonoBehaviour
{

    public StateItem[] StateList;
    public Text StateName;
    public Image StateImage;
    public Transform CurPos;
    public Text StateIndex;
    public Button LastState;
    public Button NextState;

    private uint index = 1;

    public void ShowStateMapUI(uint state)
    {

        // Slot i shows county i + 1.
        for (uint i = 0; i < StateList.Length; i++)
        {
            StateList[i].SetData(state, i + 1);
        }
        StateName.text = DicDataManager.GetInstance().dic_ZhouID[(int)state].Name;
        StateImage.sprite = ResourceManager.LoadSprite(GetStateImageName(state));

        if (ISingleton<PlayerMapMgr>.Instance().MapState == state)
        {
            // MapCounty is 1-based, so county 1 uses slot 0; the marker sits 100 units below the
            // slot.
            float posx = StateList[ISingleton<PlayerMapMgr>.Instance().MapCounty - 1].transform.localPosition.x;
            float posy = StateList[ISingleton<PlayerMapMgr>.Instance().MapCounty - 1].transform.localPosition.y - 100f;
            CurPos.transform.localPosition = new Vector3(posx, posy, 0);
            CurPos.gameObject.SetActive(true);
        }else
        {
            CurPos.gameObject.SetActive(false);
        }
        index = state;
        StateIndex.text = index + "/" + 13;

        // Previous is disabled at state 1; next is disabled at state 13 and otherwise enabled only
        // when the following state is unlocked, keeping the stepping inside 1 to 13.
        LastState.interactable = index == 1 ? false : true;
        NextState.interactable = index == 13 ? false : ISingleton<FuBenMgr>.Instance().IsUnLockState(state + 1);
    }

    string GetStateImageName(uint state)
    {
        // Example: state 3 gives ui_twomap103 and state 12 gives ui_twomap112.
        if(state < 10)
        {
            return "ui_twomap10" + state;
        }
        return "ui_twomap1" + state;
    }

    public void OnLastButton()
    {
        index--;
        ShowStateMapUI(index);
    }

    public void OnNextButton()
    {
        index++;
        ShowStateMapUI(index);
    }

    public void OnClickBackButton()
    {
        this.gameObject.SetActive(false);
    }
}
