/*
 * Shows one neighbouring dak tab. On click it pays the tab's coin price and moves the player to
 * that dak's map. SetData takes an id from DakMgr's GetLastDak or GetNextDak: 0 shows only the
 * description object, 1 shows a locked entry with the button disabled, and a larger id is looked
 * up in the dak table for its name and price.
 */
using UnityEngine;
using UnityEngine.UI;

public class DakItem : MonoBehaviour
{
    //============组件
    public Text Name;
    public Text State;
    public ShowMoneyUI ShowMoney;
    public Button GoButton;
    public GameObject DakPanel;
    public GameObject DakDec;

    private dbc.Dak mDak;
    private bool isNext;
    private uint fubenID;
    private int mPrice;
	private uint mapid;

    public void SetData(uint id,bool next)
    {
        isNext = next;
        fubenID = Util.GetNewIdByStateCountyLevel();
        if (id == 0)
        {
            DakPanel.SetActive(false);
            DakDec.SetActive(true);
        }
        else
        {
            DakPanel.SetActive(true);
            DakDec.SetActive(false);

            // Only this branch sets mDak and makes the button interactable.
            if (id > 1)
            {
                mDak = DicDataManager.GetInstance().dic_Dak[id];
                Name.text = mDak.Name;
                Name.gameObject.SetActive(true);
                Name.text = Util.SetTextColor(Name.text, Quality.Quality_Green);
                State.gameObject.SetActive(false);
                mPrice = (int)mDak.Use;
                ShowMoney.gameObject.SetActive(true);
                ShowMoney.SetData(ShowType.Middle, mPrice, MoneyType.MoneyType_Coin);
                GoButton.interactable = true;
            }
            else
            {
                Name.gameObject.SetActive(false);
                State.gameObject.SetActive(true);
                ShowMoney.gameObject.SetActive(false);
                GoButton.interactable = false;
            }

        }
       


    }
    public void OnClickGoButton()
    {
        if (GameDataMgr.Instance().Coin >= mDak.Use)
        {
            // The check uses the table price mDak.Use, and the deduction uses the same value kept
            // as an int in mPrice.
            GameDataMgr.Instance().AddMoneyByType(MoneyType.MoneyType_Coin, -mPrice);
            UIManager.Instance.CloseWindow(WindowID.DakUI);
            //跳切场景到新副本的新地图
            if (isNext)
            {
				// The target dak is worked out again from fubenID through DakMgr rather than kept
				// from SetData. Its InMap then gives the map to load.
				mapid = DicDataManager.GetInstance ().dic_Dak[ISingleton<DakMgr>.Instance ().GetNextDak (fubenID)].InMap;
            }
            else
            {
				mapid = DicDataManager.GetInstance ().dic_Dak[ISingleton<DakMgr>.Instance ().GetLastDak (fubenID)].InMap;
            }
            ISingleton<PlayerMapMgr>.Instance().SetMap((int)mapid);
            UIManager.Instance.SendMsg(WindowID.MainCityUI,WindowMsgID.EnterOtherMap,MapBulidType.DakWndBulid);
        }
        else
        {
			ISingleton<CommonTip>.Instance().ShowCoinNotEnough();
        }

    }

}
