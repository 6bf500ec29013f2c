/*
 * Static UI helper for character equipment that pairs outgoing requests with the server replies it
 * listens for. Before an equip or jewel-removal request it calls
 * UIFeatureCommon.SaveCharacterAttribute, and the matching success handler calls
 * ShowModifiedAttributePairStrings, so those two calls bracket each server round trip. It also
 * builds jewel slot lists for display and inlay, and drives a queue of melt-list equipment that
 * outscores what is worn: the player is prompted one item at a time, and melting starts once the
 * queue is empty. The remaining methods classify slot level-up state, build suit attribute strings
 * and total a slot's score bonuses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using GameSystem;
using GameSystem.ItemSystem;
using WelriLix.Business.UI;
using WelriLix.Module.UI;
using WelriLix.Util;
using UnityEngine;

namespace WelriLix.Business.UI
{
	public static class UIFeatureChara_Equip
	{
		/// <summary>
		/// Keeps the delegate that was handed to UINotifyMgr.Register, so this class holds a
		/// reference to the same instance that was registered.
		/// </summary>
		private static Action<int> action_Server_EquipSlotWear;

		/// <summary>
		/// Filled by HasHigherEquips in descending score order and consumed one item per call by
		/// EquipHighScoreItemOrNot_New.
		/// </summary>
		public static Queue<Item> curHighEquips;

		/// <summary>
		/// The item most recently dequeued. The dialog's confirm callback runs later and reads this
		/// field at that moment, not the value at the time the dialog opened.
		/// </summary>
		public static Item curHighEquip;

		private static Action<int> action_Server_EquipSlotRemoveJewelPrototype;

		private static Action<int> action_Server_EquipSlotUseEnchant;

		private static Action<int> action_Server_EquipSlotAddJewelSlot;

		/// <summary>
		/// Runs once, before the class is first used. The four server handlers are therefore not
		/// registered until some code touches this class.
		/// </summary>
		static UIFeatureChara_Equip()
		{
			UIFeatureChara_Equip.curHighEquips = new Queue<Item>();
			UIFeatureChara_Equip.curHighEquip = null;
			action_Server_EquipSlotWear = new Action<int>(Server_EquipSlotWear);
			UINotifyMgr.Register<int>(action_Server_EquipSlotWear, "Server_EquipSlotWear");
			action_Server_EquipSlotRemoveJewelPrototype = new Action<int>(Server_EquipSlotRemoveJewelPrototype);
			UINotifyMgr.Register<int>(action_Server_EquipSlotRemoveJewelPrototype, "Server_EquipSlotRemoveJewelPrototype");
			action_Server_EquipSlotUseEnchant = new Action<int>(Server_EquipSlotUseEnchant);
			UINotifyMgr.Register<int>(action_Server_EquipSlotUseEnchant, "Server_EquipSlotUseEnchant");
			action_Server_EquipSlotAddJewelSlot = new Action<int>(Server_EquipSlotAddJewelSlot);
			UINotifyMgr.Register<int>(action_Server_EquipSlotAddJewelSlot, "Server_EquipSlotAddJewelSlot");
		}

		/// <summary>
		/// An errCode of 0 means success. Any other code is ignored here, so failures show nothing
		/// from this handler.
		/// </summary>
		private static void Server_EquipSlotAddJewelSlot(int errCode)
		{
			if (errCode == 0)
			{
				UIHub.instance.LoadUI(UIPanelType.CelebrateAddSlot, null);
			}
		}

		private static void Server_EquipSlotUseEnchant(int errCode)
		{
			if (errCode == 0)
			{
				UIHudText_ValsChangeTip.instance.Show(DataParserHelper.getMessage(0x1118), 400f);
				UIFeatureCommon.ShowModifiedAttributePairStrings();
			}
		}

		/// <summary>
		/// On success it closes the selection and detail panels, shows the attribute changes
		/// against the snapshot saved in EquipSlotWear, and tells listeners to refresh the
		/// equipment detail.
		/// </summary>
		private static void Server_EquipSlotWear(int errorCode)
		{
			if (errorCode == 0)
			{
				UIHub.instance.CloseUI(UIPanelType.EquipSelect_Chara);
				UIHub.instance.CloseUI(UIPanelType.DetailEquip_Chara_S);
				UIFeatureCommon.ShowModifiedAttributePairStrings();
				UINotifyMgr.Broadcast("UI_UpdateEquipmentDetail");
			}
		}

		/// <summary>
		/// Reply to RemoveEquipedSameJewels. On success it closes the bag jewel detail panel and
		/// asks for an equipment detail refresh.
		/// </summary>
		private static void Server_EquipSlotRemoveJewelPrototype(int errorCode)
		{
			if (errorCode == 0)
			{
				UIHub.instance.CloseUI(UIPanelType.DetailJewel_Bag);
				UINotifyMgr.Broadcast("UI_UpdateEquipmentDetail");
			}
		}

		/// <summary>
		/// A null equip sends nothing. The default button sound is suppressed so that only the
		/// equip-change sound plays. The attribute snapshot must be taken before the request,
		/// because the reply handler compares against it.
		/// </summary>
		public static void EquipSlotWear(Equipment equip)
		{
			if (equip != null)
			{
				AudioManager.Instance.Skip_Default_Button_Sound = true;
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_EQUIP_CHANGE);
				UIFeatureCommon.SaveCharacterAttribute();
				Protocol_character.EquipSlotWear((int)equip.Slot, equip.UId);
			}
		}

		/// <summary>
		/// Returns a new list of the unlocked slots, keeping their order. A null allSlots throws.
		/// </summary>
		public static List<JewelSlot> GetEquipJewelSlotsForShow(List<JewelSlot> allSlots)
		{
			List<JewelSlot> result = new List<JewelSlot>();
			for (int i = 0; i < allSlots.Count; i++)
			{
				JewelSlot item = allSlots[i];
				if (!item.Locked)
				{
					result.Add(item);
				}
			}
			return result;
		}

		/// <summary>
		/// Adds every unlocked slot, and also the first locked slot for which CheckUnlockJewelSlot
		/// returns true, then stops. Locked slots that cannot be unlocked are skipped without
		/// stopping. For example, with slots [unlocked, unlocked, locked and unlockable, locked and
		/// unlockable], the first three are returned. Indexing Slots throws if slotType has no
		/// entry.
		/// </summary>
		public static List<JewelSlot> GetSlotsForInlay(EquipmentSlotType slotType)
		{
			EquipmentSlot equipmentSlot = PlayerManager.Instance.player.equipmentSlots.Slots[slotType];
			List<JewelSlot> list = new List<JewelSlot>();
			for (int i = 0; i < equipmentSlot.JewelSlots.Count; i++)
			{
				JewelSlot jewelSlot = equipmentSlot.JewelSlots[i];
				if (equipmentSlot.CheckUnlockJewelSlot(i) || !jewelSlot.Locked)
				{
					list.Add(jewelSlot);
				}
				if (jewelSlot.Locked && equipmentSlot.CheckUnlockJewelSlot(i))
				{
					break;
				}
			}
			return list;
		}

		/// <summary>
		/// Unlike GetSlotsForInlay, this never includes a locked slot, even one that could be
		/// unlocked now.
		/// </summary>
		public static List<JewelSlot> GetOpenedJewelSlots(EquipmentSlotType slotType)
		{
			EquipmentSlot equipmentSlot = PlayerManager.Instance.player.equipmentSlots.Slots[slotType];
			List<JewelSlot> list = new List<JewelSlot>();
			for (int i = 0; i < equipmentSlot.JewelSlots.Count; i++)
			{
				JewelSlot jewelSlot = equipmentSlot.JewelSlots[i];
				if (!jewelSlot.Locked)
				{
					list.Add(jewelSlot);
				}
			}
			return list;
		}

		/// <summary>
		/// True when at least one slot is unlocked or the next locked slot can be unlocked.
		/// </summary>
		public static bool HasSlots(EquipmentSlotType slotType)
		{
			return UIFeatureChara_Equip.GetSlotsForInlay(slotType).Count > 0;
		}

		/// <summary>
		/// Empty slots are skipped, so the count of returned jewels can be smaller than the count
		/// of slots.
		/// </summary>
		public static List<Jewel> GetEquipedJewels(List<JewelSlot> _slotList)
		{
			List<Jewel> jewels = new List<Jewel>();
			_slotList.ForEach(delegate(JewelSlot i)
			{
				if (i.jewel != null)
				{
					jewels.Add(i.jewel);
				}
			});
			return jewels;
		}

		/// <summary>
		/// Returns distinct stat types in order of first appearance. For example, jewels with stat
		/// types A, B, A give [A, B].
		/// </summary>
		public static List<ActorStatType> GetEquipedJewelTypes(List<Jewel> jewels)
		{
			List<ActorStatType> types = new List<ActorStatType>();
			jewels.ForEach(delegate(Jewel i)
			{
				if (!types.Contains(i.StatType))
				{
					types.Add(i.StatType);
				}
			});
			return types;
		}

		/// <summary>
		/// Returns true at the first slot holding a jewel. An empty list, or one with only empty
		/// slots, gives false.
		/// </summary>
		public static bool HasJewels(List<JewelSlot> _slotList)
		{
			bool result = false;
			using (List<JewelSlot>.Enumerator enumerator = _slotList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					if (enumerator.Current.jewel != null)
					{
						return true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Collects the jewels from the inlay slot lists of eight slot types into one list, then
		/// checks membership with List.Contains. Only slots returned by GetSlotsForInlay are
		/// searched.
		/// </summary>
		public static bool IsEquipedJewel(Jewel j)
		{
			List<JewelSlot> slotsForInlay = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Weapon);
			List<JewelSlot> slotsForInlay2 = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Head);
			List<JewelSlot> slotsForInlay3 = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Torso);
			List<JewelSlot> slotsForInlay4 = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Legs);
			List<JewelSlot> slotsForInlay5 = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Feets);
			List<JewelSlot> slotsForInlay6 = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Finger);
			List<JewelSlot> slotsForInlay7 = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Neck);
			List<JewelSlot> slotsForInlay8 = UIFeatureChara_Equip.GetSlotsForInlay(EquipmentSlotType.Wings);
			List<Jewel> allJewels = new List<Jewel>();
			slotsForInlay.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			slotsForInlay2.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			slotsForInlay3.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			slotsForInlay4.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			slotsForInlay5.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			slotsForInlay6.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			slotsForInlay7.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			slotsForInlay8.ForEach(delegate(JewelSlot i)
			{
				allJewels.Add(i.jewel);
			});
			return allJewels.Contains(j);
		}

		/// <summary>
		/// Sends the jewel's prototype Id rather than a specific instance. The attribute snapshot
		/// is taken first for the diff shown by the reply handler.
		/// </summary>
		public static void RemoveEquipedSameJewels(Jewel j)
		{
			UIFeatureCommon.SaveCharacterAttribute();
			Protocol_character.EquipSlotRemoveJewelPrototype(j.Id);
		}

		/// <summary>
		/// Finds slots whose equipment is equal to equip, using reference equality unless Equipment
		/// overloads ==. Returns the first match's slot, or null when nothing matches.
		/// </summary>
		public static EquipmentSlot GetBelongEquipSlot(Equipment equip)
		{
			EquipmentSlot result = null;
			Dictionary<EquipmentSlotType, EquipmentSlot> slots = PlayerManager.Instance.player.equipmentSlots.Slots;
			List<KeyValuePair<EquipmentSlotType, EquipmentSlot>> list = Enumerable.ToList<KeyValuePair<EquipmentSlotType, EquipmentSlot>>(Enumerable.Where<KeyValuePair<EquipmentSlotType, EquipmentSlot>>(slots, (KeyValuePair<EquipmentSlotType, EquipmentSlot> i) => i.Value.equipment == equip));
			if (list != null && list.Count > 0)
			{
				result = list[0].Value;
			}
			return result;
		}

		/// <summary>
		/// Covers eight slot types with localized names. Any other value, including None, returns
		/// an empty string.
		/// </summary>
		public static string GetEquipSlotName(EquipmentSlotType type)
		{
			string result = string.Empty;
			switch (type)
			{
			case EquipmentSlotType.Weapon:
				result = DataParserHelper.getMessage(0x129F);
				break;
			case EquipmentSlotType.Head:
				result = DataParserHelper.getMessage(0x12A0);
				break;
			case EquipmentSlotType.Torso:
				result = DataParserHelper.getMessage(0x12A1);
				break;
			case EquipmentSlotType.Legs:
				result = DataParserHelper.getMessage(0x12A2);
				break;
			case EquipmentSlotType.Feets:
				result = DataParserHelper.getMessage(0x12A3);
				break;
			case EquipmentSlotType.Finger:
				result = DataParserHelper.getMessage(0x12A4);
				break;
			case EquipmentSlotType.Neck:
				result = DataParserHelper.getMessage(0x12A5);
				break;
			case EquipmentSlotType.Wings:
				result = DataParserHelper.getMessage(0x12A6);
				break;
			default:
				result = string.Empty;
				break;
			}
			return result;
		}

		/// <summary>
		/// Reads the slot type from the equip config's part field, keyed by eq.Id. It returns None
		/// for a null eq, an Id missing from the config, or a null config entry, and callers use
		/// None to mean "not equippable".
		/// </summary>
		public static EquipmentSlotType GetEquipEnumType(Equipment eq)
		{
			if (eq != null && PrototypeStorage.Instance.dict_equip_config.ContainsKey(eq.Id))
			{
				equip_config dictEquipConfigItem = PrototypeStorage.Instance.dict_equip_config[eq.Id];
				if (dictEquipConfigItem != null)
				{
					return (EquipmentSlotType)dictEquipConfigItem.part;
				}
			}
			return EquipmentSlotType.None;
		}

		/// <summary>
		/// A non-Equipment item becomes null after the cast, so it maps to None and nothing
		/// happens. The prompt opens only when the slot is empty or the new score is strictly
		/// higher; an equal score does not prompt.
		/// </summary>
		public static void EquipHighScoreItem(Item equip)
		{
			Equipment equipment = equip as Equipment;
			EquipmentSlotType equipEnumType = UIFeatureChara_Equip.GetEquipEnumType(equipment);
			if (equipEnumType != EquipmentSlotType.None)
			{
				Dictionary<EquipmentSlotType, EquipmentSlot> slots = PlayerManager.Instance.player.equipmentSlots.Slots;
				EquipmentSlot equipmentSlot = slots[equipEnumType];
				if (equipmentSlot.equipment != null)
				{
					if (equipment.Score > equipmentSlot.equipment.Score)
					{
						UIFeatureChara_Equip.EquipHighScoreItemForMeltShopExchange(equipment);
					}
				}
				else
				{
					UIFeatureChara_Equip.EquipHighScoreItemForMeltShopExchange(equipment);
				}
			}
		}

		/// <summary>
		/// Rebuilds the queue from scratch on each call. Only melt-list entries flagged true are
		/// considered. For example, flagged weapon 50 (worn weapon 40), head 70 (head slot empty)
		/// and legs 30 (worn legs 60) queue as 70, then 50. OrderByDescending is stable, so tied
		/// scores keep the slot order from GetCurHigherEquips.
		/// </summary>
		public static bool HasHigherEquips()
		{
			UIFeatureChara_Equip.curHighEquips.Clear();
			List<Equipment> list = Enumerable.ToList<Equipment>(Enumerable.Select<Pair<bool, Equipment>, Equipment>(Enumerable.Where<Pair<bool, Equipment>>(UIFeatureBag.equipMeltList, (Pair<bool, Equipment> i) => i.first == true), (Pair<bool, Equipment> i) => i.second));
			List<Equipment> curHigherEquips = UIFeatureChara_Equip.GetCurHigherEquips(list);
			if (curHigherEquips.Count > 0)
			{
				curHigherEquips = Enumerable.ToList<Equipment>(Enumerable.OrderByDescending<Equipment, int>(curHigherEquips, (Equipment i) => i.Score));
				curHigherEquips.ForEach(delegate(Equipment i)
				{
					UIFeatureChara_Equip.curHighEquips.Enqueue(i);
				});
			}
			return UIFeatureChara_Equip.curHighEquips.Count > 0;
		}

		/// <summary>
		/// The outer loop walks slot type values 1 to 8, and each equipment is added only in the
		/// pass for its own slot. The result is therefore grouped by ascending slot value. Several
		/// candidates for one slot are each compared only with the worn item, not with each other,
		/// so all of them can be added. Slots must have keys 1 to 8 whenever eqs is non-empty.
		/// </summary>
		private static List<Equipment> GetCurHigherEquips(List<Equipment> eqs)
		{
			List<Equipment> list = new List<Equipment>();
			Equipment equipment = null;
			EquipmentSlotType equipmentSlotType = EquipmentSlotType.None;
			Dictionary<EquipmentSlotType, EquipmentSlot> slots = PlayerManager.Instance.player.equipmentSlots.Slots;
			for (int i = 1; i < 9; i++)
			{
				foreach (Equipment current in eqs)
				{
					equipment = current;
					EquipmentSlot equipmentSlot = slots[(EquipmentSlotType)i];
					equipmentSlotType = UIFeatureChara_Equip.GetEquipEnumType(equipment);
					// The check that i equals the equipment's slot type keeps each item to one
					// pass. The exclusion list keeps None, Tail, Aura and Shifting out even if
					// they share one of these values.
					if (i == (int)equipmentSlotType && equipmentSlotType != EquipmentSlotType.None && equipmentSlotType != EquipmentSlotType.Tail && equipmentSlotType != EquipmentSlotType.Aura && equipmentSlotType != EquipmentSlotType.Shifting)
					{
						if (equipmentSlot.equipment != null)
						{
							if (equipment.Score > equipmentSlot.equipment.Score)
							{
								list.Add(equipment);
							}
						}
						else
						{
							list.Add(equipment);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Opens a one-button confirmation dialog that shows the item. Equipping happens only
		/// inside the confirm callback, through EquipSlotWear.
		/// </summary>
		public static void EquipHighScoreItemForMeltShopExchange(Item item)
		{
			UIHub.instance.LoadCheckDialogUI_OneBtn(DataParserHelper.getMessage(0x12A7), item, delegate
			{
				AudioManager.Instance.Skip_Default_Button_Sound = true;
				UIFeatureChara_Equip.EquipSlotWear(item as Equipment);
				AudioManager.Instance.PlayUISE(UIFmodEventEnum.UI_FMODEVENT_EQUIP_CHANGE);
			}, null, DataParserHelper.getMessage(0x1275));
		}

		/// <summary>
		/// Dequeue throws InvalidOperationException on an empty queue, so this should only be
		/// called after HasHigherEquips has returned true. The confirm callback only equips. Only
		/// the second callback moves on: it shows the next queued item recursively, or, once the
		/// queue is empty, calls StartMelting on every bound melting-shop binder.
		/// </summary>
		public static void EquipHighScoreItemOrNot_New()
		{
			UIFeatureChara_Equip.curHighEquip = UIFeatureChara_Equip.curHighEquips.Dequeue();
			UIHub.instance.LoadCheckDialogUI_OneBtn(DataParserHelper.getMessage(0x12A7), UIFeatureChara_Equip.curHighEquip, delegate
			{
				UIFeatureChara_Equip.EquipSlotWear(UIFeatureChara_Equip.curHighEquip as Equipment);
			}, delegate
			{
				if (UIFeatureChara_Equip.curHighEquips.Count > 0)
				{
					UIFeatureChara_Equip.EquipHighScoreItemOrNot_New();
				}
				else
				{
					UIHub.instance.GetBinders<UIBinderMeltingShop>(UIPanelType.MeltingShop).ForEach(delegate(UIBinderMeltingShop i)
					{
						i.StartMelting();
					});
				}
			}, DataParserHelper.getMessage(0x1275));
		}

		/// <summary>
		/// The slot level is capped by the player level when the slot's own maximum is higher, and
		/// by the slot maximum otherwise. For example, with a player level of 30: a slot with
		/// LevelMax 40 and Level 29 gives One, and Level 25 gives OneOrMulti. A slot with LevelMax
		/// 20 and Level 20 gives Section. Topest applies once the slot level reaches the player's
		/// LevelMax. LevelMax 0 always gives None.
		/// </summary>
		public static UIEnum_EquipLvUp GetEquipLvUpTpye(EquipmentSlot slot)
		{
			UIEnum_EquipLvUp result = UIEnum_EquipLvUp.None;
			if (slot.LevelMax == 0)
			{
				result = UIEnum_EquipLvUp.None;
			}
			else if (slot.Level >= PlayerManager.Instance.player.Level.LevelMax)
			{
				result = UIEnum_EquipLvUp.Topest;
			}
			else if (slot.LevelMax > PlayerManager.Instance.player.Level.Level)
			{
				if (slot.Level >= PlayerManager.Instance.player.Level.Level)
				{
					result = UIEnum_EquipLvUp.None;
				}
				else if (slot.Level == PlayerManager.Instance.player.Level.Level - 1)
				{
					result = UIEnum_EquipLvUp.One;
				}
				else
				{
					result = UIEnum_EquipLvUp.OneOrMulti;
				}
			}
			else if (slot.Level >= slot.LevelMax)
			{
				result = UIEnum_EquipLvUp.Section;
			}
			else if (slot.Level == slot.LevelMax - 1)
			{
				result = UIEnum_EquipLvUp.One;
			}
			else
			{
				result = UIEnum_EquipLvUp.OneOrMulti;
			}
			return result;
		}

		/// <summary>
		/// Folds the five level-up cases into three states: Topest stays Topest,
		/// None/One/OneOrMulti become Up, and Section becomes SectionUp. The initial Topest is kept
		/// only for a value that matches none of these.
		/// </summary>
		public static UIEnum_EquipLvState GetEquipLvState(EquipmentSlot slot)
		{
			UIEnum_EquipLvState result = UIEnum_EquipLvState.Topest;
			UIEnum_EquipLvUp equipLvUpTpye = UIFeatureChara_Equip.GetEquipLvUpTpye(slot);
			if (equipLvUpTpye == UIEnum_EquipLvUp.Topest)
			{
				result = UIEnum_EquipLvState.Topest;
			}
			else if (equipLvUpTpye == UIEnum_EquipLvUp.None || equipLvUpTpye == UIEnum_EquipLvUp.One || equipLvUpTpye == UIEnum_EquipLvUp.OneOrMulti)
			{
				result = UIEnum_EquipLvState.Up;
			}
			else if (equipLvUpTpye == UIEnum_EquipLvUp.Section)
			{
				result = UIEnum_EquipLvState.SectionUp;
			}
			return result;
		}

		/// <summary>
		/// The table's equip_type is one-based relative to EquipSlotId, so EquipSlotId 0 matches
		/// equip_type 1. Returns the grade of the first match, or 0 when there is none.
		/// </summary>
		public static int getGradeByEquipSlotId(int EquipSlotId)
		{
			int result = 0;
			List<equipslot_info> listInfos = DataStorage.Instance.my_equipslot_info_arr;
			for (int i = 0; i < listInfos.Count; i++)
			{
				if (listInfos[i].equip_type == EquipSlotId + 1)
				{
					result = listInfos[i].grade;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Maps attribute ids to localized names. An id with no case returns an empty string.
		/// ParseAttr uses this for suit effect rows.
		/// </summary>
		public static string GetPaperAttrName(int attrid)
		{
			string result = string.Empty;
			switch ((ENUM_ATTRIB)attrid)
			{
			case ENUM_ATTRIB.ENUM_ATTRIB_NONE:
				result = DataParserHelper.getMessage(0x12A8);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_HEALTH:
				result = DataParserHelper.getMessage(0x12A9);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_MANA:
				result = DataParserHelper.getMessage(0x12AA);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_STRENGTH:
				result = DataParserHelper.getMessage(0x12AB);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_AGILITY:
				result = DataParserHelper.getMessage(0x12AC);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_ENDURANCE:
				result = DataParserHelper.getMessage(0x12AD);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_INTELLEGENCE:
				result = DataParserHelper.getMessage(0x12AE);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_ATTACK_POWER:
				result = DataParserHelper.getMessage(0x12AF);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_SPELL_POWER:
				result = DataParserHelper.getMessage(0x12B0);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_ARMOR_CLASS:
				result = DataParserHelper.getMessage(0x12B1);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_MAGICAL_DEFENSE:
				result = DataParserHelper.getMessage(0x12B2);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_CRITICAL_RATE:
				result = DataParserHelper.getMessage(0x12B3);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_HIT_RATE:
				result = DataParserHelper.getMessage(0x12B4);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_DODGE_RATE:
				result = DataParserHelper.getMessage(0x12B5);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_BLOCK_RATE:
				result = DataParserHelper.getMessage(0x12B6);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_BLOCK_VALUE:
				result = DataParserHelper.getMessage(0x12B7);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_PARRY_RATE:
				result = DataParserHelper.getMessage(0x12B8);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_MOVE_SPEED:
				result = DataParserHelper.getMessage(0x12B9);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_SIGHT_RANGE:
				result = DataParserHelper.getMessage(0x12BA);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_DAMAGE_REDUCE:
				result = DataParserHelper.getMessage(0x12BB);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_CRITICAL_HIT_POWER:
				result = DataParserHelper.getMessage(0x12BC);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_HIT_POWER:
				result = DataParserHelper.getMessage(0x12BD);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_DODGE_POWER:
				result = DataParserHelper.getMessage(0x12BE);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_PARRY_RATING:
				result = DataParserHelper.getMessage(0x12BF);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_ATTACK_SPEED:
				result = DataParserHelper.getMessage(0x12C0);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_DAMAGE_PER_SECOND:
				result = DataParserHelper.getMessage(0x12C1);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_TOUGHNESS_POWER:
				result = DataParserHelper.getMessage(0x12C2);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_MAGICAL_DAMAGE_REDUCE:
				result = DataParserHelper.getMessage(0x12C3);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_LEVEL_PARAM:
				result = DataParserHelper.getMessage(0x12C4);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_ANTI_CRITICAL_RATE:
				result = DataParserHelper.getMessage(0x12C5);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_SHIELD:
				result = DataParserHelper.getMessage(0x12C6);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_SKILL_HIT:
				result = DataParserHelper.getMessage(0x12C7);
				break;
			case ENUM_ATTRIB.ENUM_ATTRIB_SKILL_RESIST:
				result = DataParserHelper.getMessage(0x12C8);
				break;
			}
			return result;
		}

		/// <summary>
		/// Unlike getGradeByEquipSlotId, part is compared to equip_type directly, without adding 1.
		/// Returns -1 when no entry exists or its suit value is 1 or less.
		/// </summary>
		public static int GetEquipSlotSuitid(int part)
		{
			int result = -1;
			equipslot_info equipslot_info = DataStorage.Instance.my_equipslot_info_arr.Find((equipslot_info i) => i.equip_type == part);
			if (equipslot_info != null && equipslot_info.suit > 1)
			{
				result = equipslot_info.suit;
			}
			return result;
		}

		/// <summary>
		/// Builds one row per suit tier, for i from 0 to maxnum minus 1, reading effect i+1. A
		/// maxnum above 8 indexes past the list and throws. The first template is used for the
		/// first N tiers, where N is the number of owned suit parts; the rest use the other
		/// template. For example, maxnum 3 with 2 owned parts gives two rows of the first kind and
		/// one of the second. Each pair holds the tier label with the attribute name, and the
		/// signed value.
		/// </summary>
		public static List<Pair<string, string>> GetCurSuitAttrs(suit_config config)
		{
			List<Pair<string, string>> result = new List<Pair<string, string>>();
			if (config != null)
			{
				List<Pair<string, string>> list = new List<Pair<string, string>>();
				List<string> list2 = new List<string>
				{
					config.effect1,
					config.effect2,
					config.effect3,
					config.effect4,
					config.effect5,
					config.effect6,
					config.effect7,
					config.effect8
				};
				for (int i = 0; i < config.maxnum; i++)
				{
					List<string> list3 = UIFeatureChara_Equip.ParseAttr(list2[i]);
					string text = string.Empty;
					if (i < UIFeatureChara_Equip.CountOwnedSuitPart(config.id))
					{
						text = DataParserHelper.getMessage(0x12CA);
					}
					else
					{
						text = DataParserHelper.getMessage(0x273B);
					}
					list.Add(new Pair<string, string>(text.Replace("%str%", i + 1 + DataParserHelper.getMessage(0x12C9) + list3[0]), text.Replace("%str%", list3[1])));
				}
				result = list;
			}
			return result;
		}

		/// <summary>
		/// Counts the slot info entries whose suit equals suiid. This count is the number of suit
		/// tiers GetCurSuitAttrs shows with its first template.
		/// </summary>
		private static int CountOwnedSuitPart(int suiid)
		{
			return DataStorage.Instance.my_equipslot_info_arr.FindAll((equipslot_info i) => i.suit == suiid).Count;
		}

		/// <summary>
		/// Only the first id/num pair is read, and an empty parse result throws on index 0. A
		/// positive num gives "+n" and a negative one gives "-" followed by its absolute value.
		/// Zero keeps the same message used for the NONE attribute name. The result is [attribute
		/// name, value text].
		/// </summary>
		private static List<string> ParseAttr(string idnum)
		{
			List<string> result = new List<string>();
			List<id_and_num> idAndNumsFromString = DataParserHelper.getIdAndNumsFromString(idnum);
			string text = DataParserHelper.getMessage(0x12A8);
			if (idAndNumsFromString[0].num > 0)
			{
				text = "+" + idAndNumsFromString[0].num;
			}
			else if (idAndNumsFromString[0].num < 0)
			{
				text = "-" + (-idAndNumsFromString[0].num);
			}
			result.Add(UIFeatureChara_Equip.GetPaperAttrName(idAndNumsFromString[0].id));
			result.Add(text);
			if (result.Count == 0)
			{
				throw new Exception("====== devteam ===> wrong suit paper attribute config");
			}
			return result;
		}

		/// <summary>
		/// Uses only the first slot info whose equip_type matches. The upgrade configs for the same
		/// part and career are summed at every grade up to the slot grade minus 1, so grade 3
		/// counts configs of grade 2 and below. Every level-up config for the career at or below
		/// the slot level then adds its effect field numbered by equip_type. Types outside 1 to 7
		/// add nothing from that table. int.Parse throws on non-numeric text. The result is 0 when
		/// no slot info matches.
		/// </summary>
		public static int GetMyEquipSlotLevelUpScoreAndLevelSectionUpScore(int EquipType)
		{
			int result = 0;
			foreach (equipslot_info current in DataStorage.Instance.my_equipslot_info_arr)
			{
				if (current.equip_type == EquipType)
				{
					foreach (equipslot_upgrade_config current2 in PrototypeStorage.Instance.dict_equipslot_upgrade_config.Values)
					{
						if (current.grade - 1 >= current2.grade && current.equip_type == current2.part && DataStorage.Instance.my_character_info.career == current2.career)
						{
							result += current2.effect_value;
						}
					}
					using (Dictionary<int, equipslot_levelup_config>.ValueCollection.Enumerator enumerator3 = PrototypeStorage.Instance.dict_equipslot_levelup_config.Values.GetEnumerator())
					{
						while (enumerator3.MoveNext())
						{
							equipslot_levelup_config current3 = enumerator3.Current;
							if (DataStorage.Instance.my_character_info.career == current3.career && current.level >= current3.level)
							{
								switch (current.equip_type)
								{
								case 1:
									result += int.Parse(current3.effect1);
									break;
								case 2:
									result += int.Parse(current3.effect2);
									break;
								case 3:
									result += int.Parse(current3.effect3);
									break;
								case 4:
									result += int.Parse(current3.effect4);
									break;
								case 5:
									result += int.Parse(current3.effect5);
									break;
								case 6:
									result += int.Parse(current3.effect6);
									break;
								case 7:
									result += int.Parse(current3.effect7);
									break;
								}
							}
						}
					}
					break;
				}
			}
			return result;
		}
	}
}
