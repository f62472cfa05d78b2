using SYRENO.Primitives.Results;

namespace SYRENO.Types.Codes;

/// <summary>
/// Представляет код страны в формате ISO 3166-1 alpha-3.
/// </summary>
public readonly partial struct CountryCode : IEquatable<CountryCode>
{
    /// <summary>
    /// Длина кода страны.
    /// </summary>
    public const int Length = 3;

    /// <summary>
    /// Null only for default(CountryCode); Value then throws.
    /// </summary>
    private readonly string? _value;

    /// <summary>
    /// Возвращает значение кода страны.
    /// </summary>
    /// <exception cref="InvalidOperationException"><paramref cref="CountryCode"/> не инициализирован.</exception>
    public string Value => _value ?? throw new InvalidOperationException("CountryCode is not initialized.");

    /// <summary>
    /// Создает экземпляр <paramref cref="CountryCode" /> без дополнительной проверки значения.
    /// </summary>
    /// <param name="value">Значение кода.</param>
    private CountryCode(string value) => _value = value;

    /// <summary>
    /// Создает код страны.
    /// </summary>
    /// <param name="code">Код страны.</param>
    /// <returns>
    /// Результат создания.
    /// При успешном создании содержит нормализованный код;
    /// при ошибке возвращает <see cref="SYRENO.Primitives.Results.Error" /> с типом
    /// <see cref="ErrorType.Validation" />.
    /// </returns>
    public static Result<CountryCode> Create(string code)
    {
        // Null or whitespace gives Empty; the rest give Invalid.
        if (string.IsNullOrWhiteSpace(code))
            return Result.Failure<CountryCode>(Errors.CountryCode.Empty);

        // Input is trimmed and upper-cased, so " rus " checks as "RUS".
        code = code.Trim().ToUpperInvariant();

        // Exactly three characters; a two-letter code is rejected.
        if (code.Length != Length)
            return Result.Failure<CountryCode>(Errors.CountryCode.Invalid);

        // The length is now exactly 3, so the loop bound is safe.
        for (var i = 0; i < Length; i++)
        {
            // Only ASCII 'A'-'Z' is accepted; digits and other scripts fail.
            // The check is for letters only; it is not matched against any list of assigned codes.
            if (code[i] is < 'A' or > 'Z')
                return Result.Failure<CountryCode>(Errors.CountryCode.Invalid);
        }

        // Converted implicitly to a successful Result.
        return new CountryCode(code);
    }
    /// <inheritdoc />
    public override string ToString() => Value;

    /// <summary>
    /// Неявно преобразует <see cref="CountryCode" /> в строку.
    /// </summary>
    /// <param name="countryCode">Код страны.</param>
    /// <returns>Строковое представление кода страны.</returns>
    public static implicit operator string(CountryCode countryCode) => countryCode.Value;
    #region Unsafe
    /// <summary>
    /// Создает код страны из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Ранее сохраненный код страны.</param>
    /// <returns>Экземпляр <see cref="CountryCode" />.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static CountryCode FromUnsafe(string value) => new(value);
    #endregion
}
