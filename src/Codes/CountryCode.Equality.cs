namespace SYRENO.Types.Codes;

partial struct CountryCode
{
    #region Equals
    /// <inheritdoc />
    public bool Equals(CountryCode other) => EqualityComparer<string?>.Default.Equals(_value, other._value);
    /// <inheritdoc />
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is CountryCode other && Equals(other);
    /// <inheritdoc />
    public static bool operator ==(CountryCode left, CountryCode right) => left.Equals(right);
    /// <inheritdoc />
    public static bool operator !=(CountryCode left, CountryCode right) => !left.Equals(right);
    #endregion
}
