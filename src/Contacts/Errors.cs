using SYRENO.Primitives.Results;

namespace SYRENO.Types.Contacts
{
    #region Errors
    /// <summary>
    /// Содержит ошибки доменных типов контактов.
    /// </summary>
    // ReSharper disable once InconsistentNaming
#pragma warning disable IDE1006
    internal static class Errors
    {
        /// <summary>
        /// Класс ошибок для типа Email.
        /// </summary>
        public static class Email
        {
            /// <summary>
            /// Ошибка: адрес электронной почты не передан.
            /// </summary>
            public static readonly Error Empty =
                Error.Validation("Email.Empty", "Передан пустой адрес электронной почты.");

            /// <summary>
            /// Ошибка: адрес электронной почты не прошел проверку.
            /// </summary>
            public static readonly Error Invalid =
                Error.Validation("Email.Invalid", "Передано некорректное значение адреса электронной почты.");

        }

        #endregion
    }
}
