/*
 * A lazily loaded database of utility-AI controllers. On Sort, it first pulls in every controller
 * under the Resources AI folder. It also hands out pooled controller instances by id.
 */
using UnityEngine;

namespace AISystem
{
	public class UAIDatabase : SODatabase<UAIController>
	{
		/// <summary>
		/// The new modifier hides the base class's constants of the same name.
		/// </summary>
		private new const string DatabasePath = "Resources/Databases/";
		private new const string DatabaseName = "AIDatabase.asset";
		private static UAIDatabase _instance;

		public override string AssetPath
		{
			get{ return "Assets/Resources/AI/";}
		}

		public static UAIDatabase Instance
		{
			get{
				if(_instance == null)
				{
					_instance = GetDatabase<UAIDatabase>(DatabasePath, DatabaseName);
				}
				return _instance;
			}
		}

		#region

		public override void Sort()
		{
			FindAssets ();
			base.Sort ();
		}

		/// <summary>
		/// Adds only controllers whose id is not already in the database, so running Sort twice
		/// does not duplicate entries.
		/// </summary>
		private void FindAssets(){
			Object[] assets = Resources.LoadAll("AI", typeof(UAIController));
			foreach (Object item in assets)
			{
				UAIController act = item as UAIController;
				if (act != null)
				{
					UAIController myAct = GetById(act.Id);
					if (myAct == null)
					{
						Add(act);
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Returns null when no controller has the given id.
		/// </summary>
		public static UAIControllerInst CreateUAIInstance(int id)
		{
			UAIControllerInst inst = ObjectPool<UAIControllerInst>.Instance.GetObjectFromPool ();
			if(inst != null)
			{
				inst.Controller = Instance.GetById(id);
				
				if(inst.Controller == null){
					return null;
				}
			}
			return inst;
		}
	}
}
