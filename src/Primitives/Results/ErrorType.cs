namespace SYRENO.Primitives.Results;

/// <summary>
/// Тип ошибки.
/// </summary>
public enum ErrorType
{
    /// <summary>
    /// Значение не прошло проверку.
    /// </summary>
    Validation
}
