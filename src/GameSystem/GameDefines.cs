namespace GameSystem
{
	/// <summary>
	/// Values below 1000 are the default timings and values from AITimingBegin up are pet AI
	/// timings, so new entries belong in the matching block.
	/// </summary>
	public enum TimingNodeType
	{
		None,
		// Default timings
		Begin,
		End,
		Attack,
		BeHit,

		// Pet AI
		AITimingBegin = 1000,
		StateBegin,
		StateUpdate,
		StateEnd,
	}

	/// <summary>
	/// None is 0, so an unset field reads as no race.
	/// </summary>
	public enum RaceType
	{
		None,

		/// <summary>
		/// 亚人类
		/// </summary>
		Humanoid,
		/// <summary>
		/// 野兽类
		/// </summary>
		Beast,
		/// <summary>
		/// 恶魔类
		/// </summary>
		Demon,
		/// <summary>
		/// 亡灵类
		/// </summary>
		Undead,
		/// <summary>
		/// 元素类
		/// </summary>
		Element,
	}

	public enum ProfessionType
	{
		None,
		Warrior,
		Knight,
		Paladin,
	}

	public enum TriggerTimingType
	{
		None,
		/// <summary>
		/// 序幕
		/// </summary>
		Beginning,
		/// <summary>
		/// 过场剧情
		/// </summary>
		Conversation,
		/// <summary>
		/// 终幕
		/// </summary>
		Ending,
	}

	public enum RewardType
	{
		None,
		Common,
		Uncommon,
		Rare
	}

	public enum StatModifierSource
	{
		None,
		Stats,
		Equipment,
		Buff,
		EquipmentSlot,
		EquipmentSet,
		Jewel,
		Pet,
		StarFormation,
		Profession
	}

	public enum StatModifierType
	{
		None,
		StatModifierBaseAdd,
		StatModifierBasePercent,
		StatModifierTotalAdd,
		StatModifierTotalPercent,
	}

	/// <summary>
	/// Both modes apply the same transform to a plain value and to a percentage value.
	/// </summary>
	public enum ValueModifyType
	{
		None,

		/// <summary>
		/// 1 - value % 1 - value
		/// </summary>
		OneMinus,
		/// <summary>
		/// 1 / value % 1 / value
		/// </summary>
		OneDivide,
	}

	/// <summary>
	/// Both subtypes scale a base value a by (1 + b); they differ only in whose value supplies b.
	/// </summary>
	public enum SkillDamageLinkSubType
	{
		None,

		// a * ( 1 + b ) 方式
		SelfMultiple,
		// a * ( 1 + b ) 方式
		TargetMultiple,

	}

	public enum StatsChangeSource
	{
		None,
		Equipment,
		EquipmentSlot,
		Pet,
	}

	public enum InputParameterType
	{
		None,
		Float,
		Int,
		Bool,
		String,
	}
}
