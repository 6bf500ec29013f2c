/*
 * Level scaler that reads per-level stat values from a table, found through the character's
 * StatCSV name, instead of computing them.
 */
using GameSystem;

public class StatLevelScalerDatabase : StatLevelScaler
{
    public StatLevelScalerDatabase()
    {
        this.Type = StatLevelScalerType.Database;
    }

    public override void ScaleStat(int level)
    {
        var chara = CharacterDatabase.Instance.GetById(CharaId);
        var statLevel = StatLevelDatabase.Instance.GetByName(chara.StatCSV.name);
        // When the table has no row for the level, both Level and Value keep their previous
        // contents.
        var levelStats = statLevel.GetByLevel(level);
        if(levelStats == null)
        {
            return;
        }

        Level = level;
        // Stat types not listed still update Level but leave Value unchanged; Endurance reads the
        // table's Stamina column.
        switch (StatType)
        {
            case ActorStatType.Strength:
                Value = levelStats.Strength;
                break;
            case ActorStatType.Agility:
                Value = levelStats.Agility;
                break;
            case ActorStatType.Endurance:
                Value = levelStats.Stamina;
                break;
            case ActorStatType.Intellegence:
                Value = levelStats.Intellegence;
                break;
            case ActorStatType.ArmorClass:
                Value = levelStats.ArmorClass;
                break;
            case ActorStatType.AttackSpeed:
                Value = levelStats.AttackSpeed;
                break;
        }
    }

    public override void CopyFrom(StatLevelScaler scaler)
    {
        base.CopyFrom(scaler);
        StatLevelScalerDatabase casted = (StatLevelScalerDatabase)scaler;
        // Adds CharaId, which the base copy leaves out, so the clone looks up the same character.
        this.CharaId = casted.CharaId;
    }
}
