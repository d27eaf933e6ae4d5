/*
 * Plays an NPC's dialogue. One hidden DialogItem is cloned for each id in the NPC's SayID, and the
 * first is shown. Each click on this object reveals the next line until the last, when the finish
 * button replaces the skip button. Skip and finish both run OnCloseSelfCallBack. It grants any
 * drop, may ask the main city to remove the NPC, resumes a battle if the battle window is current,
 * and then destroys the dialogue.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogTips : MonoBehaviour
{ 

    public GameObject DialogDec;
    public GameObject FinishButton;
    public GameObject SkipButton;

    public  GameObject DItem;
    public GameObject DialogPanel;

    //NPC的数据（对话表）的数据
    private dbc.Npc mNpc;

    //当前的对话序号
    private int index;

    private List<DialogItem> dialogList = new List<DialogItem>();

    public void SetData(uint npc)
    {
        index = 0;
        mNpc = DicDataManager.GetInstance().dic_Npc[npc];//根据ID，获取NPC的对话表的组件

        // SayID needs at least one numeric id, because every entry goes through uint.Parse and the
        // first entry is shown without a check.
        string[] sayIds = mNpc.SayID.Split(AppConst.GameFenHao);//拿到talk里的字段，根据分号分开，拿到对应id的值

        foreach (string sayId in sayIds)
        {
            GameObject obj = Util.AddCloneToTarget(DItem, DialogPanel);//实例化在DialogPanel下的预设体
            obj.SetActive(false);//关闭预设体，在下面拿到他的组件，创建对话
            DialogItem mDialog = obj.GetComponent<DialogItem>();//拿到预设体身上的组件脚本
            mDialog.SetData(uint.Parse(sayId));
            dialogList.Add(mDialog);
        }

        dialogList[index].gameObject.SetActive(true);

        // A single line goes straight to finish mode, and no click handler is attached.
        if (dialogList.Count == 1)
        {
            SkipButton.SetActive(false);
            DialogDec.SetActive(false);
            UIEventListener.Get(gameObject).onClick -= OnClickShowNextDialog;
            FinishButton.SetActive(true);
        }
        else
        {
            SkipButton.SetActive(true);
            DialogDec.SetActive(true);
            UIEventListener.Get(gameObject).onClick += OnClickShowNextDialog;
            FinishButton.SetActive(false);
        }
    }

    /// <summary>
    /// 对话框关闭前的回调
    /// </summary>
    public void OnCloseSelfCallBack()
    {
        //是否在对话完成之后得到物品
        if (mNpc.Dorp != null && mNpc.Dorp.Length > 0)
        {
            // The first field is the item id and the second the count.
            string[] drop = mNpc.Dorp.Split(AppConst.GameFenHao);
            ISingleton<ItemDataMgr>.Instance().GMGetItem(uint.Parse(drop[0]), int.Parse(drop[1]), true);
        }

        //是否在对话完成后删除该NPC
        if (mNpc.DeleteNpc)
        {
            UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.DeleteNpc, 0);
        }

        //战斗中进入对话后的回调
        if (UIManager.Instance.CurShowWnd.wndID == WindowID.BattleUI)
        {
            UIManager.Instance.SendMsg(WindowID.BattleUI, WindowMsgID.StartBattle, 0);
        }
        gameObject.SetActive(false);
        Object.Destroy(gameObject);

    }

    public void OnClickSkipButton()
    {
        OnCloseSelfCallBack();
    }
    public void OnClickFinishButton()
    {

        OnCloseSelfCallBack();
    }

    public void OnClickShowNextDialog(GameObject obj)
    {
        index++;
        if (index == dialogList.Count - 1)
        {
            DialogDec.SetActive(false);
            SkipButton.SetActive(false);
            UIEventListener.Get(gameObject).onClick -= OnClickShowNextDialog;
            FinishButton.SetActive(true);

        }
        if (index < dialogList.Count)
        {
            // Earlier lines stay active, so the conversation builds up on screen instead of
            // replacing each line.
            dialogList[index].gameObject.SetActive(true);
        }
    }

}
