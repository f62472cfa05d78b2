namespace SYRENO.Types.Web;

partial struct RedirectUrl
{
    #region Equals
    /// <inheritdoc />
    public bool Equals(RedirectUrl other) => EqualityComparer<string?>.Default.Equals(_value, other._value);
    /// <inheritdoc />
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is RedirectUrl other && Equals(other);
    /// <inheritdoc />
    public static bool operator ==(RedirectUrl left, RedirectUrl right) => left.Equals(right);
    /// <inheritdoc />
    public static bool operator !=(RedirectUrl left, RedirectUrl right) => !left.Equals(right);
    #endregion
}
