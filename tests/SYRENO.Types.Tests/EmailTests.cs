using SYRENO.Types.Contacts;

namespace SYRENO.Types.Tests;

public class EmailTests
{
    [Fact]
    public void Create_TrimsAndLowerCases() =>
        Assert.Equal("user@example.com", Email.Create(" User@Example.com ").Value.Value);

    [Theory]
    [InlineData("  ", "Email.Empty")]
    [InlineData("user.example.com", "Email.Invalid")]
    [InlineData("@example.com", "Email.Invalid")]
    [InlineData("user@", "Email.Invalid")]
    [InlineData("a@b@example.com", "Email.Invalid")]
    [InlineData(".user@example.com", "Email.Invalid")]
    [InlineData("us..er@example.com", "Email.Invalid")]
    [InlineData("us!er@example.com", "Email.Invalid")]
    [InlineData("user@localhost", "Email.Invalid")]
    [InlineData("user@example..com", "Email.Invalid")]
    [InlineData("user@-example.com", "Email.Invalid")]
    [InlineData("user@example-.com", "Email.Invalid")]
    [InlineData("user@exa_mple.com", "Email.Invalid")]
    [InlineData("user@example.c1", "Email.Invalid")]
    [InlineData("user@example.c", "Email.Invalid")]
    public void Create_RefusesBadInput(string input, string code) =>
        Assert.Equal(code, Email.Create(input).Error?.Code);

    [Fact]
    public void Create_RefusesPartsLongerThanTheirLimits()
    {
        Assert.Equal("Email.Invalid", Email.Create(new string('a', 65) + "@example.com").Error?.Code);
        Assert.Equal("Email.Invalid", Email.Create("user@" + new string('a', 64) + ".com").Error?.Code);
        Assert.Equal("Email.Invalid",
            Email.Create("user@" + string.Join(".", Enumerable.Repeat(new string('a', 50), 5)) + ".com").Error?.Code);
    }
}
