/*
 * Shared helpers for the rank widgets. They pool StringBuilders, parse hex colour codes, format
 * large and combat numbers, set sprites and label colours, and build level sprite names. Tip
 * strings are read from a table that is loaded lazily on first lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class MyStrBuilder
{
	private static readonly Stack<StringBuilder> s_pool = new Stack<StringBuilder>();

	public static StringBuilder Get()
	{
		// Reuses a pooled builder if one exists; Recycle empties a builder before pushing it back,
		// so every Get starts empty.
		return s_pool.Count > 0 ? s_pool.Pop() : new StringBuilder();
	}

	public static void Recycle(StringBuilder sb)
	{
		sb.Length = 0;
		s_pool.Push(sb);
	}
}

public static class Utils
{
	// "RRGGBB" or "RRGGBBAA" in hex.
	public static Color GetColorByString(string hex)
	{
		// Channels default to 1, so six hex digits give alpha 1. For example, "2D303Cff" gives
		// 45/255, 48/255, 60/255 and 1.
		float[] c = { 1f, 1f, 1f, 1f };
		for (int i = 0; i < hex.Length / 2; i++)
			c[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16) / 255f;
		return new Color(c[0], c[1], c[2], c[3]);
	}

	public static string GetBigValueStringByRank(long value)
	{
		// Integer division truncates, so 1234567 becomes "123万" and 250000000 becomes "2亿".
		if (value < 10000)
			return value.ToString();
		if (value < 100000000)
			return (value / 10000) + "万";
		return (value / 100000000) + "亿";
	}

	public static string GetCombatString(long value)
	{
		// The invariant culture fixes the separator regardless of the machine, so 1234567 becomes
		// "1,234,567".
		return value.ToString("N0", CultureInfo.InvariantCulture);
	}
}

public static class UIManager
{
	public static void SetSprite(UISprite sprite, string spriteName)
	{
		sprite.spriteName = spriteName;
	}

	// An NGUI colour code such as "[2D303Cff]".
	public static void SetLabelColor(UILabel label, string colorCode)
	{
		// Stripping the brackets turns "[2D303Cff]" into "2D303Cff" for GetColorByString.
		label.color = Utils.GetColorByString(colorCode.Trim('[', ']'));
	}
}

public static class UITool
{
	public static string GetJingJieSprite(int level)
	{
		// Level 2 gives "jingjie_02"; zero or negative gives an empty name.
		return level <= 0 ? string.Empty : "jingjie_" + level.ToString("00");
	}
}

public static class StrDictionary
{
	private static Dictionary<int, string> s_strings;

	public static string GetClientDictionaryString(int id)
	{
		// The table is read once, on the first lookup; an id that is absent gives an empty string.
		if (s_strings == null)
			s_strings = TableFile.Read<Dictionary<int, string>>("StrDictionary");
		string str;
		return s_strings.TryGetValue(id, out str) ? str : string.Empty;
	}
}

public static class MessageTipManager
{
	public static void ShowTips(int id)
	{
		Debug.Log("Tip: " + StrDictionary.GetClientDictionaryString(id));
	}
}
