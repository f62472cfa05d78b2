using SYRENO.Primitives.Results;

namespace SYRENO.Types.Time
{
    #region Errors
    /// <summary>
    /// Содержит ошибки доменных типов даты и времени.
    /// </summary>
    internal static class Errors
    {
        /// <summary>
        /// Ошибка: переданное значение не имеет Utc kind.
        /// </summary>
        public static readonly Error MustBeUtc =
            Error.Validation("DateTime.MustBeUtc", "Время должно быть передано в Utc.");
    }
    #endregion
}
