namespace SYRENO.Types.Web;

partial struct IPAddress
{
    #region Equals
    /// <inheritdoc />
    public bool Equals(IPAddress other) => EqualityComparer<string?>.Default.Equals(_value, other._value);
    /// <inheritdoc />
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is IPAddress other && Equals(other);
    /// <inheritdoc />
    public static bool operator ==(IPAddress left, IPAddress right) => left.Equals(right);
    /// <inheritdoc />
    public static bool operator !=(IPAddress left, IPAddress right) => !left.Equals(right);
    #endregion
}
