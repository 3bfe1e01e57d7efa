using Xunit;

public class TextRuleTests
{
    [Fact]
    public void NameLengthCountsMatchingCharactersTwice()
    {
        Assert.Equal(5, CommonRegexText.GetStringLength("ab1", "^[a-z]$"));
    }
}
