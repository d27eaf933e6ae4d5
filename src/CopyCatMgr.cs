/*
 * Keeps the saved state of the Coin and Gold resource fields: challenge counts, refresh times and
 * a cached list of ten enemy ids for each field. It also keeps the unlocked copies and the last
 * reset time. Every per-field accessor goes through GetBarDataByType, which creates a missing
 * entry on demand, so callers always get an entry back. Most setters write the whole instance
 * through GameDataConfig right after the change. RetSetTimes does not, and leaves the save to its
 * caller.
 */
using UnityEngine;
using System.Collections.Generic;

public class CopyCatMgr : ISingleton<CopyCatMgr> {

	//最后重置boss次数时间
	public int LastResetTimes;
	//资源场数据
	public List<CopyCatData> BarList = new List<CopyCatData>();
	//解锁副本
	public List<int> UnlockCopyCatList = new List<int>();

	public CopyCatMgr() {

	}

	/// <summary>
	/// Replaces the shared instance field with the loaded data. Later saves write that object.
	/// </summary>
	public void SetCopyCatData(CopyCatMgr data){
		instance = data;
	}

	public void SaveCopyCatDate()
	{
		GameDataConfig.Instance().WriteCopyCatData(instance);
	}

	//解锁副本
	public void UnLockCopyCat(int id){
		// Duplicate ids are ignored, so GetUnLockCount counts distinct copies.
		if (!UnlockCopyCatList.Contains (id)) {
			UnlockCopyCatList.Add (id);
		}
	}

	//获得解锁副本个数
	public int GetUnLockCount()
	{
		return UnlockCopyCatList.Count;
	}

	//设置挑战次数
	public void SetTimes(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		data.times++;
		SaveCopyCatDate();
	}
	//重置挑战次数
	public void RetSetTimes(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		// Nothing is saved here. SetLastResetTimes resets both fields and then saves once.
		data.times = 0;
	}
	//获取挑战次数
	public int GetTims(BarType type) {
		return GetBarDataByType (type).times;
	}

	//获取
	public CopyCatData GetBarDataByType(BarType type) {
		// Linear search by type. A missing type gets a new entry with a freshly rolled enemy list,
		// which joins BarList and is written by the next save.
		foreach (CopyCatData item in BarList) {
			if(type == item.type){
				return item;
			}
		}

		CopyCatData cData = new CopyCatData ();
		cData.type = type;
		cData.list = GetBarList (type);

		BarList.Add (cData);
		return cData;
	}

	//记录最后产生猫女的时间
	public void SetLastUpdate(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		data.lastUpdateTime = TimeSynchMgr.GetInstance ().GetCurSecond ();

        SaveCopyCatDate();
	}

	//获取最后猫女刷新时间
	public int GetLastUpdate(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		return data.lastUpdateTime;
	}

	//判断是否免费
	public bool IsFree(BarType type) {
		int sec = 0;
		// Coin is free again 12 hours (43200 s) after its last refresh, and any other type after
		// 24 hours (86400 s). For example, a Coin refresh at second 1000 is free again from second
		// 44200.
		if (type == BarType.Coin) {
			sec = 12 * 60 * 60;
		} else {
			sec = 24 * 60 * 60;
		}
		CopyCatData data = GetBarDataByType (type);
		if (TimeSynchMgr.GetInstance ().GetCurSecond () - data.lastUpdateTime >= sec) {
			return true;
		}
		return false;
	}


	//重置boss次数
	public void SetLastResetTimes() {

		LastResetTimes = TimeSynchMgr.GetInstance ().GetCurSecond ();
		RetSetTimes (BarType.Coin);
	    RetSetTimes (BarType.Gold);

		SaveCopyCatDate ();
	}

	//获取最后重置次数时间
	public int GetLastResetTimes(){
		return LastResetTimes;
	}
		

	//记录更新池中数据时间
	public void SetPoolLastUpdate(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		data.LastPoolUpdateTime = TimeSynchMgr.GetInstance ().GetCurSecond ();
		SaveCopyCatDate();
	}
	//获取最后更新池中数据时间
	public int GetPoolLastUpdate(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		return data.LastPoolUpdateTime;
	}

	//记录数据
	public void SetList(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		data.list = GetBarList (type);	
		data.LastPoolUpdateTime = TimeSynchMgr.GetInstance ().GetCurSecond ();

		SaveCopyCatDate();
	}

	//随机挑选
	public uint RandomEnemy(BarType type) {
		List<uint> list = GetList (type);
		// Random.Range with ints excludes the upper bound, so this picks an index from 0 to 9 and
		// needs at least ten entries in the list.
		return list [Random.Range (0, 10)];
	}

	//获取数据
	public List<uint> GetList(BarType type) {
		CopyCatData data = GetBarDataByType (type);
		// An empty list is rolled again and saved. SetList fills this same data object, so the
		// returned reference is the new list.
		if (data.list.Count == 0) {
			SetList (type);
		}
		return data.list;
	}


	//随机出十个不同列表
	private List<uint> GetBarList(BarType type) {

		List<uint> list = new List<uint> ();
		int rare = 0;
		//根据枚举值获取不同数值
		if (type == BarType.Coin) {
			rare = 5;
		} else {
			rare = 6;
		}

		//获取表中的全部敌人
		Dictionary<uint, dbc.Enemy> dic_Enemy = DicDataManager.GetInstance().dic_Enemy;//获取全部敌人的列表
		foreach (KeyValuePair<uint, dbc.Enemy> pair in dic_Enemy) {
			//符合条件
			//怪物的表如果是boss则没有资源场列表
			if (pair.Value.Type != (uint)EnemyType.Boss && (pair.Value.Rare == rare)) {
				list.Add (pair.Key);//敌人的替换表
			}
		}
		//生成不重复列表
		return Util.RandomDiffList (list, 10);//返回十个范围内的不重复的列表
	}

}
