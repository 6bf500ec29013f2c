/*
 * Defines one row of a per-level character stat table and the database that holds such rows. A
 * table is filled from CSV text: each data row becomes a CharacterLevelStatsAsset. Callers then
 * fetch a row by level with GetByLevel. GetDatabase picks the class-specific subclass singleton
 * (warrior, mage or archer) for a CharacterClassType.
 */
using UnityEngine;
using System;
using GameSystem;

/// <summary>
/// Serialized stats for a single character level; the private fields carry SerializeField so the
/// asset file stores them while code goes through the public properties.
/// </summary>
[Serializable]
public class CharacterLevelStatsAsset : BaseDatabaseAsset
{
    [SerializeField]
    private int _level;
    [SerializeField]
    private int _strength;
    [SerializeField]
    private int _agility;
    [SerializeField]
    private int _stamina;
    [SerializeField]
    private int _intellegence;
    [SerializeField]
    private int _armor;

    [SerializeField]
    private float _attackSpeed;
    [SerializeField]
    private int _deltaPower;


    public int Level
    {
        get { return _level; }
        set { _level = value; }
    }

    public int Strength
    {
        get { return _strength; }
        set { _strength = value; }
    }

    public int Agility
    {
        get { return _agility; }
        set { _agility = value; }
    }

    public int Stamina
    {
        get { return _stamina; }
        set { _stamina = value; }
    }

    public int Intellegence
    {
        get { return _intellegence; }
        set { _intellegence = value; }
    }

    public int ArmorClass
    {
        get { return _armor; }
        set { _armor = value; }
    }

    public float AttackSpeed
    {
        get { return _attackSpeed; }
        set { _attackSpeed = value; }
    }

    public int DeltaPower
    {
        get { return _deltaPower; }
        set { _deltaPower = value; }
    }

    /// <summary>
    /// Field-by-field copy after the base copy. AttackSpeed and DeltaPower are copied here even
    /// though the CSV import never sets them.
    /// </summary>
    public override void CopyFrom(BaseDatabaseAsset asset)
    {
        base.CopyFrom(asset);
        var stat = (CharacterLevelStatsAsset)asset;
        if (stat != null)
        {
            this.Level = stat.Level;
            this.Strength = stat.Strength;
            this.Agility = stat.Agility;
            this.Stamina = stat.Stamina;
            this.Intellegence = stat.Intellegence;
            this.ArmorClass = stat.ArmorClass;
            this.AttackSpeed = stat.AttackSpeed;
            this.DeltaPower = stat.DeltaPower;
        }
    }
}

/// <summary>
/// Base for the per-class level stat tables; subclasses add a singleton Instance and override
/// ClassType.
/// </summary>
public class CharacterLevelStatsDatabase : BaseDatabase<CharacterLevelStatsAsset>
{
    public CharacterLevelStatsDatabase()
    { }

    /// <summary>
    /// Reports None here; each subclass overrides it with the class it serves.
    /// </summary>
    public virtual CharacterClassType ClassType
    {
        get
        {
            return CharacterClassType.None;
        }
    }

    /// <summary>
    /// Linear scan of Objects that returns the first row whose Level matches. With duplicate levels
    /// the earlier row wins, and a level not in the table yields null.
    /// </summary>
    public CharacterLevelStatsAsset GetByLevel(int level)
    {
        foreach (var asset in Objects)
        {
            if (asset.Level == level)
            {
                return asset;
            }
        }
        return null;
    }

    /// <summary>
    /// Maps a class type to its table singleton. Assassin is served by ArcherStatDatabase, and None
    /// or any other value returns null.
    /// </summary>
    public static CharacterLevelStatsDatabase GetDatabase(CharacterClassType classType)
    {
        CharacterLevelStatsDatabase db = null;
        switch (classType)
        {
            case CharacterClassType.Warrior:
                db = WarriorStatDatabase.Instance;
                break;
            case CharacterClassType.Mage:
                db = MageStatDatabase.Instance;
                break;
            case CharacterClassType.Assassin:
                db = ArcherStatDatabase.Instance;
                break;
        }
        return db;
    }

    public void LoadFromText(TextAsset asset)
    {
        LoadFromText(asset.text);
    }

    /// <summary>
    /// Replaces the whole table from CSV text. Grid cells are read as [column, row], and row 0 is
    /// skipped as a header.
    /// </summary>
    public void LoadFromText(string csvText)
    {
        string[,] grid = CSVReader.SplitCsvGrid(csvText);

        int rows = grid.GetLength(1);

        // Clearing first means the import replaces old rows rather than merging with them.
        this.Clear();
        for (int i = 0; i < rows; i++)
        {
            if (i == 0)
            {
                continue;
            }

            int index = 0;
            try
            {
                // Columns 0 to 5 are, in order: level, strength, agility, stamina, intelligence,
                // armor. Example row "3,12,9,14,5,2" becomes an asset named "StatLevel3" with
                // Level 3 and Strength 12.
                var level = int.Parse(grid[index++, i]);
                var str = int.Parse(grid[index++, i]);
                var agi = int.Parse(grid[index++, i]);
                var stamina = int.Parse(grid[index++, i]);
                var intel = int.Parse(grid[index++, i]);
                var armor = int.Parse(grid[index++, i]);

                var stat = new CharacterLevelStatsAsset();
                // Ids come from GetNextId, so they follow the order rows are added, not the level
                // value.
                stat.Id = this.GetNextId();
                stat.Name = "StatLevel" + level;
                stat.Level = level;
                stat.Strength = str;
                stat.Agility = agi;
                stat.Stamina = stamina;
                stat.Intellegence = intel;
                stat.ArmorClass = armor;

                this.Add(stat);
            }
            catch
            {
                // Any row with a missing or non-numeric cell ends the import. Rows already added
                // stay, and every later row is dropped.
                break;
            }
        }
    }
}
