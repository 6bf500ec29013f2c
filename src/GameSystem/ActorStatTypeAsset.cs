/*
 * Describes one stat type as a Unity-serialized database entry: short name, display name,
 * description, icon, level, display level and display order. The private fields carry
 * SerializeField so Unity saves them, and the properties read and write them directly.
 * ActorStatTypeDatabase lists an entry for display only when DisplayOrder is above zero, sorted
 * ascending. It uses StatLevel to select entries by level.
 */
using System;
using UnityEngine;

namespace GameSystem {
	[Serializable]
	public class ActorStatTypeAsset : BaseDatabaseAsset {
		
		#region Fields
		[SerializeField]
		private string _nameShort;	
		[SerializeField]
		private string _displayName;		
		[SerializeField]
		private string _description;		
		[SerializeField]
		private Sprite _icon;
		
		[SerializeField]
        private int _statLevel;
		[SerializeField]
		private int _statDisplayLevel;
		[SerializeField]
		private int _displayOrder;
		#endregion
		
		/// <summary>
		/// Text fields start empty rather than null.
		/// </summary>
		public ActorStatTypeAsset(){
			NameShort = string.Empty;
			Description = string.Empty;
			DisplayName = string.Empty;
			Icon = null;
		}

		/// <summary>
		/// DisplayName is not set here, so it keeps its default.
		/// </summary>
		public ActorStatTypeAsset(string name, string description, Sprite icon) {
			NameShort = name;
			Description = description;
			Icon = icon;
		}

		public string NameShort{
			get{
				return _nameShort;
			}
			set{
				_nameShort = value;
			}
		}

		public string DisplayName{
			get{
				return _displayName;
			}
			set{
				_displayName = value;
			}
		}

		public string Description{
			get{
				return _description;
			}
			set{
				_description = value;
			}
		}

		public Sprite Icon{
			get{
				return _icon;
			}
			set{
				_icon = value;
			}
		}

		public int StatLevel{
			get{
				return _statLevel;
			}
			set{
				_statLevel = value;
			}
		}
		
		public int StatDisplayLevel{
			get{
				return _statDisplayLevel;
			}
			set{
				_statDisplayLevel = value;
			}
		}
		
		public int DisplayOrder{
			get{
				return _displayOrder;
			}
			set{
				_displayOrder = value;
			}
		}
		
	}
}
