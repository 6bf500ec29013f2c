/*
 * Keeps one Currency object per CurrencyType, created on first request, and refreshes the gold,
 * diamond, spread point, melting and friend coin balances whenever the "Storage_my_character_info"
 * notification fires. RegisterServerEvents must run before updates arrive, and
 * UnRegisterServerEvents detaches the same handler. Each balance is written through
 * Currency.Value, so any listener on a currency's OnValueChange sees the change.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using GameSystem.ItemSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
    public class CurrencyManager : IServerNotifyHandler
    {
        public CurrencyManager()
        {
			
        }

        /// <summary>
        /// Resolves through PlayerManager.Instance, so the shared manager is the one PlayerManager
        /// holds, not one this class creates.
        /// </summary>
        public static CurrencyManager Instance
        {
            get
            {
                return PlayerManager.Instance.CurrencyMgr;
            }
        }

        private Dictionary<CurrencyType, Currency> _currencies;
        public Dictionary<CurrencyType, Currency> Currencies
        {
            get
            {
                if (this._currencies == null)
                {
                    this._currencies = new Dictionary<CurrencyType, Currency>();
                }
                return this._currencies;
            }
        }
		/// <summary>
		/// Never returns null: a missing type gets a fresh base Currency, which is stored and then
		/// returned.
		/// </summary>
		public Currency GetCurrency(CurrencyType type)
		{
			if (!this.Currencies.ContainsKey(type))
			{
				return this.CreateCurrency<Currency>(type);
			}
			return this.Currencies[type];
		}

		public T GetCurrency<T>(CurrencyType type) where T : Currency
		{
			return this.GetCurrency(type) as T;
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException if the type is already stored, so call this only
		/// for absent types. The item is stored before its Id, InitById and Name are set.
		/// </summary>
		public T CreateCurrency<T>(CurrencyType type) where T : Currency
		{
			T item = (T)Activator.CreateInstance(typeof(T));
			this.Currencies.Add(type, item);
			item.Id = (int)type;
			item.InitById(item.Id);
			item.Name = type.ToString();
			return item;
		}

		/// <summary>
		/// With T as Currency, GetCurrency already creates any missing entry, so val comes back
		/// non-null.
		/// </summary>
		public T CreateOrGetCurrency<T>(CurrencyType type) where T : Currency
		{
			T val = this.GetCurrency<T>(type);
			if (val == null)
			{
				val = this.CreateCurrency<T>(type);
			}
			return val;
		}        
        #region Server.Communication

        public void RegisterServerEvents()
        {
			NotifyMgr.AddListener("Storage_my_character_info", this.OnUpdateCharacterInfo);
        }

        public void UnRegisterServerEvents()
        {
			NotifyMgr.RemoveListener("Storage_my_character_info", this.OnUpdateCharacterInfo);
        }

        /// <summary>
        /// Reads the cached character info and copies each server balance into its currency,
        /// creating a currency the first time it is seen.
        /// </summary>
        void OnUpdateCharacterInfo()
        {
            character_info info = DataStorage.Instance.my_character_info;


			Currency gold = this.CreateOrGetCurrency<Currency>(CurrencyType.Gold);
			Currency diamond = this.CreateOrGetCurrency<Currency>(CurrencyType.Diamond);
			Currency spreadPoint = this.CreateOrGetCurrency<Currency>(CurrencyType.SpreadPoint);
			Currency melting = this.CreateOrGetCurrency<Currency>(CurrencyType.Melting);
			Currency friendCoin = this.CreateOrGetCurrency<Currency>(CurrencyType.FriendCoin);

            // Caps gold at int.MaxValue, the largest amount the int Value can hold.
            if (info.gold > int.MaxValue)
            {
                gold.Value = int.MaxValue;
            }
            else
            {
                gold.Value = info.gold;
            }

            diamond.Value = info.diamond;
            spreadPoint.Value = info.spread_money;
            melting.Value = info.melting_money;
            friendCoin.Value = info.friend_money;
        }
        #endregion
    }
}
