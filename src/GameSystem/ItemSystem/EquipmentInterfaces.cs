/*
 * Enumerates equipment slots; Invalid shares zero with None, and Tail is set to eleven, so nine
 * and ten go unused.
 */
namespace GameSystem.ItemSystem
{
	public enum EquipmentSlotType
	{
		None,
		Weapon,
		Head,
		Torso,
		Legs,
		Feets,
		Finger,
		Neck,
		Wings,
		Tail = 11,
		Aura,
		Shifting,
		Invalid = None,
	}
}
