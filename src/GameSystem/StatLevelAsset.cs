/*
 * Holds per-level stat rows for characters and can rebuild them from a CSV table in which each
 * column after the first describes one level.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;

namespace GameSystem
{
    [Serializable]
    public class StatLevelAsset : BaseDatabaseAsset
    {
        [SerializeField]
        private List<CharacterLevelStatsAsset> _levelDatas;

        public StatLevelAsset() { }

        public List<CharacterLevelStatsAsset> LevelStats
        {
            get
            {
                if (_levelDatas == null)
                {
                    _levelDatas = new List<CharacterLevelStatsAsset>();
                }
                return _levelDatas;
            }
        }

        /// <summary>
        /// Linear scan that returns the first row with the given level, or null when none matches.
        /// </summary>
        public CharacterLevelStatsAsset GetByLevel(int level)
        {
            foreach (var data in LevelStats)
            {
                if (data.Level == level)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Cells are read as data[row, column]. Column 0 is skipped, and each later column
        /// supplies, from row 0 down: level, strength, agility, stamina, intelligence, armor class,
        /// attack speed and delta power. A column that fails to parse is dropped without notice.
        /// Ids follow the column index plus one, so the first data column gets Id 2.
        /// </summary>
        public void UpdateByCSV(string csv)
        {
            string[,] data = CSVReader.SplitCsvGrid(csv);
            int colCount = data.GetLength(1);
            LevelStats.Clear();
            for (int i = 0; i < colCount; i++)
            {
                if (i == 0)
                {
                    continue;
                }
                int row = 0;
                try
                {
                    int level = int.Parse(data[row++, i]);
                    int str = int.Parse(data[row++, i]);
                    int agi = int.Parse(data[row++, i]);
                    int sta = int.Parse(data[row++, i]);
                    int inte = int.Parse(data[row++, i]);
                    int ac = int.Parse(data[row++, i]);
                    // Only attack speed is parsed with the invariant culture, so its decimal point
                    // reads the same under any locale.
                    float atkspeed = float.Parse(data[row++, i], CultureInfo.InvariantCulture);
                    int dpow = int.Parse(data[row++, i]);

                    CharacterLevelStatsAsset lsa = new CharacterLevelStatsAsset();
                    lsa.Id = i + 1;
                    lsa.Name = "StatLevel" + level;
                    lsa.Level = level;
                    lsa.Strength = str;
                    lsa.Agility = agi;
                    lsa.Stamina = sta;
                    lsa.Intellegence = inte;
                    lsa.ArmorClass = ac;
                    lsa.AttackSpeed = atkspeed;
                    lsa.DeltaPower = dpow;
                    LevelStats.Add(lsa);
                }
                catch
                {
                }
            }
        }
    }
}
