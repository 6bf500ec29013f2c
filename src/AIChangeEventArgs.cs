/*
 * Event data that carries the name of an AI, which is fixed when the object is constructed.
 */
using UnityEngine;
using System;

public class AIChangeEventArgs : EventArgs
{
	private String _aiName;

	public AIChangeEventArgs(string aiName)
	{
		AIName = aiName;
	}

	public String AIName {
		get { return _aiName; }
		private set { _aiName = value; }
	}
}
