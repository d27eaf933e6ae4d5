/*
 * Fills one dialogue line from the dialogue table. The speaker's portrait and name come from the
 * item table through the line's Icon id.
 */
using UnityEngine;

public class DialogItem : MonoBehaviour
{

    //对话图片
    public UnityEngine.UI.Image Icon;
    //对话名字
    public UnityEngine.UI.Text Name;
    //对话信息
    public UnityEngine.UI.Text SayInfo;

    private dbc.Say mDialog;
    private dbc.Item mItem;

    public void SetData(uint id)
    {
        mDialog = DicDataManager.GetInstance().dic_Dialog[id];//获取对话表里的数据
        mItem = DicDataManager.GetInstance().dic_Item[mDialog.Icon];

        Icon.sprite = ResourceManager.LoadSprite(mItem.Icon);
        Name.text = mItem.Name;
        SayInfo.text = mDialog.SayWord;

        //根据是否在右
        if (mDialog.IsRight)
        {
            Icon.transform.localPosition = new Vector3(260, 12, 0);
            SayInfo.transform.localPosition = new Vector3(-48, SayInfo.transform.localPosition.y, 0);

        }
        else
        {
            Icon.transform.localPosition = new Vector3(-260, 12, 0);
            SayInfo.transform.localPosition = new Vector3(48, SayInfo.transform.localPosition.y, 0);
        }

    }


}
