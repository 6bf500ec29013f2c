/// <summary>
/// Client-side tip types beside ENUM_TIPS_TYPE: ELEMENT_ADD is the per-star formation check
/// (type 40, arg1 formation, arg2 star); STORY groups the chapter nodes and lies outside the
/// server's range.
/// </summary>
public enum EnumTipsType
{
    ENUM_TIPS_TYPE_ELEMENT_ADD = 40,
    ENUM_TIPS_TYPE_STORY = 100,
}
