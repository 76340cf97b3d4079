/*
 * Uses the library the way an application does: Turkish Identity errors from UserManager, a
 * FluentValidation result localized through the application's own ILocalizator, a price, a date
 * and the PNG bytes of a small bitmap.
 */
using System.Drawing;
using FluentValidation;
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using OBRETIX.Framework.Extensions;
using OBRETIX.Framework.Helpers;

var services = new ServiceCollection();
services.AddLogging();
// Each run gets an in-memory store named "example", so the Identity users live only in this
// process and no database server is needed.
services.AddDbContext<IdentityDbContext>(o => o.UseInMemoryDatabase("example"));
// AddErrorDescriber puts LocalizedIdentityErrorDescriber in place of Identity's default describer,
// so UserManager fills error descriptions from it while keeping the built-in error codes.
services.AddIdentityCore<IdentityUser>()
    .AddEntityFrameworkStores<IdentityDbContext>()
    .AddErrorDescriber<LocalizedIdentityErrorDescriber>();
using var provider = services.BuildServiceProvider();
var users = provider.GetRequiredService<UserManager<IdentityUser>>();

// The same user name is tried three times: "abc" breaks the default password rules, the first
// "Sifre1!" succeeds and stores the user, and the repeat fails as a duplicate user name.
foreach (var (userName, password) in new[] { ("ayse", "abc"), ("ayse", "Sifre1!"), ("ayse", "Sifre1!") })
{
    var created = await users.CreateAsync(new IdentityUser(userName), password);
    // A successful result has an empty Errors list, so the second attempt prints nothing.
    foreach (var error in created.Errors)
        Console.WriteLine($"{error.Code}: {error.Description}");
}

// Keys are "FluentValidation." plus the validator name and "ValidationProperties." plus the
// property name, and the texts keep FluentValidation's placeholders.
var localizator = new DictionaryLocalizator(new Dictionary<string, string>
{
    ["FluentValidation.MinimumLengthValidator"] = "{PropertyName} en az {MinLength} karakter olmalıdır.",
    ["FluentValidation.NotEmptyValidator"] = "{PropertyName} boş olamaz.",
    ["ValidationProperties.FullName"] = "Ad soyad",
    ["ValidationProperties.City"] = "Şehir",
});
// "A" is shorter than 3 characters and "" is empty, so both rules fail; Localize rewrites the
// failures in place and returns the same result.
var result = new GuestValidator().Validate(new Guest("A", "")).Localize(localizator);
foreach (var failure in result.Errors)
    Console.WriteLine($"{failure.PropertyName}: {failure.ErrorMessage}");

// The tests expect "1.234,56€" for the euro: Turkish separators with the symbol after the number.
Console.WriteLine(1234.56m.ToFormatPrice("EUR"));
// With tr-TR as the current culture the tests expect "18.12.2026" for this date.
Console.WriteLine(new DateTime(2026, 12, 18).ToDisplayDate());
using var bitmap = new Bitmap(4, 4);
Console.WriteLine($"PNG bytes: {bitmap.BitmapToByteArray().Length}");

record Guest(string FullName, string City);

class GuestValidator : AbstractValidator<Guest>
{
    public GuestValidator()
    {
        RuleFor(g => g.FullName).MinimumLength(3);
        RuleFor(g => g.City).NotEmpty();
    }
}

/// <summary>The application's own ILocalizator, backed by a dictionary.</summary>
class DictionaryLocalizator(Dictionary<string, string> texts) : ILocalizator
{
    /// <summary>
    /// A missing key yields the "Missing translation for" text that ILocalizator promises, and
    /// Localize then keeps FluentValidation's own message.
    /// </summary>
    public string GetKey(string key) => texts.TryGetValue(key, out var text) ? text : $"Missing translation for {key}";
}
