/*
 * Loads a text asset from Resources and splits it into rows on newlines and cells on tabs,
 * exposing the result as a list of rows. Each cell is then cut at its first comma and at its first
 * carriage return.
 */
using System.Collections.Generic;
using UnityEngine;

public class CSVReader
{
    public List<List<string>> data
    {
        get
        {
            return _data;
        }
    }

    List<List<string>> _data;

    string _text;

    public CSVReader(string assetName)
    {
        TextAsset file = Resources.Load<TextAsset>(assetName);
        // If the asset is missing, data stays null.
        if (file != null)
        {
            _text = file.text;
            init();
        }
    }

    void init()
    {
        string[] lines = _text.Split('\n');
        _data = new List<List<string>>();

        int i, j, co;
        string[] items;
        for (i = 0; i < lines.Length; i++)
        {
            items = lines[i].Split('\t');
            _data.Add(new List<string>());
            for (j = 0; j < items.Length; j++)
            {
                _data[i].Add(items[j]);
                // Example: "Car,5\r" becomes "Car", because the loop strips from the last comma
                // until none remain.
                while ((co = _data[i][j].LastIndexOf(",")) >= 0)
                {
                    _data[i][j] = _data[i][j].Substring(0, co);
                }
                while ((co = _data[i][j].LastIndexOf("\r")) >= 0)
                {
                    _data[i][j] = _data[i][j].Substring(0, co);
                }
            }
        }
    }
}
