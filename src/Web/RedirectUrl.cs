using SYRENO.Primitives.Results;

namespace SYRENO.Types.Web;

/// <summary>
/// Представляет нормализованную абсолютную ссылку для запросов web/api.
/// </summary>
public readonly partial struct RedirectUrl : IEquatable<RedirectUrl>
{
    /// <summary>
    /// Null only for default(RedirectUrl); Value then throws.
    /// </summary>
    private readonly string? _value;

    /// <summary>
    /// Возвращает валидное значение ссылки.
    /// </summary>
    /// <exception cref="InvalidOperationException"><paramref name="RedirectUrl"/> не инициализирован.</exception>
    public string Value => _value ?? throw new InvalidOperationException("RedirectUrl is not initialized.");

    /// <summary>
    /// Создает экземпляр <paramref name="RedirectUrl"/> без дополнительной проверки значения.
    /// </summary>
    /// <param name="value">Значение ссылки.</param>
    private RedirectUrl(string value) => _value = value;

    /// <summary>
    /// Создает нормализованную ссылку только из абсолютного URL с поддерживаемой схемой.
    /// </summary>
    /// <param name="url">Абсолютный URL <c>http://</c> или <c>https://</c>.</param>
    /// <returns>
    /// Результат создания. При успешной валидации содержит ссылку в каноничной форме с lower-case схемой и
    /// lower-case host; при ошибке возвращает <see cref="SYRENO.Primitives.Results.Error"/> с типом
    /// <see cref="SYRENO.Primitives.Results.ErrorType.Validation"/>.
    /// </returns>
    public static Result<RedirectUrl> Create(string url)
    {
        // Null and whitespace map to Empty; the Uri overload reports Empty only for null.
        if (string.IsNullOrWhiteSpace(url))
            return Result.Failure<RedirectUrl>(Errors.RedirectUrl.Empty);

        // The prefix check keeps relative or scheme-less input such as "//host" or "example.com"
        // from reaching Uri parsing.
        if (!url.StartsWith(Uri.UriSchemeHttp + "://", StringComparison.OrdinalIgnoreCase) &&
            !url.StartsWith(Uri.UriSchemeHttps + "://", StringComparison.OrdinalIgnoreCase))
            return Result.Failure<RedirectUrl>(Errors.RedirectUrl.Invalid);

        // UriKind.Absolute rejects anything Uri cannot read as a full address.
        if (!Uri.TryCreate(url, UriKind.Absolute, out Uri? uri))
            return Result.Failure<RedirectUrl>(Errors.RedirectUrl.Invalid);

        return Create(uri);
    }

    /// <summary>
    /// Создает нормализованную ссылку из абсолютного <see cref="Uri"/>.
    /// </summary>
    /// <param name="uri">Абсолютный URI <c>http://</c> или <c>https://</c>.</param>
    /// <returns>
    /// Результат создания. При успешной валидации содержит ссылку в каноничной форме с lower-case схемой и
    /// lower-case host; при ошибке возвращает <see cref="SYRENO.Primitives.Results.Error"/> с типом
    /// <see cref="SYRENO.Primitives.Results.ErrorType.Validation"/>.
    /// </returns>
    public static Result<RedirectUrl> Create(Uri uri)
    {
        // Reached directly by callers that pass a Uri, so null is checked here as well.
        if (uri is null)
            return Result.Failure<RedirectUrl>(Errors.RedirectUrl.Empty);

        if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            return Result.Failure<RedirectUrl>(Errors.RedirectUrl.InvalidScheme);

        // Any user:password@ part is rejected rather than stripped.
        if (!string.IsNullOrEmpty(uri.UserInfo))
            return Result.Failure<RedirectUrl>(Errors.RedirectUrl.UserInfoNotAllowed);

        // A Uri with no host cannot form a usable link.
        if (String.IsNullOrWhiteSpace(uri.Host))
            return Result.Failure<RedirectUrl>(Errors.RedirectUrl.Invalid);

        // IdnHost gives the punycode form of the host, so Unicode and ASCII spellings of a domain
        // store the same.
        UriBuilder builder = new(uri)
        {
            Host = uri.IdnHost
        };

        if ((builder.Scheme.Equals(Uri.UriSchemeHttp, StringComparison.OrdinalIgnoreCase) && builder.Port == 80) ||
            (builder.Scheme.Equals(Uri.UriSchemeHttps, StringComparison.OrdinalIgnoreCase) && builder.Port == 443))
            builder.Port = -1;

        // UserInfo was rejected above; these clear the builder fields so none is emitted.
        builder.UserName = String.Empty;
        builder.Password = String.Empty;

        // AbsoluteUri yields the escaped, canonical text used as the stored value and for
        // equality.
        return Result.Success(new RedirectUrl(builder.Uri.AbsoluteUri));
    }

    /// <inheritdoc />
    public override string ToString() => Value;

    /// <summary>
    /// Неявно преобразует <see cref="RedirectUrl"/> в строку.
    /// </summary>
    /// <param name="url">Ссылка.</param>
    /// <returns>Валидное строковое значение ссылки.</returns>
    public static implicit operator string(RedirectUrl url) => url.Value;

    #region Unsafe
    /// <summary>
    /// Создает ссылку из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Ранее сохраненное значение ссылки.</param>
    /// <returns>Экземпляр <see cref="RedirectUrl"/>.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static RedirectUrl FromUnsafe(string value) => new(value);
    #endregion
}
