using SYRENO.Primitives.Results;
using System.Text;

namespace SYRENO.Types.Time;

/// <summary>
/// Представляет значение даты и времени, гарантированно имеющее <see cref="DateTimeKind.Utc"/>.
/// </summary>
public readonly partial struct UtcDateTime : IComparable<UtcDateTime>, IComparable, IEquatable<UtcDateTime>
{
    /// <summary>
    /// Null only for default(UtcDateTime); Value, comparison and ToString then throw, while two
    /// defaults are equal.
    /// </summary>
    private readonly DateTime? _value;

    /// <summary>
    /// Возвращает значение даты и времени в UTC.
    /// </summary>
    /// <exception cref="InvalidOperationException">Тип не инициализирован.</exception>
    public DateTime Value => _value ?? throw new InvalidOperationException("UtcDateTime is not initialized.");

    /// <summary>
    /// Создает новый экземпляр <see cref="UtcDateTime"/> без дополнительной проверки значения.
    /// </summary>
    /// <param name="value">DateTime, которое должно быть в UTC.</param>
    private UtcDateTime(DateTime value)
    {
        // No Kind check here; Now and Add* rely on their input already being UTC.
        _value = value;
    }

    /// <summary>
    /// Создает тип даты-времени в UTC.
    /// </summary>
    /// <param name="value">Значение, которое должно иметь Kind = Utc.</param>
    /// <returns>Результат создания типа даты-времени.</returns>
    public static Result<UtcDateTime> Create(DateTime value)
    {
        // Local and Unspecified are rejected, not converted, so the caller must decide the offset.
        if (value.Kind != DateTimeKind.Utc)
            return Result.Failure<UtcDateTime>(Errors.MustBeUtc);

        // The value keeps its ticks unchanged; only the Kind was checked.
        return Result.Success(new UtcDateTime(value));
    }

    /// <summary>
    /// Текущее время в UTC.
    /// </summary>
    /// <returns>Результат создания типа даты-времени.</returns>
    public static UtcDateTime Now() => new(DateTime.UtcNow);

    /// <summary>
    /// Возвращает новый объект с добавленными секундами. Исходный объект неизменяем.
    /// </summary>
    public UtcDateTime AddSeconds(int seconds) => new(Value.AddSeconds(seconds));
    /// <summary>
    /// Возвращает новый объект с добавленными минутами. Исходный объект неизменяем.
    /// </summary>
    public UtcDateTime AddMinutes(int minutes) => new(Value.AddMinutes(minutes));

    /// <summary>
    /// Неявное приведение в стандартный <see cref="DateTime"/>.
    /// Сравнение для EF Core, JSON, DB будет работать БЕЗ Value.
    /// </summary>
    public static implicit operator DateTime(UtcDateTime utc) => utc.Value;

    #region Operators
    #region Comparison Operators
    /// <summary>
    /// Возвращает <see langword="true"/>, если один экземпляр датавремени меньше другого.
    /// </summary>
    public static bool operator <(UtcDateTime left, UtcDateTime right) => left.CompareTo(right) <  0;
    /// <summary>
    /// Возвращает <see langword="true"/>, если один экземпляр датавремени меньше или равен другому.
    /// </summary>
    public static bool operator <=(UtcDateTime left, UtcDateTime right) => left.CompareTo(right) <=  0;
    /// <summary>
    /// Возвращает <see langword="true"/>, если один экземпляр датавремени больше другого.
    /// </summary>
    public static bool operator >(UtcDateTime left, UtcDateTime right) =>  left.CompareTo(right) > 0;
    /// <summary>
    /// Возвращает <see langword="true"/>, если один экземпляр датавремени больше или равен другому.
    /// </summary>
    public static bool operator >=(UtcDateTime left, UtcDateTime right) => left.CompareTo(right) >=  0;
    #endregion
    #region IComparable
    /// <summary>
    /// Сравнивает текущее значение даты-времени с другим значением и
    /// возвращает целое число, которое указывает, расположен ли текущий экземпляр перед объектом,
    /// после объекта или находится в той же позиции в порядке сортировки.
    /// </summary>
    /// <param name="other">Значение даты-времени, с которым нужно сравнить данный экземпляр.</param>
    public int CompareTo(UtcDateTime other) => Value.CompareTo(other.Value);
    /// <summary>
    /// <inheritdoc/>
    /// </summary>
    /// <exception cref="ArgumentException">Объекты нельзя сравнивать</exception>
    public int CompareTo(object? obj)
    {
        // Null sorts before any value, as IComparable requires; any other type throws.
        return obj switch
        {
            null => 1,
            UtcDateTime value => CompareTo(value),
            _ => throw new ArgumentException("Object must be of type UtcDateTime.", nameof(obj))
        };
    }
    #endregion
    #region Equals
    /// <inheritdoc/>
    public bool Equals(UtcDateTime other)  => EqualityComparer<DateTime?>.Default.Equals(_value, other._value);
    /// <inheritdoc/>
    public override int GetHashCode() => _value?.GetHashCode() ?? 0;
    /// <inheritdoc/>
    public override bool Equals(object? obj) => obj is UtcDateTime value && Equals(value);
    /// <summary>
    /// Определяет, равны ли экземпляры <see cref="DateTime"/>.
    /// </summary>
    public static bool operator ==(UtcDateTime left, UtcDateTime right) => left.Equals(right);
    /// <summary>
    /// Определяет, не равны ли экземпляры <see cref="DateTime"/>.
    /// </summary>
    public static bool operator !=(UtcDateTime left, UtcDateTime right) => !left.Equals(right);
    #endregion
    #endregion
    #region Conversion
    /// <summary>
    /// Возвращает DateTime.
    /// </summary>
    /// <exception cref="InvalidOperationException">UtcDateTime is not initialized.</exception>
    public DateTime ToDateTime() => Value;
    #endregion
    #region ToString
    /// <summary>
    /// Строковое представление.
    /// </summary>
    /// <returns> Строковое представление</returns>
    public override string ToString()
    {
        // Output looks like "UtcDateTime { Value = ... }", in the format of record types.
        StringBuilder builder = new StringBuilder();
        builder.Append("UtcDateTime");
        builder.Append(" { ");
        // PrintMembers always returns true, so a space always precedes the closing brace.
        if (PrintMembers(builder))
            builder.Append(' ');
        builder.Append('}');

        return builder.ToString();
    }
    /// <summary>
    /// Печать.
    /// </summary>
    private bool PrintMembers(StringBuilder builder)
    {
        builder.Append("Value = ");
        // DateTime.ToString uses the current culture, so this text varies between machines.
        builder.Append(Value.ToString());
        return true;
    }
    #endregion
    #region Unsafe
    /// <summary>
    /// Создает время в UTC из значения, считанного из доверенного источника.
    /// </summary>
    /// <param name="value">Значение времени, рассчитанное в UTC.</param>
    /// <returns>Результат создания типа даты-времени.</returns>
    /// <remarks>
    /// Использовать только для данных, полученных из БД или внутреннего кеша.
    /// Не применять для пользовательского ввода.
    /// </remarks>
    public static UtcDateTime FromUnsafe(DateTime value) => new(value);
    #endregion
}
