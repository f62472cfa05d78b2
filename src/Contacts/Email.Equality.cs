namespace SYRENO.Types.Contacts;

partial struct Email
{
    #region Equals
    /// <inheritdoc />
    public bool Equals(Email other) => EqualityComparer<string?>.Default.Equals(_value, other._value);
    /// <inheritdoc />
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc />
    public override bool Equals(object? obj) => obj is Email other && Equals(other);
    /// <inheritdoc />
    public static bool operator ==(Email left, Email right) => left.Equals(right);
    /// <inheritdoc />
    public static bool operator !=(Email left, Email right) => !left.Equals(right);
    #endregion
}
