using SYRENO.Types.Codes;
using SYRENO.Types.Contacts;
using SYRENO.Types.Time;
using SYRENO.Types.Web;

namespace SYRENO.Types.Tests;

public class ValueSemanticsTests
{
    [Fact]
    public void FromUnsafe_WrapsWithoutChecksAndDefaultValueThrows()
    {
        Assert.Equal("not checked", BankCode.FromUnsafe("not checked").Value);
        Assert.Equal("x", CountryCode.FromUnsafe("x").Value);
        Assert.Equal("x", PaymentMethodCode.FromUnsafe("x").Value);
        Assert.Equal("x", ProviderCode.FromUnsafe("x").Value);
        Assert.Equal("X@Y", Email.FromUnsafe("X@Y").Value);
        Assert.Equal("x", IPAddress.FromUnsafe("x").Value);
        Assert.Equal("x", RedirectUrl.FromUnsafe("x").Value);
        Assert.Equal(DateTimeKind.Local, UtcDateTime.FromUnsafe(DateTime.Now).Value.Kind);

        Assert.Throws<InvalidOperationException>(() => default(BankCode).Value);
        Assert.Throws<InvalidOperationException>(() => default(CountryCode).Value);
        Assert.Throws<InvalidOperationException>(() => default(PaymentMethodCode).Value);
        Assert.Throws<InvalidOperationException>(() => default(ProviderCode).Value);
        Assert.Throws<InvalidOperationException>(() => default(Email).Value);
        Assert.Throws<InvalidOperationException>(() => default(IPAddress).Value);
        Assert.Throws<InvalidOperationException>(() => default(RedirectUrl).Value);
        Assert.Throws<InvalidOperationException>(() => default(UtcDateTime).Value);
    }

    [Fact]
    public void ValuesFromSameNormalisedTextAreEqual()
    {
        AssertEqualValues(BankCode.Create("sber").Value, BankCode.Create(" SBER ").Value, BankCode.Create("vtb").Value);
        AssertEqualValues(CountryCode.Create("rus").Value, CountryCode.Create("RUS").Value, CountryCode.Create("kaz").Value);
        AssertEqualValues(PaymentMethodCode.Create("card").Value, PaymentMethodCode.Create("CARD").Value,
            PaymentMethodCode.Create("cash").Value);
        AssertEqualValues(ProviderCode.Create("acme").Value, ProviderCode.Create("ACME").Value, ProviderCode.Create("zeta").Value);
        AssertEqualValues(Email.Create("A@B.ru").Value, Email.Create("a@b.ru").Value, Email.Create("c@b.ru").Value);
        AssertEqualValues(IPAddress.Create("::0:1").Value, IPAddress.Create("::1").Value, IPAddress.Create("::2").Value);
        AssertEqualValues(RedirectUrl.Create("http://a.ru:80/").Value, RedirectUrl.Create("HTTP://A.RU/").Value,
            RedirectUrl.Create("http://b.ru/").Value);
        DateTime now = DateTime.UtcNow;
        AssertEqualValues(UtcDateTime.Create(now).Value, UtcDateTime.FromUnsafe(now), UtcDateTime.FromUnsafe(now.AddTicks(1)));

        string text = Email.Create("A@B.ru").Value;
        Assert.Equal("a@b.ru", text);
        Assert.Equal("SBER", (string)BankCode.Create("sber").Value);
        Assert.Equal("RUS", (string)CountryCode.Create("rus").Value);
        Assert.Equal("ACME", (string)ProviderCode.Create("acme").Value);
        Assert.Equal("::1", (string)IPAddress.Create("::1").Value);
        Assert.Equal("http://a.ru/", (string)RedirectUrl.Create("http://a.ru").Value);
    }

    private static void AssertEqualValues<T>(T value, T same, T other) where T : IEquatable<T>
    {
        Assert.True(value.Equals(same));
        Assert.True(value.Equals((object)same));
        Assert.Equal(value.GetHashCode(), same.GetHashCode());
        Assert.False(value.Equals(other));
        Assert.False(value.Equals((object)other));
        Assert.True((dynamic)value == same);
        Assert.False((dynamic)value != same);
        Assert.True((dynamic)value != other);
    }
}
