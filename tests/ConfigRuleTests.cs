/*
 * Checks the settings parser and the action mask through their public calls only: each case feeds
 * a type code or a setting text and compares the typed value, the mapped type or the mask answer.
 */
using UnityEngine;
using Xunit;
using T = CustomConfigDataEntry.UserParamTypes;

// Settings text parsed into typed entries (ParseDataHelper), and action masks (MaskCounter).
public class ConfigRuleTests
{
	[Theory]
	[InlineData(T.INT, "12", 12)]
	[InlineData(T.BOOLEAN, "True", true)]
	[InlineData(T.STRING, " a ", " a ")]
	[InlineData(T.INT, "1.5", null)]   // a failed parse gives no entry
	[InlineData(T.BOOLEAN, "1", null)]
	[InlineData(T.INT, "", null)]      // nor does an empty value
	public void SettingTextBecomesATypedEntryOrNone(T type, string text, object value)
	{
		// The ?. turns a missing entry into null, so the null rows pass only when no entry is
		// returned at all.
		Assert.Equal(value, ParseDataHelper.ParseDataToEntry("k", type, text)?.Paramter);
	}

	[Theory]
	[InlineData(T.VECTOR2, "150,-50")]
	[InlineData(T.VECTOR3, "100,0,-300")]
	[InlineData(T.COLOR, "255,0,51,255")]
	[InlineData(T.VECTOR3, "1,2")]  // short input falls back to zero
	[InlineData(T.COLOR, "x,0,0,0")] // bad colour falls back to red
	public void VectorsAreInHundredthsAndColoursIn255ths(T type, string text)
	{
		// Worked values: 150,-50 over 100 is (1.5, -0.5); 51 over 255 is 0.2.
		object expected = text switch
		{
			"150,-50" => new Vector2(1.5f, -0.5f),
			"100,0,-300" => new Vector3(1f, 0f, -3f),
			"255,0,51,255" => new Color(1f, 0f, 0.2f, 1f),
			"1,2" => Vector3.zero,
			_ => Color.red,
		};
		Assert.Equal(expected, ParseDataHelper.ParseDataToEntry("k", type, text).Paramter);
	}

	[Theory]
	[InlineData(0, T.INT)]
	[InlineData(2, T.FLOAT)]
	[InlineData(3, T.BOOLEAN)]
	[InlineData(4, T.VECTOR2)]
	[InlineData(5, T.VECTOR3)]
	[InlineData(6, T.COLOR)]
	[InlineData(7, T.STRING)]
	[InlineData(1, T.UNKOWN_TYPE)]
	public void TypeCodesMapToParamTypes(int code, T type)
	{
		// Code 1 has no type of its own and maps to UNKOWN_TYPE.
		Assert.Equal(type, ParseDataHelper.HashUserType(code));
	}

	[Fact]
	public void MaskBlocksOnlyItsBitsUntilRemoved()
	{
		// HasMask reads true while none of the given bits is masked: after AddMask(5), bits 1 and
		// 4 read false and 2 stays true; DelMask(4) frees 4 alone.
		var m = new MaskCounter();
		Assert.True(m.HasMask(1));
		m.AddMask(1 | 4);
		Assert.False(m.HasMask(4));
		Assert.True(m.HasMask(2));
		m.DelMask(4);
		Assert.False(m.HasMask(1));
		Assert.True(m.HasMask(4));
	}
}
