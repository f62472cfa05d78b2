using SYRENO.Primitives.Results;
using System.Text.RegularExpressions;

namespace SYRENO.Types.Codes;

/// <summary>
/// Представляет код банка.
/// Значение нормализуется к верхнему регистру (upper-case).
/// </summary>
public readonly partial struct BankCode : IEquatable<BankCode>
{
    /// <summary>
    /// Минимальная длина кода.
    /// </summary>
    public const int MinLength = 2;

    /// <summary>
    /// Максимальная длина кода.
    /// </summary>
    public const int MaxLength = 64;

    /// <summary>
    /// Допустимые символы кода.
    /// Все попытки провести XSS / Codes и т.д. заблокированны регуляркой
    /// </summary>
    private static readonly Regex ValidCodeRegex = new(
        "^[A-Z0-9._-]+$",
        RegexOptions.Compiled | RegexOptions.CultureInvariant);

    /// <summary>
    /// Null only for default(BankCode); Value then throws.
    /// </summary>
    private readonly string? _value;

    /// <summary>
    /// Возвращает значение кода.
    /// </summary>
    public string Value => _value ?? throw new InvalidOperationException("BankCode is not initialized.");

    /// <summary>
    /// Создает экземпляр <paramref cref="BankCode"/> без дополнительной проверки значения.
    /// </summary>
    /// <param name="value">Значение кода.</param>
    private BankCode(string value) => _value = value;

    /// <summary>
    /// Создает код.
    /// </summary>
    /// <param name="code">Код банка.</param>
    /// <returns>
    /// Результат создания.
    /// При успешной валидации содержит значение кода, приведённое к upper-case;
    /// при ошибке возвращает <see cref="SYRENO.Primitives.Results.Error" /> с типом
    /// <see cref="ErrorType.Validation" />.
    /// </returns>
    public static Result<BankCode> Create(string code)
    {
        // Null or whitespace gives Empty; other failures give Invalid.
        if (string.IsNullOrWhiteSpace(code))
            return Result.Failure<BankCode>(Errors.BankCode.Empty);

        // нормализация
        code = code.Trim().ToUpperInvariant();

        // Upper-casing happens first, so the upper-case-only pattern accepts "ab-1" as "AB-1";
        // inner spaces fail.
        if (!ValidCodeRegex.IsMatch(code))
            return Result.Failure<BankCode>(Errors.BankCode.Invalid);

        // length
        if (code.Length is < MinLength or > MaxLength)
            return Result.Failure<BankCode>(Errors.BankCode.Invalid);

        // The pattern and length both passed, e.g. "  sber.01 " is stored as "SBER.01".
        return Result.Success(new BankCode(code));
    }
    /// <inheritdoc />
    public override string ToString() => Value;
    /// <summary>
    /// Неявно преобразует <see cref="BankCode" /> в строку.
    /// </summary>
    /// <param name="bankCode">Код банка.</param>
    /// <returns>Строковое представление кода банка.</returns>
    public static implicit operator string(BankCode bankCode) => bankCode.Value;
    #region Unsafe
    /// <summary>
    /// Создает код банка из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Ранее сохраненный код банка.</param>
    /// <returns>Экземпляр <see cref="BankCode" />.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static BankCode FromUnsafe(string value) => new(value);
    #endregion
}
