/*
 * Hero tower window. On open it resolves the current tower dungeon ID and registers it with
 * FuBenMgr. ShowUI then reads the floor progress, the boss icon and text from the Pagoda table,
 * and the count of reset item 1904. A reset consumes one item, resets the dungeon and calls ShowUI
 * again, so the button and the count refresh. Entering sets level 6 and tells the main city to
 * switch maps before the window closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroTowerUI : UIWndBase {

    //标题
    public Text Titile;
    //介绍
    public Text Infomation;
    //Boss头像
    public Image Icon;
    //进度
    public Text CurFloor;
    //重置英雄塔的按钮
    public Button ResetButton;
    //重置英雄塔的道具数量
    public Text ItemNum;
    //ID
    private uint FubenID;
    //重置道具数目
    private int num;

    public override void InitUIData() {
        base.InitUIData();
        FubenID = Util.GetCurFubenID(MapBulidType.YingXiongTa);
        // Registration comes before ShowUI, which looks up this dungeon's data and leaves the
        // floor text unchanged when none is found.
        ISingleton<FuBenMgr>.Instance().AddFuBen(FubenID);
        ShowUI();
    }

    private void ShowUI() {
        FuBenData data = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(FubenID);
        if (data != null) {
            CurFloor.text = LanguageMgr.Instance.GetText("Cur_floor", data.Floor);
        }
        dbc.PagodaEnemy ene = DicDataManager.GetInstance().dic_Pagoda[FubenID];
        // The Enemy field is split on AppConst.GameFenHao, and its third part is the item ID whose
        // icon is shown as the boss.
        uint configID = uint.Parse(ene.Enemy.Split(AppConst.GameFenHao)[2]);
        Icon.sprite = ResourceManager.LoadSprite(DicDataManager.GetInstance().dic_Item[configID].Icon);
        ItemInfo resetItem = ISingleton<ItemDataMgr>.Instance().GetOverLayItemByID(1904);
        if (resetItem != null) {
               num = resetItem.num;
        }
        else {
            num = 0;
        }
        // The button is clickable only with at least one reset item; the count shows red at 0 and
        // green otherwise, out of the 1 needed.
        ResetButton.interactable = num > 0;
        if (num == 0) {
            ItemNum.text = Util.SetTextColor("0", Quality.Quality_Red) + "/" + 1;
        }
        else {
            ItemNum.text = Util.SetTextColor(num.ToString(), Quality.Quality_Green) + "/" + 1;
        }
        Infomation.text = ene.Dia;
    }

    public override void OnMsg(WindowMsgID msgId, object param) {
        base.OnMsg(msgId, param);
    }


    //进入副本
    public void EnterFuBen() {
        ISingleton<PlayerMapMgr>.Instance().SetLevel(6);
        UIManager.Instance.SendMsg(WindowID.MainCityUI, WindowMsgID.EnterOtherMap, MapBulidType.None);
        this.Close();
    }

    //重置英雄塔
    public void OnResetHeroTower() {
        ISingleton<ItemDataMgr>.Instance().UseItem(1904, 1);
        ISingleton<FuBenMgr>.Instance().ResetFuBen(FubenID, true);
        ShowUI();
        ISingleton<CommonTip>.Instance().ShowTip("重置成功",TipType.PopTip,1.5f);
    }
}
