/*
 * Holds the summary of offline battle progress: duration, start time, equipment found and sold,
 * and the gold and experience gained. UpdateByStorage copies all six values from the stored
 * offline info and then broadcasts game_offline_result. BattleManager calls it on the
 * Storage_my_battle_offline_info message while ShowOfflineResult is true.
 */
using GameSystem.ItemSystem;
using WelriLix.Util.Notify;


namespace GameSystem
{
	public class OfflineBattleResult
	{
		private int _offlineSeconds;
		private string _startTime;
		private int _equipmentCount;
		private int _equipmentSoldCount;
		private int _goldIncome;
		private int _expIncome;


		public OfflineBattleResult()
		{
		}

		public int OfflineSeconds
		{
			get { return _offlineSeconds; }
			set { _offlineSeconds = value; }
		}

		public string StartTime
		{
			get { return _startTime; }
			set { _startTime = value; }
		}

		public int EquipmentCount
		{
			get { return _equipmentCount; }
			set { _equipmentCount = value; }
		}

		public int EquipmentSoldCount
		{
			get { return _equipmentSoldCount; }
			set { _equipmentSoldCount = value; }
		}

		public int GoldIncome
		{
			get { return _goldIncome; }
			set { _goldIncome = value; }
		}

		public int ExpIncome
		{
			get { return _expIncome; }
			set { _expIncome = value; }
		}

		/// <summary>
		/// All fields are set before the broadcast, so listeners reading this object see the new
		/// values rather than the previous ones.
		/// </summary>
		public void UpdateByStorage()
		{
			var storage = DataStorage.Instance.my_battle_offline_info;
			this.OfflineSeconds = storage.offline_time;
			this.StartTime = storage.start_time;
			this.EquipmentCount = storage.equip_total;
			this.EquipmentSoldCount = storage.equip_sold;
			this.GoldIncome = storage.gold;
			this.ExpIncome = storage.exp;

			NotifyMgr.Broadcast("game_offline_result");
		}
	}
}
