/*
 * Keeps the player's pets, six numbered pet slots and pet pieces, and rebuilds them from server
 * storage data. When the storage notification arrives, UpdateByStorage refreshes each pet from the
 * list and reassigns the slots. It then applies each slotted pet's main attribute to the parent
 * character as a pet-sourced modifier. If the slots or stats changed, it recomputes the
 * character's stats and broadcasts a change event. ParentChara must be set before any update runs.
 */
using System;
using System.Collections.Generic;
using GameSystem.ItemSystem;
using WelriLix.Util.Notify;

namespace GameSystem
{
	public class PetManager : IServerNotifyHandler
	{
		private Character _parentChara;
		
		private PetCollection _pets;
		
		private Dictionary<int, PetSlot> _petSlots;
		
		private Dictionary<int, PetPiece> _petPieces;
		
		public static PetManager Instance
		{
			get
			{
				return PlayerManager.Instance.player.PetMgr;
			}
		}
		
		public Character ParentChara
		{
			get
			{
				return _parentChara;
			}
			set
			{
				_parentChara = value;
			}
		}
		
		public PetCollection Pets
		{
			get
			{
				if (_pets == null)
				{
					_pets = new PetCollection();
				}
				return _pets;
			}
		}
		
		public Dictionary<int, PetSlot> PetSlots
		{
			get
			{
				if (_petSlots == null)
				{
					_petSlots = new Dictionary<int, PetSlot>();
					// Keys run from 0 to 5 while slot Ids run from 1 to 6, so a slot's key is its
					// Id minus one.
					for (int i = 0; i < 6; i++)
					{
						_petSlots.Add(i, new PetSlot(i + 1));
					}
				}
				return _petSlots;
			}
		}
		
		public Dictionary<int, PetPiece> PetPieces
		{
			get
			{
				if (_petPieces == null)
				{
					_petPieces = new Dictionary<int, PetPiece>();
				}
				return _petPieces;
			}
		}
		
		public PetManager()
		{
		}
		
		public void RegisterServerEvents()
		{
			NotifyMgr.AddListener("Storage_my_pet_info_arr", new Action(OnServerUpdateMyPetsInfo));
		}
		
		public void UnRegisterServerEvents()
		{
			NotifyMgr.RemoveListener("Storage_my_pet_info_arr", new Action(OnServerUpdateMyPetsInfo));
		}
		
		public void CombinePieces(int petId)
		{
			// Pieces are combined only for a pet that is not yet owned. Combine returns 0 when
			// there are too few pieces, and the pet is added only if the returned id is this pet's
			// id.
			if (this.PetPieces.ContainsKey(petId) && this.Pets.GetPetById(petId) == null)
			{
				int num = this.PetPieces[petId].Combine();
				if (num > 0 && num == petId)
				{
					this.Pets.AddPet(this.ParentChara, num);
				}
			}
		}
		
		public static Pet CreatePet(Character master, int id)
		{
			return CharacterManager.CreatePet(master, id);
		}
		
		public void UpdateByStorage(List<pet_info> pets_info)
		{
			this.ParentChara.IsSyncPower = false;
			CharacterStatsChangeArg characterStatsChangeArg = new CharacterStatsChangeArg();
			characterStatsChangeArg.ChangeSource = StatsChangeSource.Pet;
			characterStatsChangeArg.MakeBeforeData(ParentChara);
			// Pet modifiers are removed first and added back below, for slotted pets only.
			ParentChara.Stats.ClearAllModifiersBySource(StatModifierSource.Pet, false);
			bool flag = false;
			// Sets flag when a pet that is slotted now is missing from the new list or has moved
			// to another slot.
			foreach (PetSlot current in PetSlots.Values)
			{
				if (current == null)
				{
					continue;
				}
				if (current.pet != null)
				{
					pet_info pet_info = null;
					for (int i = 0; i < pets_info.Count; i++)
					{
						if (pets_info[i].pet_id == current.pet.PetId)
						{
							pet_info = pets_info[i];
							break;
						}
					}
					if (pet_info == null || pet_info.slot != current.Id)
					{
						flag = true;
						break;
					}
				}
			}
			ClearSlots();
			for (int i = 0; i < pets_info.Count; i++)
			{
				pet_info pet_info2 = pets_info[i];
				Pet pet = Pets.GetPetById(pet_info2.pet_id);
				// The old level is kept to detect level changes; a newly created pet compares
				// against 0.
				int level = 0;
				if (pet != null)
				{
					level = pet.Level.Level;
					pet.Level.Level = pet_info2.level;
				}
				if (pet == null)
				{
					pet = PetManager.CreatePet(ParentChara, pet_info2.pet_id);
					if (pet != null)
					{
						pet.Level.Level = pet_info2.level;
						Pets.AddPet(pet);
					}
				}
				if (pet != null)
				{
					pet.UpdateByPrototype(pet_info2.pet_id);
					pet.UpdateByStorage(pet_info2);
				}
				else
				{
					continue;
				}
				// Slot values 1 to 6 map to keys 0 to 5. A slot of 0 or less leaves the pet
				// unslotted, and pets that are not in the list stay in Pets without a slot.
				if (pet_info2.slot > 0)
				{
					PetSlots[pet_info2.slot - 1].pet = pet;
					if (pet.MainAttribute.StatType != ActorStatType.DummyStatType)
					{
						if (pet.MainAttribute.StatValue > 0f)
						{
							ActorAttribute actorAttribute = ParentChara.Stats.CreateOrGetAttribute(pet.MainAttribute.StatType);
							StatModifier modifier = StatModifier.CreateInstance(StatModifierType.StatModifierBaseAdd, pet.MainAttribute.StatValue);
							modifier.Source = StatModifierSource.Pet;
							actorAttribute.AddModifier(modifier);
							flag = true;
							// ChangeId ends up holding the last slotted pet whose level differs
							// from before.
							if (pet.Level.Level != level)
							{
								characterStatsChangeArg.ChangeId = pet.PetId;
							}
						}
					}
				}
			}

			ActorManager.Instance.UpdatePets(ParentChara as Player);
			ParentChara.IsSyncPower = true;
			// Stats are recomputed and events sent only when the slot layout or a modifier
			// changed; the power event fires only when power actually differs.
			if (flag)
			{
				ParentChara.Stats.UpdateAllStatModifiers();
				characterStatsChangeArg.MakeAfterData(ParentChara);
				if (characterStatsChangeArg.HasChanged())
				{
					if (characterStatsChangeArg.PowerAfter != characterStatsChangeArg.PowerBefore)
					{
						ParentChara.TriggerPowerChangeEvent();
					}
					NotifyMgr.Broadcast<CharacterStatsChangeArg>("game_player_Pet_change", characterStatsChangeArg);
				}
			}
		}
		
		public void UpdateByStorage()
		{
			// Does nothing unless the parent is a Player with a stored pet list.
			Player player = ParentChara as Player;
			if (player != null)
			{
				if (DataStorage.Instance.dict_pet_info_arr.ContainsKey(player.PlayerUID))
				{
					List<pet_info> pets_info = DataStorage.Instance.dict_pet_info_arr[player.PlayerUID];
					player.PetMgr.UpdateByStorage(pets_info);
				}
			}
		}
		
		public Pet GetFightPet()
		{
			foreach (PetSlot current in PetSlots.Values)
			{
				if (current.pet != null)
				{
					// Returns the pet in the slot whose Id is 3, or null if that slot is empty.
					if (current.Id == 3)
					{
						return current.pet;
					}
				}
			}
			return null;
		}
		
		public bool ClearSlots()
		{
			bool result = false;
			foreach (PetSlot current in PetSlots.Values)
			{
				if (current.pet != null)
				{
					// Returns true if any slot held a pet before clearing.
					result = true;
				}
				current.pet = null;
			}
			return result;
		}
		
		private void OnServerUpdateMyPetsInfo()
		{
			UpdateByStorage(DataStorage.Instance.my_pet_info_arr);
		}
		
		public event EventHandler OnServerPetUpdate;
		
		public void TriggerOnServerPetUpdate()
		{
			if (this.OnServerPetUpdate != null)
			{
				this.OnServerPetUpdate(this, null);
			}
		}
	}
}
