/*
 * Shows one county on the state map: an exploration percentage from the county's level-1 map entry
 * and an occupied or unoccupied label from whether its level-2 entry is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;
public class StateItem : MonoBehaviour
{
    public Text TansuoduText;
    public Text IsUnlockText;

    private uint fuben;
    public void SetData(uint state,uint cunty)
    {
        // Example: state 3 and county 2 give 322, that county's level-2 entry.
        fuben = state * 100 + cunty * 10 + 2;
        TansuoduText.text = "探索度" + GetTanSuoDu() + "%";
       
        bool isunlock = ISingleton<FuBenMgr>.Instance().IsUnLockFuBen(fuben);
        if(isunlock)
        {
            IsUnlockText.text = Util.SetTextColor("已占领", Quality.Quality_Green);
        }
        else
        {
            IsUnlockText.text = Util.SetTextColor("未占领", Quality.Quality_Red);
        }
    }

    int GetTanSuoDu()
    {
        int tansuodu = 0;
        int boxnum = 0;
        int bossnum = 0;
        // One below is the same county at level 1, here 321.
        uint baseid = fuben - 1;
        FuBenData data = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(baseid);
        // A county with no level-1 record shows 0%; otherwise the score is 25 when unlocked plus 5
        // per box and common boss, capped at 100.
        if (data != null)
        {
            if (data.IsUnLock)
            {
                tansuodu += 25;
            }
            boxnum = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(baseid).GetBoxNum;
            bossnum = ISingleton<FuBenMgr>.Instance().GetFuBenDataByID(baseid).KillCommonBoss;
            tansuodu += (boxnum + bossnum) * 5;
            if (tansuodu > 100)
            {
                tansuodu = 100;
            }
        }
        return tansuodu;
    }
}
