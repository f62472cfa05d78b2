namespace SYRENO.Types.Codes;

partial struct PaymentMethodCode
{
    #region Equals
    /// <inheritdoc />
    public bool Equals(PaymentMethodCode other) => EqualityComparer<string?>.Default.Equals(_value, other._value);
    /// <inheritdoc />
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is PaymentMethodCode other && Equals(other);
    /// <inheritdoc />
    public static bool operator ==(PaymentMethodCode left, PaymentMethodCode right) => left.Equals(right);
    /// <inheritdoc />
    public static bool operator !=(PaymentMethodCode left, PaymentMethodCode right) => !left.Equals(right);
    #endregion
}
