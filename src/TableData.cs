/*
 * Loads a CSV from Resources/Data named after the derived class once, when its singleton is first
 * made, into rows keyed by first cell and then by column name. Get turns the key into a string, so
 * int and string ids reach the same rows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The shared table reader: Resources/Data/&lt;ClassName&gt;.csv, the first row the column names,
/// the first column the key, no quoting.
/// </summary>
public class TableData<T> : SingletonBase<T> where T : TableData<T>, new()
{
    protected readonly Dictionary<string, Dictionary<string, string>> rows = new Dictionary<string, Dictionary<string, string>>();

    public TableData()
    {
        string[] lines = Resources.Load<TextAsset>("Data/" + typeof(T).Name).text.Split('\n')
            .Select(line => line.Trim()).Where(line => line.Length > 0).ToArray();
        string[] columns = lines[0].Split(',');
        foreach (string line in lines.Skip(1))
        {
            string[] cells = line.Split(',');
            var row = new Dictionary<string, string>();
            for (int i = 0; i < columns.Length; i++)
                row[columns[i]] = cells[i];
            // A repeated key replaces the earlier row.
            rows[cells[0]] = row;
        }
    }

    public int GetDataRow()
    {
        return rows.Count;
    }

    protected string Get(object key, string column)
    {
        // An unknown key or column throws KeyNotFoundException.
        return rows[key.ToString()][column];
    }
}
