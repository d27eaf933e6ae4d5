/*
 * Fills the hero part of a tooltip after the parent's generic display: profession icons, colored
 * rarity, attribute rows, skill and formation. The hero row is keyed by ItemID as set by
 * ShowItemTips. An owned instance supplies its own values; otherwise table base values are used.
 */
using System.Collections.Generic;
using dbc;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base hero tooltip: owned heroes show their own stats, skill level and quality; unowned ones show
/// table base values.
/// </summary>
public class ItemRoleTips : ItemOpTips
{
    public Image Profe1;

    public Image Profe2;

    public AttrUI[] AttrUIList;

    public SkillItem skill;

    public ItemZhenXing Zhenxing;

    public Text Rare;

    protected Hero mHeroData;

    public override void ShowSelfItemData()
    {
        base.ShowSelfItemData();
        this.mHeroData = DicDataManager.GetInstance().dic_Hero[base.ItemID];
        // A zero profession ID marks an unused slot, so its icon is hidden and no sprite is
        // loaded.
        this.Profe1.gameObject.SetActive(this.mHeroData.profes1 != 0u);
        this.Profe2.gameObject.SetActive(this.mHeroData.profes2 != 0u);
        if (this.mHeroData.profes1 != 0u)
        {
            this.Profe1.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)this.mHeroData.profes1));
        }
        if (this.mHeroData.profes2 != 0u)
        {
            this.Profe2.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)this.mHeroData.profes2));
        }
        // The rarity value is both the key into the rarity-name table and, cast to Quality, the
        // text color.
        this.Rare.text = Util.SetTextColor(DicDataManager.GetInstance().dic_TriggerRare[this.mHeroData.Rare].Name, (Quality)this.mHeroData.Rare);
        // itemInfo is null when opened by item ID only, as when browsing heroes not owned.
        if (base.itemInfo != null)
        {
            // Owned heroes list their instance attributes, so AttrUIList needs a slot for each.
            for (int i = 0; i < base.itemInfo.EquipAttrList.Count; i++)
            {
                this.AttrUIList[i].SetData(base.itemInfo, base.itemInfo.EquipAttrList[i], -1);
            }
            this.skill.SetData(this.mHeroData.Skill, base.itemInfo.skill_level, base.itemInfo.skill_exp);
            // Formation takes the instance quality here, while the unowned branch uses the item's
            // table quality.
            this.Zhenxing.SetData(this.mHeroData.Zhenxing, base.itemInfo.m_qaulity, ItemZhenXingShowType.Right);
        }
        else
        {
            List<ItemAttr> list = new List<ItemAttr>();
            // Same hero row as mHeroData, looked up again by ItemID.
            Hero hero = DicDataManager.GetInstance().dic_Hero[base.ItemID];
            ItemAttr itemAttr = new ItemAttr();
            itemAttr.id = hero.BaseID1;
            itemAttr.attrValue = hero.BaseValue1;
            list.Add(itemAttr);
            ItemAttr itemAttr2 = new ItemAttr();
            itemAttr2.id = hero.BaseID2;
            itemAttr2.attrValue = hero.BaseValue2;
            list.Add(itemAttr2);
            ItemAttr itemAttr3 = new ItemAttr();
            itemAttr3.id = hero.BaseID3;
            itemAttr3.attrValue = hero.BaseValue3;
            list.Add(itemAttr3);
            ItemAttr itemAttr4 = new ItemAttr();
            itemAttr4.id = hero.BaseID4;
            itemAttr4.attrValue = hero.BaseValue4;
            list.Add(itemAttr4);
            // Assumes AttrUIList has at least four slots.
            for (int j = 0; j < list.Count; j++)
            {
                this.AttrUIList[j].SetData(null, list[j], -1);
            }
            // Unowned heroes show skill level 1 with no experience.
            this.skill.SetData(this.mHeroData.Skill, 1u, 0u);
            this.Zhenxing.SetData(this.mHeroData.Zhenxing, base.ItemData.Quality, ItemZhenXingShowType.Right);
        }
    }
}
