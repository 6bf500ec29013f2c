/*
 * Parses CSV text into a two-dimensional grid of strings. SplitCsvGrid normalises line endings,
 * splits the text into lines, parses each line with SplitCsvLine and sizes the grid to the widest
 * line. Quotes are handled within a single line, so a quoted field cannot span a line break.
 */
using System.Collections.Generic;
using System.Text;

public static class CSVReader
{
    /// <summary>
    /// Splits CSV text into a grid indexed [column, line]. Quoted fields may hold commas and
    /// doubled quotes. Cells past the end of a short line are null.
    /// </summary>
    public static string[,] SplitCsvGrid(string csvText)
    {
        // "\r\n" is replaced first so that it counts as one break, not two.
        string[] lines = csvText.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
        List<List<string>> rows = new List<List<string>>();
        int width = 0;
        foreach (string line in lines)
        {
            List<string> row = SplitCsvLine(line);
            if (row.Count > width)
            {
                width = row.Count;
            }
            rows.Add(row);
        }

        // The grid is column-major, grid[x, y]: "a,b\nc" gives width 2 and 2 lines, with grid[1,
        // 1] left null.
        string[,] grid = new string[width, rows.Count];
        for (int y = 0; y < rows.Count; y++)
        {
            for (int x = 0; x < rows[y].Count; x++)
            {
                grid[x, y] = rows[y][x];
            }
        }
        return grid;
    }

    static List<string> SplitCsvLine(string line)
    {
        List<string> cells = new List<string>();
        // An empty line yields no cells, so that line's row of the grid stays all null.
        if (line.Length == 0)
        {
            return cells;
        }
        StringBuilder cell = new StringBuilder();
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (quoted)
            {
                // A doubled quote inside a quoted field becomes one literal quote, and the second
                // quote is skipped.
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = false;
                }
                else
                {
                    cell.Append(c);
                }
            }
            else if (c == '"')
            {
                // A quote opens quoting even in the middle of a field, and quote characters are
                // not kept, so a"b"c reads as abc.
                quoted = true;
            }
            else if (c == ',')
            {
                cells.Add(cell.ToString());
                cell.Length = 0;
            }
            else
            {
                cell.Append(c);
            }
        }
        // The last field is added after the loop, so a trailing comma yields an empty final cell:
        // "x," gives "x" and "".
        cells.Add(cell.ToString());
        return cells;
    }
}
