/*
 * Fills one rank slot from the rank table with icon, name, and a state sprite and name colour
 * chosen by whether the rank is unlocked and whether it is in use. Clicking the slot, or turning
 * its Toggle on, opens the rank tips for the stored ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class JunxianItem : MonoBehaviour
{
    public Image Icon;           //军衔图标
    public Image StateType;      //解锁和使用状态
    public Text Name;            //军衔名字

    private uint mID;
	public void SetData(uint id)
    {
        mID = id;
        dbc.Junxian data = DicDataManager.GetInstance().dic_JunXian[id];
        Icon.sprite = ResourceManager.LoadSprite(data.Icon);
        Name.text = data.Name;
        // Three looks: unlocked and in use, unlocked only, and locked, which is also greyed; only
        // unlocked ranks are checked for use.
        if(ISingleton<JunXianMgr>.Instance().IsUnLock(id))
        {
            if(ISingleton<JunXianMgr>.Instance().IsUseIng(id))
            {
                StateType.sprite = ResourceManager.LoadSprite("guanfulan03");
            }else
            {
                StateType.sprite = ResourceManager.LoadSprite("guanfulan01");
            }
            Name.color = Color.white;
        }else
        {
            StateType.sprite = ResourceManager.LoadSprite("guanfulan02");
            Name.color = Color.gray;
        }
        // Assigning onClick replaces any earlier handler, so re-filling the slot leaves one
        // callback.
        UIEventListener.Get(this.gameObject).onClick = OnClickJunXianItemCallBack;
    }

    public void OnValueChanged()
    {
        if (GetComponent<Toggle>().isOn)
        {
            TipsManager.GetInstance().LoadItemJunXianTips(mID);
        }
    }
    public void OnClickJunXianItemCallBack(GameObject obj)
    {
        TipsManager.GetInstance().LoadItemJunXianTips(mID);
    }
}
