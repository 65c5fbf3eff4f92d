// Stands in for the CSVReader utility: splits CSV text into a grid indexed [row, column].
using System.Collections.Generic;
using System.Text;

public static class CSVReader
{
	public static string[,] SplitCsvGrid(string csvText)
	{
		List<List<string>> rows = new List<List<string>>();
		int width = 0;
		foreach (string line in csvText.Split('\n'))
		{
			if (line.Trim().Length == 0)
				continue;
			List<string> row = SplitCsvLine(line.TrimEnd('\r'));
			rows.Add(row);
			if (row.Count > width)
				width = row.Count;
		}
		string[,] grid = new string[rows.Count, width];
		for (int r = 0; r < rows.Count; r++)
			for (int c = 0; c < rows[r].Count; c++)
				grid[r, c] = rows[r][c];
		return grid;
	}

	static List<string> SplitCsvLine(string line)
	{
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char ch = line[i];
			if (quoted)
			{
				if (ch == '"' && i + 1 < line.Length && line[i + 1] == '"')
				{
					field.Append('"');
					i++;
				}
				else if (ch == '"')
					quoted = false;
				else
					field.Append(ch);
			}
			else if (ch == '"')
				quoted = true;
			else if (ch == ',')
			{
				fields.Add(field.ToString());
				field.Clear();
			}
			else
				field.Append(ch);
		}
		fields.Add(field.ToString());
		return fields;
	}
}
