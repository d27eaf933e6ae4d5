/*
 * Shows one honor title row in the honor list. SetData takes a Rongyu, shows its name, the
 * player's honor and the target, fills the reward icons, and sets the claim button to one of three
 * states from ExpeditionMgr. Claiming grants the stored reward arrays and marks the title's flag,
 * which saves the expedition data.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using dbc;

public class HonorItem : MonoBehaviour {

	public ItemUI[] ItemList;
    public Text TitleName;
    public Text TotalHonorVal;
    public Text TargetHonorVal;
    public Button GetButton;
    public Text ButtonText;

    private string[] RewardID;
    private string[] RewardNum;

    private Rongyu rongYu;

    public void SetData(object obj)
    {
        rongYu = (Rongyu)obj;
        TitleName.text = "荣誉称号 <Size=22>" + Util.SetTextColor(rongYu.Name, Quality.Quality_Green) + "</Size>";
        TotalHonorVal.text = ISingleton<ExpeditionMgr>.Instance().HonorValue.ToString();
        TargetHonorVal.text = rongYu.RongyuValue.ToString();

        ShowAwards(rongYu);

        // Flags are indexed by Rongyu ID minus 1, so IDs must run from 1 to 20.
        bool gotAward = ISingleton<ExpeditionMgr>.Instance().GotAwardList[rongYu.ID - 1];
        int honorValue = ISingleton<ExpeditionMgr>.Instance().HonorValue;

        // The title is claimable only when not yet claimed and honor has reached the target. An
        // unclaimed title below target shows 未领取, and a claimed one shows 已领取.
        if (!gotAward && honorValue >= rongYu.RongyuValue)
        {
            GetButton.interactable = true;
            GetButton.image.sprite = ResourceManager.LoadSprite("button_103");
            ButtonText.text = "领取";
        }
        else if (!gotAward && honorValue < rongYu.RongyuValue)
        {
            GetButton.interactable = false;
            GetButton.image.sprite = ResourceManager.LoadSprite("button_100");
            ButtonText.text = "未领取";
        }
        else
        {
            GetButton.interactable = false;
            GetButton.image.sprite = ResourceManager.LoadSprite("button_100");
            ButtonText.text = "已领取";
        }
    }

    public void ShowAwards(Rongyu rongYu)
    {
        Dictionary<uint, ActivityReward> dic = DicDataManager.GetInstance().dic_Activity_Reward;

        foreach (KeyValuePair<uint, ActivityReward> data in dic)
        {
            if (data.Value.ID == rongYu.Reward)
            {
                // Items and counts are parallel lists separated by GameFenHao, and each needs at
                // least ItemList.Length entries. RewardID and RewardNum are kept for
                // OnClickGetAward.
                RewardID = data.Value.Items.Split(new char[] { AppConst.GameFenHao });
                RewardNum = data.Value.Num.Split(new char[] {AppConst.GameFenHao});
                for (int i = 0; i < ItemList.Length; i++)
                {
                    ItemList[i].SetData(uint.Parse(RewardID[i]));
                    ItemList[i].SetCount(int.Parse(RewardNum[i]),1);
                }
            }
        }
    }

    public void OnClickGetAward()
    {
        ButtonText.text = "已领取";
        GetButton.interactable = false;
        GetButton.image.sprite = ResourceManager.LoadSprite("button_100");
        // Grants with multiplier 1 from the arrays set by the last ShowAwards call.
        Util.GetAndShowAward(RewardID,RewardNum,1);
        ISingleton<ExpeditionMgr>.Instance().GotAward((int)rongYu.ID - 1);
    }
}
