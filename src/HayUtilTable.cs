/*
 * Reads tab-separated text tables from Resources by name and caches the split rows for each name.
 * GetTableList treats the first row as field names and fills one new T for each later row,
 * matching header cells to public instance fields through reflection. GetTable returns only the
 * first of those objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 表格工具：从资源中按表名读取制表符分隔的文本表；第一行是字段名，之后每行按字段名填入一个对象
/// </summary>
public class HayUtilTable
{
    /// <summary>
    /// Tables are cached by name, including a missing asset, which is stored as zero rows so it is
    /// not looked up again.
    /// </summary>
    private Dictionary<string, string[][]> mTables = new Dictionary<string, string[][]>();

    private string[][] Load(string _tableName)
    {
        string[][] _rows;
        if (mTables.TryGetValue(_tableName, out _rows))
        {
            return _rows;
        }
        TextAsset _asset = Resources.Load<TextAsset>(_tableName);
        List<string[]> _list = new List<string[]>();
        if (_asset != null)
        {
            // RemoveEmptyEntries drops blank lines. A line that is only "\r" becomes empty after
            // TrimEnd and is skipped by the length check.
            string[] _lines = _asset.text.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < _lines.Length; ++i)
            {
                string _line = _lines[i].TrimEnd('\r');
                if (_line.Length > 0)
                {
                    _list.Add(_line.Split('\t'));
                }
            }
        }
        _rows = _list.ToArray();
        mTables[_tableName] = _rows;
        return _rows;
    }

    /// <summary>
    /// Every row of the table as an object; an unknown table gives an empty list.
    /// </summary>
    public List<T> GetTableList<T>(string _tableName) where T : new()
    {
        List<T> _result = new List<T>();
        string[][] _rows = Load(_tableName);
        // Needs a header row plus at least one data row. A header-only or missing table returns an
        // empty list.
        if (_rows.Length < 2)
        {
            return _result;
        }
        string[] _header = _rows[0];
        for (int r = 1; r < _rows.Length; ++r)
        {
            T _item = new T();
            // Stops at the shorter of header and row. With a 3-name header and a 2-cell row, only
            // the first two fields are set.
            for (int c = 0; c < _header.Length && c < _rows[r].Length; ++c)
            {
                // A header cell with no matching public instance field, after trimming, is
                // skipped. The field is looked up again for every cell.
                FieldInfo _field = typeof(T).GetField(_header[c].Trim(), BindingFlags.Public | BindingFlags.Instance);
                if (_field != null)
                {
                    // The raw cell text is converted to the field's type. If a cell cannot be
                    // converted, for example an empty string into an int field, Convert.ChangeType
                    // throws and the whole call fails.
                    _field.SetValue(_item, Convert.ChangeType(_rows[r][c], _field.FieldType));
                }
            }
            _result.Add(_item);
        }
        return _result;
    }

    /// <summary>
    /// The first row of the table, or null.
    /// </summary>
    public T GetTable<T>(string _tableName) where T : class, new()
    {
        List<T> _list = GetTableList<T>(_tableName);
        // This is the first data row, the one after the header, not the header itself.
        return _list.Count > 0 ? _list[0] : null;
    }
}
