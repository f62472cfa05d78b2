namespace SYRENO.Primitives.Results;

/// <summary>
/// Описывает ошибку операции.
/// </summary>
/// <param name="Code">Код ошибки, например "Email.Invalid".</param>
/// <param name="Message">Сообщение об ошибке.</param>
/// <param name="Type">Тип ошибки.</param>
public sealed record Error(string Code, string Message, ErrorType Type)
{
    /// <summary>
    /// Создает ошибку валидации.
    /// </summary>
    /// <param name="code">Код ошибки.</param>
    /// <param name="message">Сообщение об ошибке.</param>
    /// <returns>Ошибка с типом <see cref="ErrorType.Validation"/>.</returns>
    public static Error Validation(string code, string message) => new(code, message, ErrorType.Validation);
}
