using SYRENO.Types.Codes;

namespace SYRENO.Types.Tests;

public class BankCodeTests
{
    [Fact]
    public void Create_TrimsAndUpperCases() =>
        Assert.Equal("SBER.01", BankCode.Create("  sber.01 ").Value.Value);

    [Theory]
    [InlineData("   ", "BankCode.Empty")]
    [InlineData("A", "BankCode.Invalid")]
    [InlineData("SB ER", "BankCode.Invalid")]
    public void Create_RefusesBadInput(string input, string code)
    {
        var result = BankCode.Create(input);

        Assert.False(result.IsSuccess);
        Assert.Equal(code, result.Error?.Code);
        Assert.Throws<InvalidOperationException>(() => result.Value);
    }

    [Fact]
    public void Create_RefusesCodeLongerThanMax() =>
        Assert.Equal("BankCode.Invalid", BankCode.Create(new string('A', BankCode.MaxLength + 1)).Error?.Code);
}

public class CountryCodeTests
{
    [Fact]
    public void Create_TrimsAndUpperCases() =>
        Assert.Equal("RUS", CountryCode.Create(" rus ").Value.Value);

    [Theory]
    [InlineData("", "CountryCode.Empty")]
    [InlineData("RU", "CountryCode.Invalid")]
    [InlineData("R1S", "CountryCode.Invalid")]
    public void Create_RefusesBadInput(string input, string code) =>
        Assert.Equal(code, CountryCode.Create(input).Error?.Code);
}

public class PaymentMethodCodeTests
{
    [Fact]
    public void Create_TrimsAndUpperCases() =>
        Assert.Equal("CARD_RU", PaymentMethodCode.Create(" card_ru ").Value.Value);

    [Theory]
    [InlineData(" ", "PaymentMethodCode.Empty")]
    [InlineData("ABC", "PaymentMethodCode.Invalid")]
    [InlineData("CARD-RU", "PaymentMethodCode.Invalid")]
    public void Create_RefusesBadInput(string input, string code) =>
        Assert.Equal(code, PaymentMethodCode.Create(input).Error?.Code);

    [Fact]
    public void Create_RefusesCodeLongerThanMax() =>
        Assert.Equal("PaymentMethodCode.Invalid",
            PaymentMethodCode.Create(new string('A', PaymentMethodCode.MaxLength + 1)).Error?.Code);
}

public class ProviderCodeTests
{
    [Fact]
    public void Create_TrimsAndUpperCasesKeepingAnyCharacters() =>
        Assert.Equal("PAY BOX", ProviderCode.Create(" pay box ").Value.Value);

    [Theory]
    [InlineData("", "ProviderCode.Empty")]
    [InlineData("ABC", "ProviderCode.Invalid")]
    public void Create_RefusesBadInput(string input, string code) =>
        Assert.Equal(code, ProviderCode.Create(input).Error?.Code);

    [Fact]
    public void Create_RefusesCodeLongerThanMax() =>
        Assert.Equal("ProviderCode.Invalid", ProviderCode.Create(new string('A', ProviderCode.MaxLength + 1)).Error?.Code);
}
