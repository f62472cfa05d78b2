using SYRENO.Primitives.Results;

namespace SYRENO.Types.Codes

{
    #region Errors
    /// <summary>
    /// Коды ошибок при валидации объектов
    /// </summary>
    // ReSharper disable once InconsistentNaming
    #pragma warning disable IDE1006
    internal static class Errors
    {
        #region ProviderCode
        /// <summary>
        /// Класс ошибок для Code типов.
        /// </summary>
        public static class ProviderCode
        {
            /// <summary>
            /// Ошибка, указывающая что значение не установлено.
            /// </summary>
            public static readonly Error Empty =
                Error.Validation("ProviderCode.Empty", "Необходимо передать значение.");
            /// <summary>
            /// Ошибка, указывающая что значение некорректно.
            /// </summary>
            public static readonly Error Invalid =
                Error.Validation("ProviderCode.Invalid", "Некорректное значение.");
        }
        #endregion
        #region BankCode
        /// <summary>
        /// Класс ошибок для Code типов.
        /// </summary>
        public static class BankCode
        {
            /// <summary>
            /// Ошибка, указывающая что значение не установлено.
            /// </summary>
            public static readonly Error Empty =
                Error.Validation("BankCode.Empty", "Необходимо передать значение.");
            /// <summary>
            /// Ошибка, указывающая что значение некорректно.
            /// </summary>
            public static readonly Error Invalid =
                Error.Validation("BankCode.Invalid", "Некорректное значение.");
        }
        #endregion
        #region CountryCode
        /// <summary>
        /// Класс ошибок для Code типов.
        /// </summary>
        public static class CountryCode
        {
            /// <summary>
            /// Ошибка, указывающая что значение не установлено.
            /// </summary>
            public static readonly Error Empty =
                Error.Validation("CountryCode.Empty", "Необходимо передать значение.");
            /// <summary>
            /// Ошибка, указывающая что значение некорректно.
            /// </summary>
            public static readonly Error Invalid =
                Error.Validation("CountryCode.Invalid", "Некорректное значение.");
        }
        #endregion
        #region PaymentMethodCode
        /// <summary>
        /// Класс ошибок для Code типов.
        /// </summary>
        public static class PaymentMethodCode
        {
            /// <summary>
            /// Ошибка, указывающая что значение не установлено.
            /// </summary>
            public static readonly Error Empty =
                Error.Validation("PaymentMethodCode.Empty", "Необходимо передать значение.");
            /// <summary>
            /// Ошибка, указывающая что значение некорректно.
            /// </summary>
            public static readonly Error Invalid =
                Error.Validation("PaymentMethodCode.Invalid", "Некорректное значение.");
        }
        #endregion
    }
    #endregion
}
