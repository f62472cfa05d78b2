using System.Globalization;
using SYRENO.Primitives.Results;
using SYRENO.Types.Codes;
using SYRENO.Types.Contacts;
using SYRENO.Types.Time;
using SYRENO.Types.Web;

// Пример: dotnet run --project example -- <Type> <value>
// Вызывает Create выбранного типа и печатает созданное значение либо код и сообщение ошибки.
const string Usage =
    "usage: dotnet run --project example -- <BankCode|CountryCode|PaymentMethodCode|ProviderCode|Email|IPAddress|RedirectUrl|UtcDateTime> <value>";

if (args.Length < 2)
{
    Console.WriteLine(Usage);
    return;
}

string value = args[1];
string? text = args[0] switch
{
    "BankCode" => Print(BankCode.Create(value)),
    "CountryCode" => Print(CountryCode.Create(value)),
    "PaymentMethodCode" => Print(PaymentMethodCode.Create(value)),
    "ProviderCode" => Print(ProviderCode.Create(value)),
    "Email" => Print(Email.Create(value)),
    "IPAddress" => Print(IPAddress.Create(value)),
    "RedirectUrl" => Print(RedirectUrl.Create(value)),
    "UtcDateTime" => Print(UtcDateTime.Create(
        DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind))),
    _ => null
};
Console.WriteLine(text ?? Usage);

// Созданное значение при успехе, иначе код и сообщение ошибки.
static string Print<T>(Result<T> result) =>
    result.IsSuccess ? $"{result.Value}" : $"{result.Error!.Code}: {result.Error.Message}";
