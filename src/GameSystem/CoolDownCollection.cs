/*
 * Keeps a character's cooldowns in a lazily created list. Each cooldown is started when added and
 * removed automatically when its end event fires. Removal stops the job, raises OnRemoveCoolDown,
 * and unsubscribes the end handler. The reduce methods shorten a Skill cooldown together with the
 * SkillSlot cooldown for the slot that ParentChara's skill manager reports. Both are restarted
 * with the shorter time, or both are removed once none is left.
 */
using System;
using System.Collections.Generic;

namespace GameSystem
{
	public class CoolDownCollection
	{
		public event EventHandler<CoolDownEventArgs> OnAddCoolDown;
		public event EventHandler<CoolDownEventArgs> OnRemoveCoolDown;

		Character _parentChara;
		List<CoolDown> _coolDowns;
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

		/// <summary>
		/// Created on first access, so Count and the lookups work before anything is added.
		/// </summary>
		public List<CoolDown> CoolDowns
		{
			get {
				if (null == _coolDowns)
				{
					_coolDowns = new List<CoolDown>();
				}
				return this._coolDowns;
			}
		}

		public int Count
		{
			get { return CoolDowns.Count; }
		}

		public void ClearEvents()
		{
			OnAddCoolDown = null;
			OnRemoveCoolDown = null;
		}

		/// <summary>
		/// Seconds of zero or less are ignored. The first existing cooldown with the same type and
		/// id is killed and removed before the new one is started and appended.
		/// </summary>
		public void AddCoolDown(CoolDownType type, int id, float seconds, Actor owner = null)
		{
			if (seconds <= 0)
			{
				return;
			}

			for (int i = 0; i < CoolDowns.Count; i++)
			{
				CoolDown cd = CoolDowns[i];
				if (cd.Type == type && cd.Id == id)
				{
					cd.KillCoolDown();
					RemoveCoolDown(cd);
					break;
				}
			}

			CoolDown newCD = new CoolDown();
			newCD.Id = id;
			newCD.Type = type;
			newCD.Duration = seconds;
			newCD.Owner = owner;
			// When this cooldown ends, the callback removes it from the list.
			newCD.OnCoolDownEnd += OnRemoveCoolDownCallback;
			newCD.StartCoolDown();
			CoolDowns.Add(newCD);
			TriggerAddCoolDownEvent();
		}

		/// <summary>
		/// Unlike the overload above, a duplicate type and id is not replaced.
		/// </summary>
		public void AddCoolDown(CoolDown cd)
		{
			if (null == cd)
			{
				return;
			}
			cd.OnCoolDownEnd += OnRemoveCoolDownCallback;
			cd.StartCoolDown();
			CoolDowns.Add(cd);

			TriggerAddCoolDownEvent();
		}

		/// <summary>
		/// Subscribers receive null args.
		/// </summary>
		public void TriggerAddCoolDownEvent()
		{
			if (null != OnAddCoolDown)
			{
				OnAddCoolDown(this, null);
			}
		}


		/// <summary>
		/// Each lookup returns the first match in insertion order, or null if there is none.
		/// </summary>
		public CoolDown GetCoolDown(CoolDownType type)
		{
			for (int i = 0; i < CoolDowns.Count; i++)
			{
				if (CoolDowns[i].Type == type)
				{
					return CoolDowns[i];
				}
			}
			return null;
		}

		public CoolDown GetCommonCD()
		{
			return GetCoolDown(CoolDownType.Common);
		}

		public CoolDown GetCoolDown(int id)
		{
			for (int i = 0; i < CoolDowns.Count; i++)
			{
				if (CoolDowns[i].Id == id)
				{
					return CoolDowns[i];
				}
			}
			return null;
		}

		public CoolDown GetCoolDown(CoolDownType type, int id)
		{
			for (int i = 0; i < CoolDowns.Count; i++)
			{
				if (CoolDowns[i].Type == type && CoolDowns[i].Id == id)
				{
					return CoolDowns[i];
				}
			}

			return null;
		}

		public CoolDown GetNormalAttackCD()
		{
			return GetCoolDown(CoolDownType.NormalAttack);
		}

		public void RemoveCommonCoolDown()
		{
			CoolDown cd = GetCoolDown(CoolDownType.Common);
			if (cd != null)
			{
				RemoveCoolDown(cd);
			}
		}

		public void RemoveCoolDownById(int id)
		{
			CoolDown cd = GetCoolDown(id);
			if (cd != null)
			{
				RemoveCoolDown(cd);
			}
		}

		/// <summary>
		/// Matches by reference, and does nothing if the cooldown is absent. That makes a second
		/// removal through the end callback harmless. The remove event fires after the cooldown
		/// leaves the list but before its handler is detached.
		/// </summary>
		public void RemoveCoolDown(CoolDown cd)
		{
			for (int i = 0; i < CoolDowns.Count; i++)
			{
				if (CoolDowns[i] == cd)
				{
					cd.KillCoolDown();
					CoolDowns.Remove(cd);
					if (null != OnRemoveCoolDown)
					{
						OnRemoveCoolDown(this, new CoolDownEventArgs(cd));
					}
					
					cd.OnCoolDownEnd -= OnRemoveCoolDownCallback;
					// remvoe event , let gc gather  it.
					return;
				}
			}
		}


		/// <summary>
		/// Example: a skill with Duration 10, started 4s ago, has TimeLeft 6. Reducing by 2
		/// restarts it for 4 seconds and moves StartTime back 2, so TimeLeft reads 10 - 6 = 4. The
		/// slot cooldown receives the same remaining time. This needs a non-null ParentChara, and
		/// it returns true in every case.
		/// </summary>
		public bool ReduceAllSkillCoolDown(float timeReduce)
		{
			var removeCDTargets = new List<CoolDown>();

			foreach (CoolDown cd in CoolDowns)
			{
				if (cd.Type != CoolDownType.Skill)
				{
					continue;
				}

				int skillSlot = ParentChara.SkillMgr.activeEquipBag.GetSlotBySkill(cd.Id);
				CoolDown skillSlotCD = this.GetCoolDown(CoolDownType.SkillSlot, skillSlot);
				float tmpTimeLeft = cd.TimeLeft - timeReduce;
				if (tmpTimeLeft <= 0)
				{
					// 0表示结束这个冷却
					removeCDTargets.Add(cd);
					if (skillSlotCD != null)
					{
						removeCDTargets.Add(skillSlotCD);
					}
					// 不能在枚举中修改集合，所以在循环结束后再移除
					continue;
				}
				
				// StartTime is already nonzero, so the restart keeps it; shifting it lines
				// TimeLeft up with the shorter wait.
				cd.StartCoolDown(tmpTimeLeft);
				cd.StartTime -= timeReduce;
				if (skillSlotCD != null)
				{
					skillSlotCD.StartCoolDown(tmpTimeLeft);
					skillSlotCD.StartTime -= timeReduce;
				}
			}

			foreach (CoolDown target in removeCDTargets)
			{
				RemoveCoolDown(target);
			}

			return true;
		}

		/// <summary>
		/// Same rule as ReduceAllSkillCoolDown for one cooldown, applied without checking its type;
		/// null is ignored.
		/// </summary>
		public void ReduceCoolDown(CoolDown cd, float timeReduce)
		{
			if (null == cd)
			{
				return;
			}

			int skillSlot = ParentChara.SkillMgr.activeEquipBag.GetSlotBySkill(cd.Id);
			CoolDown skillSlotCD = this.GetCoolDown(CoolDownType.SkillSlot, skillSlot);
			

			float tmpTimeLeft = cd.TimeLeft - timeReduce;
			if (tmpTimeLeft <= 0)
			{
				// 0表示结束这个冷却
				RemoveCoolDown(cd);
				if (skillSlotCD != null)
				{
					RemoveCoolDown(skillSlotCD);
				}
			}
			else
			{
				cd.StartCoolDown(tmpTimeLeft);
				cd.StartTime -= timeReduce;
				
				if (skillSlotCD != null)
				{
					skillSlotCD.StartCoolDown(tmpTimeLeft);
					skillSlotCD.StartTime -= timeReduce;
				}
			}
		}

		public void Clear()
		{
			GameDebug.BeginSample("CoolDownCollection.Clear");
			// Each cooldown is stopped, announced and detached, then the list is emptied in one
			// step.
			for (int i = 0; i < CoolDowns.Count; i++)
			{
				// 终结监听重复执行的次数
				CoolDowns[i].KillCoolDown();
				if (null != OnRemoveCoolDown)
				{
					OnRemoveCoolDown(this, new CoolDownEventArgs(CoolDowns[i]));
				}
				
				CoolDowns[i].OnCoolDownEnd -= OnRemoveCoolDownCallback;
				// remvoe event , let gc gather  it.
			}

			CoolDowns.Clear();
			GameDebug.EndSample();
		}

		/// <summary>
		/// Conversation and ConversationGroup cooldowns stay. The index advances only past kept
		/// items, because RemoveAt shifts the next item into slot i.
		/// </summary>
		public void ClearBattleCoolDown()
		{
			int i = 0;
			while (i < CoolDowns.Count)
			{
				CoolDown cd = CoolDowns[i];
				if (cd.Type == CoolDownType.Conversation || cd.Type == CoolDownType.ConversationGroup)
				{
					i++;
					continue;
				}
				// 终结监听重复执行的次数
				cd.KillCoolDown();
				if (null != OnRemoveCoolDown)
				{
					OnRemoveCoolDown(this, new CoolDownEventArgs(cd));
				}

				cd.OnCoolDownEnd -= OnRemoveCoolDownCallback;
				// remvoe event , let gc gather  it.
				CoolDowns.RemoveAt(i);
			}

		}

		/// <summary>
		/// The sender is the cooldown that just ended.
		/// </summary>
		void OnRemoveCoolDownCallback(object obj, CoolDownEventArgs args)
		{
			RemoveCoolDown(obj as CoolDown);
		}


		/// <summary>
		/// Events are cleared first, so Clear raises no remove events.
		/// </summary>
		public virtual void Release()
		{
			ClearEvents();
			this.Clear();
		}
	}
}
