using SYRENO.Primitives.Results;

namespace SYRENO.Types.Codes;

/// <summary>
/// Представляет код провайдера.
/// Значение нормализуется в верхний регистр (upper-case).
/// </summary>
public readonly partial struct ProviderCode : IEquatable<ProviderCode>
{
    /// <summary>
    /// Минимальная длина кода.
    /// </summary>
    public const int MinLength = 4;

    /// <summary>
    /// Максимальная длина кода.
    /// </summary>
    public const int MaxLength = 64;

    /// <summary>
    /// Null only for default(ProviderCode); Value then throws.
    /// </summary>
    private readonly string? _value;

    /// <summary>
    /// Возвращает значение кода.
    /// </summary>
    public string Value => _value ?? throw new InvalidOperationException("ProviderCode is not initialized.");

    /// <summary>
    /// Создает экземпляр <paramref cref="ProviderCode"/> без дополнительной проверки значения.
    /// </summary>
    /// <param name="value">Значение кода.</param>
    private ProviderCode(string value) => _value = value;

    /// <summary>
    /// Создает код провайдера.
    /// </summary>
    /// <param name="code">Код провайдера.</param>
    /// <returns>
    /// Результат создания.
    /// При успешном создании содержит значение кода, приведённое к upper-case;
    /// при ошибке возвращает <see cref="SYRENO.Primitives.Results.Error" /> с типом
    /// <see cref="SYRENO.Primitives.Results.ErrorType.Validation" />.
    /// </returns>
    public static Result<ProviderCode> Create(string code)
    {
        // Null or whitespace gives Empty; a length outside the range gives Invalid.
        if (string.IsNullOrWhiteSpace(code))
            return Result.Failure<ProviderCode>(Errors.ProviderCode.Empty);

        // Нормализация
        code = code.Trim().ToUpperInvariant();

        // Длина
        if (code.Length is < MinLength or > MaxLength)
            return Result.Failure<ProviderCode>(Errors.ProviderCode.Invalid);

        // Only the length is checked, so any characters inside, spaces included, are kept after
        // upper-casing.
        return Result.Success(new ProviderCode(code));
    }
    /// <inheritdoc />
    public override string ToString() => Value;
    /// <summary>
    /// Неявно преобразует <see cref="ProviderCode" /> в строку.
    /// </summary>
    /// <param name="providerCode">Код провайдера.</param>
    /// <returns>Строковое представление кода провайдера.</returns>
    public static implicit operator string(ProviderCode providerCode) => providerCode.Value;
    #region Unsafe
    /// <summary>
    /// Создает код провайдера из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Ранее сохраненный код провайдера.</param>
    /// <returns>Экземпляр <see cref="ProviderCode" />.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static ProviderCode FromUnsafe(string value) => new(value);
    #endregion
}
