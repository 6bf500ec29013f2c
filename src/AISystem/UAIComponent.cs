/*
 * Base for every AI graph node. Each node is a serializable database asset that holds a rectangle,
 * an enabled flag that starts true, and a link to a parent node, all inherited by subclasses.
 */
using UnityEngine;
using System;
using GameSystem;

namespace AISystem
{
	[Serializable]
	public class UAIComponent : SODatabaseAsset
	{
		[SerializeField]
		Rect _windowRect;

		[SerializeField]
		UAIComponent _parent;

		[SerializeField]
		bool _isEnabled = true;

		#region PROPERTIES
		public Rect WindowRect
		{
			get { return _windowRect; }
			set { _windowRect = value; }
		}

		public bool IsEnabled
		{
			get { return _isEnabled; }
			set { _isEnabled = value; }
		}

		public UAIComponent Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}
		#endregion
	}
}
