using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using LitJson;

/// <summary>
/// Reads data table rows from JSON text: an array of objects whose keys name the row's public
/// fields. Numbers, strings and bools set plain fields and enums; a number sets the Value of a
/// ViForeignKey32, ViEnum32 or ViMask32 (an object works too); an array fills a ViStaticArray
/// slot by slot, a T[] or a List; an object fills a nested class or struct field by field.
/// Keys that name no field are ignored, fields without a key keep their initial value.
/// </summary>
public static class ViSealedDataReader
{
	public static List<object> ReadRows(string text, Type rowType)
	{
		List<object> rows = new List<object>();
		if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
			return rows;
		JsonData json = JsonMapper.ToObject(text);
		if (!json.IsArray)
			return rows;
		for (int i = 0; i < json.Count; ++i)
			rows.Add(ReadValue(json[i], rowType, null));
		return rows;
	}

	/// <summary>The value of the given type read from json; current is the field's value so far.</summary>
	public static object ReadValue(JsonData json, Type type, object current)
	{
		if (json == null)
			return current;
		if (type == typeof(string))
			return json.IsString ? (string)json : json.ToString();
		if (type.IsEnum)
			return Enum.ToObject(type, Convert.ToInt64(_Scalar(json), CultureInfo.InvariantCulture));
		if (type.IsPrimitive)
			return Convert.ChangeType(_Scalar(json), type, CultureInfo.InvariantCulture);
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			Array array = Array.CreateInstance(element, json.IsArray ? json.Count : 0);
			for (int i = 0; i < array.Length; ++i)
				array.SetValue(ReadValue(json[i], element, null), i);
			return array;
		}
		if (current == null)
			current = _Create(type, json);
		if (json.IsArray && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ViStaticArray<>))
		{
			Array array = (Array)type.GetProperty("Array").GetValue(current, null);
			Type element = type.GetGenericArguments()[0];
			for (int i = 0; i < json.Count && i < array.Length; ++i)
				array.SetValue(ReadValue(json[i], element, array.GetValue(i)), i);
			return current;
		}
		if (json.IsArray && current is IList)
		{
			IList list = (IList)current;
			Type element = type.IsGenericType ? type.GetGenericArguments()[0] : typeof(object);
			list.Clear();
			for (int i = 0; i < json.Count; ++i)
				list.Add(ReadValue(json[i], element, null));
			return current;
		}
		FieldInfo valueField = type.GetField("Value");
		if (!json.IsObject && !json.IsArray && valueField != null)
		{
			valueField.SetValue(current, ReadValue(json, valueField.FieldType, null));
			return current;
		}
		if (json.IsObject)
		{
			foreach (string key in json.Keys)
			{
				FieldInfo field = type.GetField(key, BindingFlags.Public | BindingFlags.Instance);
				if (field == null || field.IsInitOnly)
					continue;
				field.SetValue(current, ReadValue(json[key], field.FieldType, field.GetValue(current)));
			}
			// Keys left out of the row still get an (ID 0) key object rather than null.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type fieldType = field.FieldType;
				if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(ViForeignKey32<>) && field.GetValue(current) == null)
					field.SetValue(current, Activator.CreateInstance(fieldType));
			}
		}
		return current;
	}

	private static object _Create(Type type, JsonData json)
	{
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ViStaticArray<>))
			return Activator.CreateInstance(type, json.IsArray ? json.Count : 0);
		return Activator.CreateInstance(type);
	}

	private static object _Scalar(JsonData json)
	{
		if (json.IsInt) return (int)json;
		if (json.IsLong) return (long)json;
		if (json.IsDouble) return (double)json;
		if (json.IsBoolean) return (bool)json;
		if (json.IsString)
		{
			string text = (string)json;
			double number;
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return number;
			return text;
		}
		return 0;
	}
}
