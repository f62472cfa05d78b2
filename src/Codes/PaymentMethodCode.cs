using SYRENO.Primitives.Results;
using System.Text.RegularExpressions;

namespace SYRENO.Types.Codes;

/// <summary>
/// Представляет код платежного метода.
/// Значение нормализуется в верхний регистр (upper-case).
/// </summary>
public readonly partial struct PaymentMethodCode : IEquatable<PaymentMethodCode>
{
    /// <summary>
    /// Минимальная длина кода.
    /// </summary>
    public const int MinLength = 4;

    /// <summary>
    /// Максимальная длина кода.
    /// </summary>
    public const int MaxLength = 128;

    /// <summary>
    /// Регулярное выражение, описывающее допустимый формат кода.
    /// </summary>
    private static readonly Regex Pattern = new(
        "^[A-Z0-9_]+$",
        RegexOptions.Compiled | RegexOptions.CultureInvariant);

    /// <summary>
    /// Null only for default(PaymentMethodCode); Value then throws.
    /// </summary>
    private readonly string? _value;

    /// <summary>
    /// Возвращает значение кода платежного метода.
    /// </summary>
    public string Value => _value ?? throw new InvalidOperationException("Payment method code is not initialized.");

    /// <summary>
    /// Skips all checks; used by Create after validation and by FromUnsafe.
    /// </summary>
    private PaymentMethodCode(string value) => _value = value;

    /// <summary>
    /// Создает код платежного метода.
    /// </summary>
    /// <param name="code">Код платежного метода.</param>
    /// <returns>
    /// Результат создания.
    /// При успешном создании содержит нормализованное значение кода;
    /// при ошибке возвращает <see cref="SYRENO.Primitives.Results.Error" /> с типом
    /// <see cref="ErrorType.Validation" />.
    /// </returns>
    public static Result<PaymentMethodCode> Create(string code)
    {
        // Null or whitespace gives Empty; the rest give Invalid.
        if (string.IsNullOrWhiteSpace(code))
            return Result.Failure<PaymentMethodCode>(Errors.PaymentMethodCode.Empty);

        // Upper-casing first lets lower-case input match the upper-case-only pattern.
        code = code.Trim().ToUpperInvariant();

        // Длина
        if (code.Length is < MinLength or > MaxLength)
            return Result.Failure<PaymentMethodCode>(Errors.PaymentMethodCode.Invalid);

        // Формат
        if (!Pattern.IsMatch(code))
            return Result.Failure<PaymentMethodCode>(Errors.PaymentMethodCode.Invalid);

        // Length 4 to 128, with only A-Z, digits and underscore, e.g. "card_ru" becomes "CARD_RU".
        return Result.Success(new PaymentMethodCode(code));
    }
    /// <inheritdoc />
    public override string ToString() => Value;
    #region Unsafe
    /// <summary>
    /// Создает код платежего метода из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Ранее сохраненный код платежного метода.</param>
    /// <returns>Экземпляр <see cref="PaymentMethodCode" />.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static PaymentMethodCode FromUnsafe(string value) => new(value);
    #endregion
}
