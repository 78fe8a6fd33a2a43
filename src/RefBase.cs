using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// One row of a data table. LoadByLine keeps the row (column name to cell text) and its line for
/// the Get readers. An empty cell gives the type's default (an empty list, an empty string); a
/// cell that does not parse is logged with the table, line and column, and gives the default too.
/// </summary>
public abstract class RefBase
{
	private Dictionary<string, string> _row;

	private int _lineNo;

	public abstract string GetFirstKeyName();

	public virtual void LoadByLine(Dictionary<string, string> _value, int _line)
	{
		_row = _value;
		_lineNo = _line;
	}

	/// <summary>
	/// Fills a table from the text of its data file: tab-separated, the first line the column
	/// names, one row per line. Each row is keyed by its GetFirstKeyName() column.
	/// </summary>
	public static void Load<TKey, TRef>(Dictionary<TKey, TRef> _table, string _text) where TRef : RefBase, new()
	{
		string[] lines = _text.Replace("\r", string.Empty).Split('\n');
		string[] columns = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
			{
				continue;
			}
			string[] cells = lines[i].Split('\t');
			Dictionary<string, string> row = new Dictionary<string, string>();
			for (int c = 0; c < columns.Length; c++)
			{
				row[columns[c]] = c < cells.Length ? cells[c] : string.Empty;
			}
			TRef item = new TRef();
			item.LoadByLine(row, i + 1);
			_table[(TKey)item.Read(item.GetFirstKeyName(), typeof(TKey))] = item;
		}
	}

	protected int GetInt(string _name)
	{
		return (int)Read(_name, typeof(int));
	}

	protected float GetFloat(string _name)
	{
		return (float)Read(_name, typeof(float));
	}

	protected bool GetBool(string _name)
	{
		return (bool)Read(_name, typeof(bool));
	}

	protected string GetString(string _name)
	{
		return (string)Read(_name, typeof(string));
	}

	protected object GetEnum(string _name, Type _type)
	{
		return Read(_name, _type);
	}

	/// <summary>
	/// A list cell is comma-separated, e.g. "1,201,202".
	/// </summary>
	protected List<T> GetList<T>(string _name, Type _type)
	{
		List<T> list = new List<T>();
		string cell = Cell(_name);
		if (cell.Length == 0)
		{
			return list;
		}
		try
		{
			foreach (string item in cell.Split(','))
			{
				list.Add((T)Parse(item.Trim(), _type));
			}
		}
		catch (Exception)
		{
			LogBadCell(_name, cell, _type);
			list.Clear();
		}
		return list;
	}

	private string Cell(string _name)
	{
		string cell;
		if (_row == null || !_row.TryGetValue(_name, out cell) || cell == null)
		{
			return string.Empty;
		}
		return cell.Trim();
	}

	private object Read(string _name, Type _type)
	{
		string cell = Cell(_name);
		if (_type == typeof(string))
		{
			return cell;
		}
		if (cell.Length == 0)
		{
			return Activator.CreateInstance(_type);
		}
		try
		{
			return Parse(cell, _type);
		}
		catch (Exception)
		{
			LogBadCell(_name, cell, _type);
			return Activator.CreateInstance(_type);
		}
	}

	// Enums by name or number, bools as 0 or 1, numbers in invariant culture.
	private static object Parse(string _cell, Type _type)
	{
		if (_type.IsEnum)
		{
			return Enum.Parse(_type, _cell);
		}
		if (_type == typeof(bool))
		{
			return int.Parse(_cell, CultureInfo.InvariantCulture) != 0;
		}
		return Convert.ChangeType(_cell, _type, CultureInfo.InvariantCulture);
	}

	private void LogBadCell(string _name, string _cell, Type _type)
	{
		Debug.LogError(GetType().Name + " line " + _lineNo + " column " + _name + ": \"" + _cell + "\" is not a " + _type.Name);
	}
}
