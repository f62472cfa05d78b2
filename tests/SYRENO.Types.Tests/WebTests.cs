using SYRENO.Types.Web;

namespace SYRENO.Types.Tests;

public class IPAddressTests
{
    [Theory]
    [InlineData("::0:1", "::1")]
    [InlineData(" 192.168.0.1 ", "192.168.0.1")]
    public void Create_GivesCanonicalText(string input, string expected) =>
        Assert.Equal(expected, IPAddress.Create(input).Value.Value);

    [Theory]
    [InlineData(" ", "IPAddress.Empty")]
    [InlineData("[::1]", "IPAddress.Invalid")]
    [InlineData("fe80::1%3", "IPAddress.Invalid")]
    [InlineData("not-an-ip", "IPAddress.Invalid")]
    public void Create_RefusesBadInput(string input, string code) =>
        Assert.Equal(code, IPAddress.Create(input).Error?.Code);
}

public class RedirectUrlTests
{
    [Theory]
    [InlineData("HTTP://Example.COM:80/a?b=1", "http://example.com/a?b=1")]
    [InlineData("https://example.com:443/", "https://example.com/")]
    [InlineData("https://example.com:80/", "https://example.com:80/")]
    public void Create_NormalisesText(string input, string expected) =>
        Assert.Equal(expected, RedirectUrl.Create(input).Value.Value);

    [Fact]
    public void Create_FromUri_TurnsUnicodeHostToPunycode() =>
        Assert.Equal("https://xn--e1afmkfd.xn--p1ai/", RedirectUrl.Create(new Uri("https://пример.рф/")).Value.Value);

    [Theory]
    [InlineData("", "RedirectUrl.Empty")]
    [InlineData("example.com/a", "RedirectUrl.Invalid")]
    [InlineData("ftp://example.com/", "RedirectUrl.Invalid")]
    [InlineData("http://", "RedirectUrl.Invalid")]
    [InlineData("https://user:pass@example.com/", "RedirectUrl.UserInfoNotAllowed")]
    public void Create_RefusesBadText(string input, string code) =>
        Assert.Equal(code, RedirectUrl.Create(input).Error?.Code);

    [Fact]
    public void Create_FromUri_RefusesNullAndOtherSchemes()
    {
        Assert.Equal("RedirectUrl.Empty", RedirectUrl.Create((Uri)null!).Error?.Code);
        Assert.Equal("RedirectUrl.InvalidScheme", RedirectUrl.Create(new Uri("ftp://example.com/")).Error?.Code);
    }
}
