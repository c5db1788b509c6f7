using Xunit;

public class GameTests
{
    [Fact]
    public void TimeToStringPadsEachField()
    {
        Assert.Equal("01:15:456", Utility.TimeToString(75.4567f));
        Assert.Equal("00:05:050", Utility.TimeToString(5.05f));
    }
}
