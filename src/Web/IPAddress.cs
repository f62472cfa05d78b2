using System.Net;
using SYRENO.Primitives.Results;

namespace SYRENO.Types.Web;

/// <summary>
/// Представляет IPv4 или IPv6 адрес.
/// </summary>
public readonly partial struct IPAddress : IEquatable<IPAddress>
{
    /// <summary>
    /// Максимальная длина строкового представления IPv6-адреса.
    /// </summary>
    public const int MaxLength = 45;

    /// <summary>
    /// Null only for default(IPAddress); Value then throws, and two defaults compare equal with
    /// hash 0.
    /// </summary>
    private readonly string? _value;

    /// <summary>
    /// Возвращает строковое значение IP-адреса в каноничном виде.
    /// </summary>
    /// <exception cref="InvalidOperationException"><paramref cref="IPAddress"/> не инициализирован.</exception>
    public string Value => _value ?? throw new InvalidOperationException("IPAddress is not initialized.");

    /// <summary>
    /// Создает экземпляр <see cref="IPAddress"/> без дополнительной проверки значения.
    /// </summary>
    /// <param name="value">Строковое значение IP-адреса.</param>
    private IPAddress(string value) => _value = value;

    /// <summary>
    /// Создает нормализованный IP-адрес.
    /// </summary>
    /// <param name="address">IPv4 или IPv6 адрес в строковом формате.</param>
    /// <returns>
    /// Результат создания. При успешном создании содержит нормализованный адрес в каноничном виде;
    /// при ошибке возвращает <see cref="SYRENO.Primitives.Results.Error"/> с типом <see cref="SYRENO.Primitives.Results.ErrorType.Validation"/>.
    /// </returns>
    public static Result<IPAddress> Create(string address)
    {
        // Null, empty and whitespace-only input all map to Empty, not Invalid.
        if (string.IsNullOrWhiteSpace(address))
            return Result.Failure<IPAddress>(Errors.IPAddress.Empty);

        // Trimming first means the MaxLength check counts only the address itself, not padding.
        address = address.Trim();

        // Cheap length cap before parsing; 45 fits an IPv6 address with embedded IPv4 notation.
        if (address.Length > MaxLength)
            return Result.Failure<IPAddress>(Errors.IPAddress.Invalid);

        // Bracketed forms such as "[::1]" are rejected, so only the bare address text is accepted.
        if (address.Contains('[', StringComparison.Ordinal) || address.Contains(']', StringComparison.Ordinal))
            return Result.Failure<IPAddress>(Errors.IPAddress.Invalid);

        // TryParse also accepts short IPv4 forms, and ToString below rewrites them to dotted form.
        if (!System.Net.IPAddress.TryParse(address, out var ipAddress))
            return Result.Failure<IPAddress>(Errors.IPAddress.Invalid);

        // A scope id like "fe80::1%3" is rejected, so stored values never carry a zone suffix.
        if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6 &&
            ipAddress.ScopeId != 0)
            return Result.Failure<IPAddress>(Errors.IPAddress.Invalid);

        // The stored text is the parser's canonical output, so "::0:1" and "::1" become equal
        // values.
        return Result.Success(new IPAddress(ipAddress.ToString()));
    }
    /// <inheritdoc />
    public override string ToString() => Value;

    /// <summary>
    /// Неявно преобразует <see cref="IPAddress"/> в строку.
    /// </summary>
    /// <param name="address">IP-адрес.</param>
    /// <returns>Строковое значение IP-адреса.</returns>
    public static implicit operator string(IPAddress address) => address.Value;

    #region Unsafe
    /// <summary>
    /// Создает IP-адрес из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Ранее сохраненный IP-адрес.</param>
    /// <returns>Экземпляр <see cref="IPAddress"/>.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static IPAddress FromUnsafe(string value) => new(value);
    #endregion
}
