/*
 * Shows the Coin and Gold resource-field entries. On opening it unlocks the copy for the player's
 * current map state and resets the challenge counts when IsReset reports the last reset time as
 * due. It then fills both entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class CopycatUI : FixedTimeUpdateUI {

	//金币资源场
	public CopyCatItemUI BarItemCoin;
	public CopyCatItemUI BarItemGold;

    public override void InitUIData()
    {
        base.InitUIData();

		ISingleton<CopyCatMgr>.Instance().UnLockCopyCat(ISingleton<PlayerMapMgr>.Instance().MapState);
		if (IsReset (ISingleton<CopyCatMgr>.Instance().GetLastResetTimes())) {
			ISingleton<CopyCatMgr>.Instance().SetLastResetTimes();
		}
		FixedUpdateUI ();
    }

	public override void OnMsg (WindowMsgID msgId, object param) {
		base.OnMsg (msgId, param);

	}
		
	//每帧刷新的方法
	public override void FixedUpdateUI() {
		BarItemCoin.SetData (BarType.Coin);
		BarItemGold.SetData (BarType.Gold);
	}
}
