using SYRENO.Types.Time;

namespace SYRENO.Types.Tests;

public class UtcDateTimeTests
{
    private static readonly DateTime Noon = new(2026, 12, 13, 12, 0, 0, DateTimeKind.Utc);

    [Fact]
    public void Create_KeepsUtcValueAndComputesOnIt()
    {
        UtcDateTime noon = UtcDateTime.Create(Noon).Value;
        UtcDateTime later = noon.AddMinutes(1).AddSeconds(30);

        Assert.Equal(Noon, noon.ToDateTime());
        Assert.Equal(Noon.AddSeconds(90), (DateTime)later);
        Assert.True(noon < later && noon <= later && later > noon && later >= noon);
        Assert.False(noon > later || later <= noon);
        Assert.Equal(-1, noon.CompareTo((object)later));
        Assert.Equal(DateTimeKind.Utc, UtcDateTime.Now().Value.Kind);
        Assert.Equal($"UtcDateTime {{ Value = {Noon} }}", noon.ToString());
    }

    [Theory]
    [InlineData(DateTimeKind.Local)]
    [InlineData(DateTimeKind.Unspecified)]
    public void Create_RefusesNonUtcKind(DateTimeKind kind) =>
        Assert.Equal("DateTime.MustBeUtc", UtcDateTime.Create(DateTime.SpecifyKind(Noon, kind)).Error?.Code);

    [Fact]
    public void CompareTo_SortsNullFirstAndRefusesOtherTypes()
    {
        UtcDateTime noon = UtcDateTime.FromUnsafe(Noon);

        Assert.Equal(1, noon.CompareTo(null));
        Assert.Throws<ArgumentException>(() => noon.CompareTo(Noon));
    }
}
