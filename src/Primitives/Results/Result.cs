namespace SYRENO.Primitives.Results;

/// <summary>
/// Создает результаты операций.
/// </summary>
public static class Result
{
    /// <summary>
    /// Создает успешный результат.
    /// </summary>
    /// <param name="value">Созданное значение.</param>
    /// <returns>Успешный результат со значением.</returns>
    public static Result<T> Success<T>(T value) => new(value, null);

    /// <summary>
    /// Создает неуспешный результат.
    /// </summary>
    /// <param name="error">Ошибка операции.</param>
    /// <returns>Результат с ошибкой.</returns>
    public static Result<T> Failure<T>(Error error) => new(default, error);
}

/// <summary>
/// Результат операции: значение при успехе либо ошибка.
/// </summary>
/// <typeparam name="T">Тип значения.</typeparam>
public sealed class Result<T>
{
    /// <summary>
    /// Значение; задано только при успехе.
    /// </summary>
    private readonly T? _value;

    /// <summary>
    /// Создает результат.
    /// </summary>
    /// <param name="value">Значение при успехе.</param>
    /// <param name="error">Ошибка, <see langword="null"/> при успехе.</param>
    internal Result(T? value, Error? error)
    {
        _value = value;
        Error = error;
    }

    /// <summary>
    /// Возвращает <see langword="true"/>, если операция завершилась успешно.
    /// </summary>
    public bool IsSuccess => Error is null;

    /// <summary>
    /// Возвращает созданное значение.
    /// </summary>
    /// <exception cref="InvalidOperationException">Результат содержит ошибку.</exception>
    public T Value => IsSuccess ? _value! : throw new InvalidOperationException($"Result is a failure: {Error!.Code}.");

    /// <summary>
    /// Возвращает ошибку; <see langword="null"/> при успехе.
    /// </summary>
    public Error? Error { get; }

    /// <summary>
    /// Неявно преобразует значение в успешный результат.
    /// </summary>
    /// <param name="value">Созданное значение.</param>
    public static implicit operator Result<T>(T value) => Result.Success(value);
}
