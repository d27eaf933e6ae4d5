/*
 * Fills an enemy info panel from the Enemy table row keyed by ItemID. It shows card and profession
 * icons, four base values, rich, spirit, camp, terrain, formation, rarity, kill count, one skill
 * and six drop slots. Clicking the card opens the illustration tips for this item.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemEnemyTips : ItemTipsBase {
    public Image Profe;
    public Text HpText;
    public Text AtkText;
    public Text MpText;
    public Text SpText;
    public Text Rich;
    public Text Spirit;
    public Text Camp;
    public Text Terrain;
    public Text ZhenXing;
    public Text Rare;
    public Text KillNum;
    public SkillItem skill;
    public EnemyDropItem[] DropList;
    public Image Card;

    public override void ShowSelfItemData() {
        base.ShowSelfItemData();
        UIEventListener.Get(Card.gameObject).onClick = OnShowIllstraTips;
        dbc.Enemy data = DicDataManager.GetInstance().dic_Enemy[this.ItemID];

        Card.sprite = ResourceManager.LoadSprite(data.card);
        // The profession icon is hidden when profes is 0 and only loaded otherwise.
        Profe.gameObject.SetActive(data.profes != 0);
        if (data.profes != 0) {
            Profe.sprite = ResourceManager.LoadSprite(Util.GetProfeIconNameByType((ProfeType)data.profes));
        }

        HpText.text = data.BaseValue1.ToString();
        AtkText.text = data.BaseValue2.ToString();
        MpText.text = data.BaseValue3.ToString();
        SpText.text = data.BaseValue4.ToString();
        Rich.text = data.Rich.ToString();
        Spirit.text = data.Spirit.ToString();
        Camp.text = data.SubTypeName;
        // Only Type 2 enemies use SubType as a MapTrigger id for the terrain name; all others show
        // a fixed label.
        if (data.Type == 2) {
            Terrain.text = DicDataManager.GetInstance().dic_MapTrigger[data.SubType].Name; 
        }
        else {
            Terrain.text = "所有";
        }
        // Zhenxing 0 shows a fixed label; any other value indexes dic_Formation.
        if(data.Zhenxing == 0) {
            ZhenXing.text = Util.SetTextColor("无", Quality.Quality_White);
        }
        else {
            dbc.Formation formData = DicDataManager.GetInstance().dic_Formation[data.Zhenxing];
            ZhenXing.text = Util.SetTextColor(formData.Name, Quality.Quality_White);
        }
        // Rare picks both the name row and, cast to Quality, the text color.
        Rare.text = Util.SetTextColor(DicDataManager.GetInstance().dic_TriggerRare[data.Rare].Name, (Quality)data.Rare);
        KillNum.text = ISingleton<EnemyDataMgr>.Instance().GetKillNumByID(this.ItemID).ToString();
        skill.SetData(data.Skill,0,0);
        // DropList needs at least six elements; each slot gets its drop id and its index.
        DropList[0].SetData(data.Drop1,0);
        DropList[1].SetData(data.Drop2,1);
        DropList[2].SetData(data.Drop3,2);
        DropList[3].SetData(data.Drop4,3);
        DropList[4].SetData(data.Drop5,4);
        DropList[5].SetData(data.Drop6,5);
    }

    /// <summary>
    /// Hides the panel, then destroys its whole GameObject.
    /// </summary>
    public void OnClickCloseButton() {
        this.gameObject.SetActive(false);
        Destroy(this.gameObject);
    }

    public override void CloseItemTips() {

    }

    public void OnShowIllstraTips(GameObject obj) {
        TipsManager.GetInstance().LoadItemShowIlluStraTips(ItemData.Type, ItemData.ID);
    }
}
