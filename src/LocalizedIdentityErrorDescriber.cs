/*
 * Gives Identity's sign-in and account errors Turkish descriptions. Each override keeps the
 * built-in method name as the error code, so code that checks codes still works. Only the text
 * shown to users changes.
 */
using Microsoft.AspNetCore.Identity;

/// <summary>
/// ASP.NET Core Identity calls these overrides when this describer is registered in place of the
/// default one. Any error not overridden here keeps Identity's default wording.
/// </summary>
public class LocalizedIdentityErrorDescriber : IdentityErrorDescriber
{
    public override IdentityError DuplicateEmail(string email) => new IdentityError { Code = nameof(DuplicateEmail), Description = "Bu email alınmış." };
    public override IdentityError DuplicateUserName(string userName) => new IdentityError { Code = nameof(DuplicateUserName), Description = "Bu kullanıcı adı alınmış." };
    public override IdentityError InvalidEmail(string email) => new IdentityError { Code = nameof(InvalidEmail), Description = "Uygunsuz email adresi." };
    public override IdentityError DuplicateRoleName(string role) => new IdentityError { Code = nameof(DuplicateRoleName), Description = "Bu rol ismi alınmış." };
    public override IdentityError InvalidRoleName(string role) => new IdentityError { Code = nameof(InvalidRoleName), Description = "Uygunsuz rol ismi." };
    public override IdentityError InvalidUserName(string userName) => new IdentityError { Code = nameof(InvalidUserName), Description = "Uygunsuz kullanıcı ismi." };
    public override IdentityError LoginAlreadyAssociated() => new IdentityError { Code = nameof(LoginAlreadyAssociated), Description = "Girdiğiniz giriş bilgileri mevcut bir hesapla bağlantılı." };
    public override IdentityError PasswordMismatch() => new IdentityError { Code = nameof(PasswordMismatch), Description = "Girdiğiniz şifreler uyuşmuyor. Lütfen tekrar deneyin." };
    public override IdentityError PasswordRequiresDigit() => new IdentityError { Code = nameof(PasswordRequiresDigit), Description = "Şifreniz rakam içermelidir." };
    public override IdentityError PasswordRequiresLower() => new IdentityError { Code = nameof(PasswordRequiresLower), Description = "Şifreniz küçük harf içermelidir." };
    /// <summary>
    /// The text is a plain C# string, so the doubled "@@" appears exactly as written in the
    /// message.
    /// </summary>
    public override IdentityError PasswordRequiresNonAlphanumeric() => new IdentityError { Code = nameof(PasswordRequiresNonAlphanumeric), Description = "Şifreniz özel karakterler (?, @@, !, #, %, +, -, *, %) içermelidir." };
    /// <summary>
    /// The required count is put into the text, e.g. 4 gives "en az 4 farklı karakter".
    /// </summary>
    public override IdentityError PasswordRequiresUniqueChars(int uniqueChars) => new IdentityError { Code = nameof(PasswordRequiresUniqueChars), Description = $"Şifreniz, en az {uniqueChars} farklı karakter içermelidir." };
    public override IdentityError PasswordRequiresUpper() => new IdentityError { Code = nameof(PasswordRequiresUpper), Description = "Şifre büyük harf içermelidir." };
    /// <summary>
    /// The minimum length comes from the configured password options. A value of 8 gives "en az 8
    /// karakter".
    /// </summary>
    public override IdentityError PasswordTooShort(int length) => new IdentityError { Code = nameof(PasswordTooShort), Description = $"Şifreniz en az {length} karakter içermelidir." };
    public override IdentityError UserAlreadyHasPassword() => new IdentityError { Code = nameof(UserAlreadyHasPassword), Description = "Kullanıcının şifresi mevcut." };
    public override IdentityError UserAlreadyInRole(string role) => new IdentityError { Code = nameof(UserAlreadyInRole), Description = "Kullanıcının rolü mevcut." };
    public override IdentityError UserNotInRole(string role) => new IdentityError { Code = nameof(UserNotInRole), Description = "Kullanıcının rolü yok." };
    /// <summary>
    /// Identity uses this generic message when an operation fails without a more specific error.
    /// </summary>
    public override IdentityError DefaultError() => new IdentityError { Code = nameof(DefaultError), Description = "İşlem sırasında bir hata oluştu." };
}
