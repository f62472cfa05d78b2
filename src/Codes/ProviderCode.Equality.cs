namespace SYRENO.Types.Codes;

partial struct ProviderCode
{
    #region Equals
    /// <inheritdoc />
    public bool Equals(ProviderCode other) => EqualityComparer<string?>.Default.Equals(_value, other._value);
    /// <inheritdoc />
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is ProviderCode other && Equals(other);
    /// <inheritdoc />
    public static bool operator ==(ProviderCode left, ProviderCode right) => left.Equals(right);
    /// <inheritdoc />
    public static bool operator !=(ProviderCode left, ProviderCode right) => !left.Equals(right);
    #endregion
}
