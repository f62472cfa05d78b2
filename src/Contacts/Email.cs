using SYRENO.Primitives.Results;

namespace SYRENO.Types.Contacts;

/// <summary>
/// Представляет адрес электронной почты.
/// Значение нормализуется в нижний регистр (lower-case) для обеспечения консистентности хранения и сравнения
/// (например, 'User@Example.com' и 'user@example.com' будут считаться одинаковыми).
/// </summary>
public readonly partial struct Email : IEquatable<Email>
{
    /// <summary>
    /// Максимально допустимая длина адреса.
    /// RFC 5321 рекомендует максимум 320 символов, однако для совместимости
    /// и практических сценариев обычно применяется ограничение в 254 символа.
    /// </summary>
    public const int MaxLength = 254;
    /// <summary>
    /// Максимальная длина локальной части адреса.
    /// </summary>
    private const int MaxLocalLength = 64;
    /// <summary>
    /// Максимальная длина одного label в домене.
    /// </summary>
    private const int MaxLabelLength = 63;
    /// <summary>
    /// Минимальная длина верхнеуровнего домена.
    /// </summary>
    private const int MinTopLevelLabelLength = 2;
    /// <summary>
    /// Null only for default(Email); Value then throws and two defaults compare equal.
    /// </summary>
    private readonly string? _value;
    /// <summary>
    /// Возвращает валидное, нормализованное значение адреса.
    /// </summary>
    /// <exception cref="InvalidOperationException"><paramref cref="Email"/> не инициализирован.</exception>
    public string Value => _value ?? throw new InvalidOperationException("Email is not initialized.");
    /// <summary>
    /// Создает экземпляр <paramref cref="Email"/> без дополнительной проверки значения.
    /// </summary>
    /// <param name="value">Значение email.</param>
    private Email(string value) => _value = value;
    /// <summary>
    /// Создает нормализованный адрес электронной почты.
    /// </summary>
    /// <param name="email">Адрес электронной почты.</param>
    /// <returns>
    /// Результат создания. При успешной валидации содержит нормализованный адрес в нижнем регистре;
    /// при ошибке возвращает <see cref="Error"/> с типом <see cref="ErrorType.Validation"/>.
    /// </returns>
    public static Result<Email> Create(string email)
    {
        // Null or whitespace gives Empty; every later failure gives Invalid.
        if (string.IsNullOrWhiteSpace(email))
            return Result.Failure<Email>(Errors.Email.Empty);

        // trim + normalize to lowercase
        email = email.Trim().ToLowerInvariant();

        if (!IsWellFormed(email))
            return Result.Failure<Email>(Errors.Email.Invalid);

        // Equality is ordinal on the stored text, so it depends on the lower-casing above.
        return Result.Success(new Email(email));
    }
    /// <inheritdoc />
    public override string ToString() => Value;
    /// <summary>
    /// Неявно преобразует <see cref="Email"/> в строку.
    /// </summary>
    /// <param name="email">Почтовый адрес.</param>
    /// <returns>Валидный, нормализованный адрес электронной почты.</returns>
    public static implicit operator string(Email email) => email.Value;
    #region Unsafe
    /// <summary>
    /// Создает адрес электронной почты из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Ранее сохраненный адрес.</param>
    /// <returns>Экземпляр <see cref="Email"/>.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static Email FromUnsafe(string value) => new(value);
    #endregion
    #region Validation
    /// <summary>
    /// Проверяет, соответствует ли строковое значение ограниченному подмножеству email-адреса.
    /// </summary>
    /// <param name="email">Строка для проверки.</param>
    /// <returns>
    /// <see langword="true"/>, если строка соответствует поддерживаемому формату;
    /// иначе <see langword="false"/>.
    /// </returns>
    /// <remarks>
    /// Метод выполняет структурную проверку самостоятельно и не использует
    /// <see cref="System.Text.RegularExpressions.Regex"/>.
    /// Это устраняет риск catastrophic backtracking и делает ReDoS
    /// архитектурно невозможной.
    /// </remarks>
    private static bool IsWellFormed(string email)
    {
        // Whole-address cap of 254 checked before splitting, so oversize input costs no further
        // work.
        if (email.Length > MaxLength)
            return false;

        // On failure local and domain are empty and must not be used.
        if (!TrySplitAtSign(
            email,
            out string local,
            out string domain))
            return false;

        // The local part is capped at 64 characters; the domain has no separate cap beyond the
        // total length and per-label limits.
        if (local.Length > MaxLocalLength)
            return false;

        // Both parts are non-empty here, so IsValidLocal can index the first and last character.
        return
            IsValidLocal(local) &&
            IsValidDomain(domain);
    }

    /// <summary>
    /// Выполняет разделение email по символу '@'.
    /// </summary>
    /// <param name="email">Проверяемая строка.</param>
    /// <param name="local">Локальная часть адреса.</param>
    /// <param name="domain">Доменная часть адреса.</param>
    /// <returns>
    /// <see langword="true"/>, если строка содержит ровно один символ '@'
    /// и обе части адреса присутствуют; иначе <see langword="false"/>.
    /// </returns>
    private static bool TrySplitAtSign(
        string email,
        out string local,
        out string domain)
    {
        // Out parameters are set up front so every early return leaves them defined.
        local = string.Empty;
        domain = string.Empty;

        // Stays -1 until a '@' is seen; a second '@' fails at once.
        int separatorIndex = -1;

        for (int i = 0; i < email.Length; i++)
        {
            if (email[i] != '@')
                continue;

            // Повторное вхождение '@' запрещено.
            if (separatorIndex >= 0)
                return false;

            // Only the first '@' is recorded; any later one has already returned false.
            separatorIndex = i;
        }

        // '@' отсутствует либо расположен в недопустимой позиции.
        if (separatorIndex <= 0 ||
            separatorIndex == email.Length - 1)
            return false;

        local = email[..separatorIndex];

        domain = email[(separatorIndex + 1)..];

        return true;
    }

    /// <summary>
    /// Проверяет локальную часть email-адреса.
    /// </summary>
    /// <param name="local">Локальная часть.</param>
    /// <returns>
    /// <see langword="true"/> , если локальная часть соответствует
    /// поддерживаемому формату, иначе <see langword="false"/>.
    /// </returns>
    /// <remarks>
    /// Локальная часть ограничена следующими правилами:
    /// <list type="bullet">
    /// <item>
    /// Первый и последний символ должны быть ASCII-буквой
    /// либо цифрой.
    /// </item>
    ///
    /// <item>
    /// Разрешенные символы внутри адреса:
    ///
    /// Буквы,
    /// цифры,
    /// '+',
    /// '-',
    /// '_',
    /// '%',
    /// '.'.
    /// </item>
    ///
    /// <item>
    /// Последовательные точки '..' запрещены.
    /// </item>
    /// </list>
    /// </remarks>
    private static bool IsValidLocal(string local)
    {
        // The first and last characters are letters or digits, so a leading or trailing '.', '+',
        // '-' is refused.
        if (!IsAsciiLetterOrDigit(local[0]) ||
            !IsAsciiLetterOrDigit(local[^1]))
            return false;

        // A single pass checks both the character set and the ".." rule.
        for (int i = 0; i < local.Length; i++)
        {
            char current = local[i];

            // IsAsciiLetter accepts only lower-case, which holds because Create lower-cases first.
            if (!IsLocalChar(current))
                return false;

            // Две точки подряд запрещены.
            if (i > 0 &&
                current == '.' &&
                local[i - 1] == '.')
                return false;
        }

        // Reaching here means every character passed, with no doubled dot.
        return true;
    }

    /// <summary>
    /// Проверяет доменную часть email-адреса.
    /// </summary>
    /// <param name="domain">Доменная часть адреса.</param>
    /// <returns>
    /// <see langword="true"/>, если домен соответствует
    /// поддерживаемому формату, иначе <see langword="false"/>.
    /// </returns>
    /// <remarks>
    /// Доменная часть разбивается на label-элементы по '.' после чего
    /// каждый label проверяется самостоятельно.
    ///
    /// Верхнеуровневый домен (TLD) дополнительно обязан быть ASCII-буквенным.
    /// </remarks>
    private static bool IsValidDomain(string domain)
    {
        // Split keeps empty parts, so "a..com", ".com" and "com." yield an empty label that fails
        // the length check.
        string[] labels = domain.Split('.');

        // Минимум: например example.com
        if (labels.Length < 2)
            return false;

        // Every label is checked; only the last gets the letters-only rule.
        for (int i = 0; i < labels.Length; i++)
        {
            // The last label is the TLD: "x.co" passes, "x.c1" and "x.c" fail.
            bool isLast = i == labels.Length - 1;

            // The first failing label ends the check.
            if (!IsValidLabel(
                    labels[i],
                    isLast))
                return false;
        }

        // All labels passed, at least two of them.
        return true;
    }

    /// <summary>
    /// Проверяет отдельный label доменной части.
    /// </summary>
    /// <param name="label">Проверяемый label.</param>
    /// <param name="isLast">
    /// Указывает, является ли label верхнеуровневым доменом.
    /// </param>
    /// <returns>
    /// <see langword="true"/> , если label корректен,
    /// иначе <see langword="false"/>.
    /// </returns>
    /// <remarks>
    /// Требования:
    /// <list type="bullet">
    /// <item>
    /// Длина label должна быть в диапазоне
    /// от 1 до <see cref="MaxLabelLength"/>.
    /// </item>
    ///
    /// <item>
    /// Последний label должен состоять только из ASCII-букв
    /// и иметь минимальную длину 2 символа.
    /// </item>
    ///
    /// <item>
    /// Остальные label могут содержать:
    ///
    /// буквы,
    /// цифры,
    /// '-',
    ///
    /// но не могут начинаться или заканчиваться дефисом.
    /// </item>
    /// </list>
    /// </remarks>
    private static bool IsValidLabel(
        string label,
        bool isLast)
    {
        // Catches empty labels from consecutive, leading or trailing dots.
        if (label.Length is < 1 or > MaxLabelLength)
            return false;

        // The TLD is checked separately from ordinary labels.
        if (isLast)
        {
            if (label.Length < MinTopLevelLabelLength)
                return false;

            // Letters only, so the TLD can hold neither digits nor a hyphen.
            foreach (char current in label)
            {
                if (!IsAsciiLetter(current))
                    return false;
            }

            // The TLD passed its own rules; the hyphen rules below do not apply to it.
            return true;
        }

        // Дефис не может быть первым или последним.
        if (label[0] == '-' ||
            label[^1] == '-')
            return false;

        // Interior hyphens are allowed, so "my-host" passes while "-host" was refused above.
        foreach (char current in label)
        {
            if (!IsAsciiLetterOrDigit(current) &&
                current != '-')
                return false;
        }

        // The label is non-empty, bounded and hyphen-trimmed.
        return true;
    }

    /// <summary>
    /// Проверяет, является ли символ допустимым внутри локальной части.
    /// </summary>
    /// <param name="current">Проверяемый символ.</param>
    /// <returns>
    /// <see langword="true"/> , если символ разрешен, иначе <see langword="false"/>.
    /// </returns>
    private static bool IsLocalChar(char current)
    {
        // A dot is allowed here; only a doubled dot or one at either end is refused by the caller.
        return
            IsAsciiLetterOrDigit(current) ||
            current is '.' or '_' or '-' or '+' or '%';
    }

    /// <summary>
    /// Проверяет, является ли символ ASCII-буквой или цифрой.
    /// </summary>
    /// <param name="current">Проверяемый символ.</param>
    /// <returns>
    /// <see langword="true"/> , если символ является ASCII-буквой либо цифрой,
    /// иначе <see langword="false"/>.
    /// </returns>
    private static bool IsAsciiLetterOrDigit(char current)
    {
        // Letters are lower-case only, via IsAsciiLetter.
        return
            IsAsciiLetter(current) ||
            current is >= '0' and <= '9';
    }

    /// <summary>
    /// Проверяет, является ли символ ASCII-буквой нижнего регистра.
    /// </summary>
    /// <param name="current">Проверяемый символ.</param>
    /// <returns>
    /// <see langword="true"/> , если символ лежит в диапазоне 'a' ... 'z',
    /// иначе <see langword="false"/>.
    /// </returns>
    private static bool IsAsciiLetter(char current)
    {
        // Upper-case letters fail, so this check is only correct on lower-cased input.
        return
            current is >= 'a' and <= 'z';
    }
    #endregion
}
