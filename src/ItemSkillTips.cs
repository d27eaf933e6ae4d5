/*
 * Fills a skill tooltip from id, level and exp: the SkillItem icon, the level and exp lines, the
 * MP cost, and a description with buff values formatted in. A click either runs
 * OnClickSelfCallBack, leaving closing to the owner, or destroys the tooltip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemSkillTips : MonoBehaviour
{
    public Text Dec;

    public Text SkillLevel;

    public Text SkillExp;

    public Text SkillCost;

    public SkillItem item;

    /// <summary>
    /// When set, this replaces the default self-destroy on click.
    /// </summary>
    public Action OnClickSelfCallBack;

    public void SetData(uint id, uint level, uint exp)
    {
        this.item.SetData(id, level, exp);
        // Level 0 hides both the level and the exp lines.
        if (level == 0u)
        {
            this.SkillLevel.gameObject.SetActive(false);
            this.SkillExp.gameObject.SetActive(false);
        }
        else
        {
            this.SkillLevel.gameObject.SetActive(true);
            this.SkillLevel.text = LanguageMgr.Instance.GetText("Tips_Skill_level", new object[]
            {
                Util.SetTextColor(level.ToString(), Util.GetQualityColor((int)level))
            });
            // The exp line shows only below level 6; level 3, for example, shows exp against the
            // amount from GetSkillExpBySkill.
            if (level < 6u)
            {
                this.SkillExp.gameObject.SetActive(true);
                this.SkillExp.text = LanguageMgr.Instance.GetText("Tips_Skill_Exp", new object[]
                {
                    exp,
                    Util.GetSkillExpBySkill(id, level)
                });
            }
            else
            {
                this.SkillExp.gameObject.SetActive(false);
            }
        }
        this.SkillCost.text = LanguageMgr.Instance.GetText("Tips_Skill_Cost_Mp", new object[]
        {
            Util.GetSkillCost(id)
        });
        // The skill's Dec text is a format string filled with the result of GetBuffValueBySkill.
        this.Dec.text = string.Format(DicDataManager.GetInstance().dic_Skill[id].Dec, DicDataManager.GetInstance().GetBuffValueBySkill(id));


        // The click handler is registered here rather than in Start, so it only exists once
        // SetData has run.
        UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCloseSelfCallBack);
    }

    public void OnCloseSelfCallBack(GameObject obj)
    {
        if (this.OnClickSelfCallBack != null)
        {
            this.OnClickSelfCallBack();
            return;
        }
        base.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(base.gameObject);
    }
}
