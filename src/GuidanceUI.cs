/*
 * Runs a seven-page tutorial pager. mNum runs from 1 to Max, and ShowUI draws the page image,
 * counter and title, plus an information text on the first and last pages only. Start marks the
 * guide finished in GameDataMgr, and the close button also calls CloseGuid.
 */
using UnityEngine;

using UnityEngine.UI;

using dbc;
public class GuidanceUI : UIWndBase
{

    public Image guidImage;
    public Text guidNum;
    public Text nextText;
    public Button LastButton;
    public Text Context;
    public Text Title;
    int mNum;
    int Max = 7;

    /// <summary>
    /// One title per page, indexed by mNum minus 1, so its length must match Max.
    /// </summary>
    string[] title ={ "序言","走路","开宝箱","新武将出战","战斗","如何复活","引导结束"};
    public override void InitUIData()
    {
        base.InitUIData();
        mNum = 1;
        ShowUI();
    }

    void Start()
    {
        ISingleton<GameDataMgr>.Instance().FinishGuid(); ;
    }
    void ShowUI()
    {
        // The back button is hidden on page 1, which keeps mNum from dropping below 1 through the
        // UI.
        LastButton.gameObject.SetActive(mNum > 1);
        if (mNum == Max)
        {
            nextText.text = "引导结束";
        }
        else
        {
            nextText.text = "下一页";
        }
        guidNum.text = mNum+"/"+Max;
        guidImage.sprite = ResourceManager.LoadSprite("xinshou"+mNum);
        Title.text =mNum+" "+ title[mNum-1];
        if (mNum==1)
        {
            Context.gameObject.SetActive(true);
            Context.text = DicDataManager.GetInstance().dic_Information[113].TEXT;
            Context.alignment = TextAnchor.MiddleCenter;
            Context.transform.localPosition = Vector3.zero; 
        }
        else if (mNum==Max)
        {
            Context.gameObject.SetActive(true);
            Context.text = DicDataManager.GetInstance().dic_Information[114].TEXT;
            Context.alignment = TextAnchor.MiddleLeft;
            Context.transform.localPosition = new Vector3(100,0,0);
        }
        else
        {
            Context.gameObject.SetActive(false);
        }
    }

    #region 响应函数

    public void OnClickLastButton()
    {
        mNum--;
        ShowUI();
    }

    public void OnClickNextButton()
    {
        mNum++;
        // Pressing next on the last page pushes mNum past Max, so the window closes instead of
        // drawing page 8.
        if (mNum > Max)
        {
            Close();
        }
        else
        {
            ShowUI();
        }
    }

    public void OnClickCloseGuidButton()
    {
        Close();
        ISingleton<GameDataMgr>.Instance().CloseGuid();
    }
    #endregion
}
