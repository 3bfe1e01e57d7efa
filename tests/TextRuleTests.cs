using Xunit;

// Text rules the windows show: name length, timers as text.
public class TextRuleTests
{
	[Fact]
	public void NameLengthCountsMatchingCharactersTwice()
	{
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
}
