namespace SYRENO.Types.Codes;

partial struct BankCode
{
    #region Equals
    /// <inheritdoc />
    public bool Equals(BankCode other) => EqualityComparer<string?>.Default.Equals(_value, other._value);
    /// <inheritdoc />
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is BankCode other && Equals(other);
    /// <inheritdoc />
    public static bool operator ==(BankCode left, BankCode right) => left.Equals(right);
    /// <inheritdoc />
    public static bool operator !=(BankCode left, BankCode right) => !left.Equals(right);
    #endregion
}
