using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A skill's icon, name and level (level 0, as enemies show it, hides the level). A view may bind
/// a click to OnClickSkill to open the skill's tips.
/// </summary>
public class SkillItem : MonoBehaviour
{
    public Image Icon;
    public Text Name;
    public Text Level;

    private uint mId;
    private uint mLevel;
    private uint mExp;

    public void SetData(uint skillId, uint level, uint exp)
    {
        mId = skillId;
        mLevel = level;
        mExp = exp;
        Icon.sprite = ResourceManager.LoadSprite("icon_skill_" + skillId);
        Name.text = DicDataManager.GetInstance().dic_Skill[skillId].Name;
        Level.gameObject.SetActive(level > 0);
        Level.text = "Lv" + level;
    }

    /// <summary>Opens the skill's tips (UI/Tips/ItemSkillTips) for the level and experience shown.</summary>
    public void OnClickSkill()
    {
        GameObject tips = ResourceManager.GetInstance().LoadUI("UI/Tips/ItemSkillTips");
        tips.name = "ItemSkillTips";
        tips.GetComponent<ItemSkillTips>().SetData(mId, mLevel, mExp);
    }
}
