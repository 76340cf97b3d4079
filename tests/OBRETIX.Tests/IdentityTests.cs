/*
 * Registers LocalizedIdentityErrorDescriber the way an application does, over an in-memory
 * Identity store, and checks that failed user creations report Turkish descriptions under the
 * built-in codes.
 */
using Microsoft.AspNetCore.Identity;
using Microsoft.AspNetCore.Identity.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace OBRETIX.Tests;

public class IdentityTests
{
    [Fact]
    public async Task FailedUserCreationsReportTurkishDescriptions()
    {
        var services = new ServiceCollection();
        services.AddLogging();
        // In-memory databases with the same name share data inside a process, so a fresh GUID
        // keeps users from other runs out of this test.
        services.AddDbContext<IdentityDbContext>(o => o.UseInMemoryDatabase(Guid.NewGuid().ToString()));
        // RequireUniqueEmail makes the repeated creation report DuplicateEmail as well as
        // DuplicateUserName.
        services.AddIdentityCore<IdentityUser>(o => o.User.RequireUniqueEmail = true)
            .AddEntityFrameworkStores<IdentityDbContext>()
            .AddErrorDescriber<LocalizedIdentityErrorDescriber>();
        using var provider = services.BuildServiceProvider();
        var users = provider.GetRequiredService<UserManager<IdentityUser>>();

        // "abc" is too short and has no digit, no uppercase letter and no non-alphanumeric
        // character; it has lowercase letters, so that default rule passes and four errors are
        // expected.
        var weak = await users.CreateAsync(new IdentityUser("ayse") { Email = "ayse@example.com" }, "abc");
        // ToDictionary throws on repeated codes, so each code must be reported once.
        Assert.Equal(new Dictionary<string, string>
        {
            ["PasswordTooShort"] = "Şifreniz en az 6 karakter içermelidir.",
            ["PasswordRequiresNonAlphanumeric"] = "Şifreniz özel karakterler (?, @@, !, #, %, +, -, *, %) içermelidir.",
            ["PasswordRequiresDigit"] = "Şifreniz rakam içermelidir.",
            ["PasswordRequiresUpper"] = "Şifre büyük harf içermelidir.",
        }, weak.Errors.ToDictionary(e => e.Code, e => e.Description));

        // This creation must succeed so that the stored user makes the next identical attempt
        // collide.
        Assert.True((await users.CreateAsync(new IdentityUser("ayse") { Email = "ayse@example.com" }, "Sifre1!")).Succeeded);
        // The password is valid this time, so only the two duplicate errors are expected and no
        // password errors.
        var taken = await users.CreateAsync(new IdentityUser("ayse") { Email = "ayse@example.com" }, "Sifre1!");
        Assert.Equal(new Dictionary<string, string>
        {
            ["DuplicateUserName"] = "Bu kullanıcı adı alınmış.",
            ["DuplicateEmail"] = "Bu email alınmış.",
        }, taken.Errors.ToDictionary(e => e.Code, e => e.Description));
    }
}
