/*
 * Pins down the static text helpers the windows use: name length counted by regex, placeholders
 * renumbered by key, and second counts and server timestamps turned into text. Every test calls a
 * helper directly, with no engine frames.
 */
using Xunit;

// Text rules the windows show: role name length, skill text placeholders, timers as text.
public class TextRuleTests
{
	[Fact]
	public void NameLengthCountsMatchingCharactersTwice()
	{
		// The pattern matches one lowercase letter, so a and b count two each and 1 counts one: 2
		// + 2 + 1 = 5.
		Assert.Equal(5, CommonRegexText.GetStringLength("ab1", "^[a-z]$"));
	}

	[Theory]
	[InlineData(3725, "01:02:05")]
	[InlineData(90000, "25:00:00")]
	[InlineData(59, "00:00:59")]
	public void TimerTextIsHoursMinutesSecondsWithoutWrappingDays(int seconds, string text)
	{
		Assert.Equal(text, CommonTimerText.GetText(seconds));
	}

	[Fact]
	public void MinuteTimerTextKeepsMinutesPastTheHour()
	{
		Assert.Equal("62:05", CommonTimerText.GetMinitAndSecod(3725));
	}

	[Theory]
	[InlineData("ab12", 4)]
	[InlineData("\u5f20\u4e09ab", 6)]   // each Chinese character counts two
	[InlineData("a b!", 4)]
	public void RoleNameLengthCountsChineseCharactersTwice(string name, int length)
	{
		Assert.Equal(length, CommonRegexText.GetStringLength(name));
	}

	[Fact]
	public void SkillTextPlaceholdersAreRenumberedByTheirSortedDistinctKeys()
	{
		var keys = new System.Collections.Generic.List<string>();
		// Keys come back sorted and without duplicates, so 120 becomes {0} and both occurrences of
		// 300 become {1}; keys is filled through the ref.
		string format = CommonRegexText.TryReplaceRegexsWithoutDoulicate("Deals {300}, then {120} and {300}", "\\{[0-9]+\\}", ref keys);
		Assert.Equal("Deals {1}, then {0} and {1}", format);
		Assert.Equal(new[] { "120", "300" }, keys);
	}

	[Fact]
	public void ServerTimeIsShownAsLocalDateAndClock()
	{
		long twoDaysAndAnHourAgo = ViTimerInstance.Time1970 - (2 * 86400 + 3600) * 100L; // server times are in 1/100 s
		// Reading the clock before and after the calls lets the test pass even when a minute or
		// day boundary falls between them.
		var before = System.DateTime.Now.AddHours(-49);
		string day = CommonTimerText.GetDayText(twoDaysAndAnHourAgo), hour = CommonTimerText.GetHourText(twoDaysAndAnHourAgo);
		var after = System.DateTime.Now.AddHours(-49);
		Assert.Contains(day, new[] { before.ToString("yyyy-MM-dd"), after.ToString("yyyy-MM-dd") });
		Assert.Contains(hour, new[] { before.ToString("HH:mm"), after.ToString("HH:mm") });
	}
}
