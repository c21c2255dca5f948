using System.Collections.Generic;
using System.Text;

/// <summary>
/// Splits comma separated text into fields. A field in double quotes may hold commas, and a doubled
/// quote inside it stands for one quote.
/// </summary>
public class CSVReader
{
    /// <summary>
    /// Returns the fields as [column, row]. Every line of the text is a row, the empty line after a
    /// final line break included; missing fields are empty strings.
    /// </summary>
    public static string[,] SplitCsvGrid(string csvText)
    {
        string[] lines = csvText.Replace("\r", "").Split('\n');
        List<string[]> rows = new List<string[]>();
        int width = 0;
        foreach (string line in lines)
        {
            string[] fields = SplitCsvLine(line);
            rows.Add(fields);
            if (fields.Length > width)
            {
                width = fields.Length;
            }
        }

        string[,] grid = new string[width, rows.Count];
        for (int row = 0; row < rows.Count; row++)
        {
            for (int column = 0; column < width; column++)
            {
                grid[column, row] = column < rows[row].Length ? rows[row][column] : "";
            }
        }
        return grid;
    }

    /// <summary>
    /// Returns the fields of each line that is not empty.
    /// </summary>
    public static List<string[]> SplitCsvToList(string csvText)
    {
        List<string[]> result = new List<string[]>();
        foreach (string line in csvText.Replace("\r", "").Split('\n'))
        {
            if (line.Length > 0)
            {
                result.Add(SplitCsvLine(line));
            }
        }
        return result;
    }

    static string[] SplitCsvLine(string line)
    {
        List<string> fields = new List<string>();
        StringBuilder field = new StringBuilder();
        bool isQuoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            char c = line[i];
            if (isQuoted)
            {
                if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    isQuoted = false;
                }
                else
                {
                    field.Append(c);
                }
            }
            else if (c == '"')
            {
                isQuoted = true;
            }
            else if (c == ',')
            {
                fields.Add(field.ToString());
                field.Length = 0;
            }
            else
            {
                field.Append(c);
            }
        }
        fields.Add(field.ToString());
        return fields.ToArray();
    }
}
