using SYRENO.Primitives.Results;

namespace SYRENO.Types.Web;

/// <summary>
/// Стандартные ошибки доменных типов.
/// </summary>
// ReSharper disable once InconsistentNaming
#pragma warning disable IDE1006
internal static class Errors
{
    /// <summary>
    /// Класс ошибок для типа RedirectUrl.
    /// </summary>
    public static class RedirectUrl
    {
        /// <summary>
        /// Ошибка: ссылка не передана.
        /// </summary>
        public static readonly Error Empty = Error.Validation("RedirectUrl.Empty", "Передана пустая ссылка.");
        /// <summary>
        /// Ошибка: ссылка не прошла проверку.
        /// </summary>
        public static readonly Error Invalid = Error.Validation("RedirectUrl.Invalid", "Передано некорректное значение ссылки.");
        /// <summary>
        /// Ошибка: ссылка имеет неподдерживаемую схему.
        /// </summary>
        public static readonly Error InvalidScheme = Error.Validation("RedirectUrl.InvalidScheme", "Поддерживаются схемы http/https.");
        /// <summary>
        /// Ошибка: ссылка содержит логин/пароль в адресе.
        /// </summary>
        public static readonly Error UserInfoNotAllowed = Error.Validation("RedirectUrl.UserInfoNotAllowed", "Нельзя передавать в ссылке информацию о пользователе.");
    }
    /// <summary>
    /// Класс ошибок для типа IPAddress.
    /// </summary>
    public static class IPAddress
    {
        /// <summary>
        /// Ошибка: IP-адрес не передан.
        /// </summary>
        public static readonly Error Empty = Error.Validation("IPAddress.Empty", "Передан пустой IP-адрес.");
        /// <summary>
        /// Ошибка: IP-адрес не прошел проверку.
        /// </summary>
        public static readonly Error Invalid = Error.Validation("IPAddress.Invalid", "Передано некорректное значение IP-адреса.");

    }
}
