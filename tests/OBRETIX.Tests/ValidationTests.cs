/*
 * Localizes FluentValidation results through an ILocalizator that the test hands in, as an
 * application does, and puts the messages into MVC model state.
 */
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using OBRETIX.Framework.Extensions;
using OBRETIX.Framework.Helpers;
using Xunit;

namespace OBRETIX.Tests;

public class ValidationTests
{
    public record Address(string City);
    public record Guest(string FullName, Address Address);

    private class GuestValidator : AbstractValidator<Guest>
    {
        public GuestValidator()
        {
            RuleFor(g => g.FullName).MinimumLength(3);
            // Rules on a nested member carry the path "Address.City"; the translation lookup uses
            // "AddressCity", without the dot, as the Turkish dictionary shows.
            RuleFor(g => g.Address.City).NotEmpty();
        }
    }

    /// <summary>
    /// A missing key returns text that begins "Missing translation for", which Localize takes as no
    /// translation.
    /// </summary>
    private class DictionaryLocalizator(Dictionary<string, string> texts) : ILocalizator
    {
        public string GetKey(string key) => texts.TryGetValue(key, out var text) ? text : $"Missing translation for {key}";
    }

    private static readonly DictionaryLocalizator Turkish = new(new()
    {
        ["FluentValidation.MinimumLengthValidator"] = "{PropertyName} en az {MinLength} karakter olmalıdır.",
        ["FluentValidation.NotEmptyValidator"] = "{PropertyName} boş olamaz.",
        ["ValidationProperties.FullName"] = "Ad soyad",
        ["ValidationProperties.AddressCity"] = "Şehir",
    });

    /// <summary>
    /// "A" fails MinimumLength(3) and "" fails NotEmpty, giving two failures in rule order.
    /// </summary>
    private static ValidationResult Validate() => new GuestValidator().Validate(new Guest("A", new Address("")));

    [Fact]
    public void LocalizesFailuresInPlace()
    {
        var result = Validate();

        // The same instance comes back because the failures are rewritten in place.
        Assert.Same(result, result.Localize(Turkish));
        // {PropertyName} gets the translated display name and {MinLength} gets 3.
        Assert.Equal(["Ad soyad en az 3 karakter olmalıdır.", "Şehir boş olamaz."], result.Errors.Select(e => e.ErrorMessage));
    }

    [Fact]
    public void KeepsFluentValidationMessageWithoutTranslationOrErrorCode()
    {
        var untranslated = Validate();
        // The messages are copied to a list before Localize, which changes the failures
        // themselves.
        var ownMessages = untranslated.Errors.Select(e => e.ErrorMessage).ToList();
        // A failure built by hand has no ErrorCode, so no validator key can be formed and its
        // message must stay.
        var withoutCode = new ValidationResult([new ValidationFailure("FullName", "Ad gerekli")]);

        // An empty dictionary makes every lookup miss, so FluentValidation's original messages
        // must stay.
        untranslated.Localize(new DictionaryLocalizator([]));
        withoutCode.Localize(Turkish);

        Assert.Equal(ownMessages, untranslated.Errors.Select(e => e.ErrorMessage));
        Assert.Equal("Ad gerekli", withoutCode.Errors[0].ErrorMessage);
    }

    [Fact]
    public void AddsLocalizedMessagesToModelStateAndKeepsBindingErrorsOfAValidResult()
    {
        var modelState = new ModelStateDictionary();
        // Stands for a model-binding error recorded before validation runs.
        modelState.AddModelError("Age", "The value 'abc' is not valid for Age.");

        // A valid result adds nothing and does not clear model state, so the earlier binding error
        // keeps it invalid.
        new ValidationResult().AddToModelState(modelState, Turkish);
        Assert.False(modelState.IsValid);

        Validate().AddToModelState(modelState, Turkish);
        // Messages are stored under the property path, including "Address.City" for the nested
        // rule, and Single shows that each failure is added only once.
        Assert.Equal("Ad soyad en az 3 karakter olmalıdır.", modelState["FullName"]!.Errors.Single().ErrorMessage);
        Assert.Equal("Şehir boş olamaz.", modelState["Address.City"]!.Errors.Single().ErrorMessage);
    }
}
