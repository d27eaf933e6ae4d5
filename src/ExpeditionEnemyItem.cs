/*
 * One enemy slot of the current expedition level. SetData reads CurLevel and CurEnemy from
 * ExpeditionMgr and resolves the icon and frame for the enemy id in the entry. Only the slot whose
 * index equals CurEnemy is clickable; clicking hands the stored fields to EnemyDataMgr and enters
 * an expedition battle.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using dbc;

using System;

public class ExpeditionEnemyItem : MonoBehaviour
{
    [SerializeField]
    private Image EnemyIcon;
    [SerializeField]
    private Image EnemyQuality;
    [SerializeField]
    private Text LevelText;
    [SerializeField]
    private GameObject CurBattle;

    private int curLevel;
    private int curEnmey;
    private string[] enemyList;
    public void SetData(string enemys, int Index)
    {
        curLevel = ISingleton<ExpeditionMgr>.Instance().CurLevel;
        curEnmey = ISingleton<ExpeditionMgr>.Instance().CurEnemy;
        LevelText.text = curLevel.ToString();

        Dictionary<uint, Enemy> dic_Enemy = DicDataManager.GetInstance().dic_Enemy;

        // The entry is split by GameFenHao and its third field is the enemy id; the icon comes
        // from dic_Item under that same id. If no dic_Enemy row matches, the icon and frame names
        // stay null.
        enemyList = enemys.Split(new char[] { AppConst.GameFenHao });
        string iconName = null;
        string frameName = null;
        foreach (KeyValuePair<uint, Enemy> data in dic_Enemy)
        {
            if (data.Value.ID == uint.Parse(enemyList[2]))
            {
                iconName = DicDataManager.GetInstance().dic_Item[data.Value.ID].Icon;
                frameName = Util.GetQualityFrame(data.Value.Rare);
                break;
            }
        }

        if (Index == curEnmey)
        {
            UIEventListener.Get(gameObject).onClick = StartBattle;
            CurBattle.SetActive(true);
        }
        else
        {
            UIEventListener.Get(gameObject).onClick = null;
            CurBattle.SetActive(false);
        }

        // Slots before CurEnemy show the Role_dead icon. With CurEnemy 2, slots 0 and 1 show it,
        // slot 2 is the clickable battle, and slots 3 and 4 show their own icons.
        if (Index >= curEnmey)
        {
            EnemyIcon.sprite = ResourceManager.LoadSprite(iconName);
            EnemyQuality.sprite = ResourceManager.LoadSprite(frameName);
        }
        else
        {
            EnemyIcon.sprite = ResourceManager.LoadSprite("Role_dead");
            EnemyQuality.sprite = ResourceManager.LoadSprite(frameName);
        }
    }

    private void StartBattle(GameObject obj)
    {
        ISingleton<EnemyDataMgr>.Instance().SetEnemyListByExpedition(curLevel,enemyList);
        ISingleton<BattleManager>.Instance().EnterBattleUI(BattleType.Expedition);
    }

}
