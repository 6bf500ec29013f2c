/// <summary>
/// Who speaks a balloon line (balloon_config.caster_type): 2 is a pet.
/// </summary>
public enum CommonCharacterType
{
    COMMON_CHARACTER_TYPE_PET = 2,
}
