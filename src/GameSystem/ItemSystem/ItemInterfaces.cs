using UnityEngine;
using System.Collections;

namespace GameSystem.ItemSystem
{
	public interface IQuality
	{
		string Name { get; set; }
		Sprite Icon { get; set; }
	}

    /// <summary>
    /// Id identifies the item; Name, Icon and Quality are its display data.
    /// </summary>
    public interface IItem
    {
        int Id { get; set; }
		string Name { get; set; }
		int ItemValue { get; set; }
		Sprite Icon { get; set; }
		ItemQuality Quality { get; set; }
    }

    // Remember to override Equals() and GetHashCode() in your class
    public interface IStackable
    {
		int StackMax { get; }

		// Add function, return the amount added
		int Stack(int amount);
    }
}
