/*
 * Replaces FluentValidation messages with translations from the localizator, in two steps. First
 * the message template is looked up by error code and its placeholders are filled. Then the raw
 * property name inside the message is swapped for its translated label. Localize rewrites the
 * failures in place, while AddToModelState puts the same messages into MVC model state.
 */
using FluentValidation.Results;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using OBRETIX.Framework.Helpers;

namespace OBRETIX.Framework.Extensions;

public static class ValidationExtensions
{
    /// <summary>
    /// Any missing piece falls back to the validator's own message: an empty error code, a blank
    /// result, or a lookup result starting with "Missing translation for".
    /// </summary>
    private static string LocalizeFluentValidationTemplate(ILocalizator localizator, ValidationFailure failure)
    {
        if (failure is null)
            return string.Empty;

        var errorCode = failure.ErrorCode;
        if (string.IsNullOrWhiteSpace(errorCode))
            return failure.ErrorMessage;

        var template = localizator.GetKey($"FluentValidation.{errorCode}");
        if (string.IsNullOrWhiteSpace(template) || template.StartsWith("Missing translation for"))
            return failure.ErrorMessage;

        string localizedTemplate = template;
        if (failure.FormattedMessagePlaceholderValues is not null)
        {
            foreach (var kvp in failure.FormattedMessagePlaceholderValues)
            {
                // Each placeholder is replaced by its value. For example, "{MinLength}" with value
                // 3 becomes "3" in a template such as "{PropertyName} en az {MinLength} karakter".
                var token = "{" + kvp.Key + "}";
                localizedTemplate = localizedTemplate.Replace(token, kvp.Value?.ToString());
            }
        }

        return localizedTemplate;
    }

    private static string LocalizePropertyName(ILocalizator localizator, ValidationFailure failure, string message)
    {
        if (failure is null)
            return message;

        if (failure.FormattedMessagePlaceholderValues is null || failure.FormattedMessagePlaceholderValues.Count == 0)
            return message;

        if (!failure.FormattedMessagePlaceholderValues.TryGetValue("PropertyName", out var propertyNameObj))
            return message;

        var propertyName = propertyNameObj?.ToString();
        if (string.IsNullOrWhiteSpace(propertyName))
            return message;

        // Dots and spaces are stripped before the lookup, so "Address.City" is looked up as
        // "ValidationProperties.AddressCity".
        var key = propertyName.NormalizeKey();
        if (string.IsNullOrWhiteSpace(key))
            return message;

        var localized = localizator.GetKey($"ValidationProperties.{key}");
        if (string.IsNullOrWhiteSpace(localized) || localized.StartsWith("Missing translation for"))
            return message;

        // Every occurrence of the raw property name in the message is replaced, not only the
        // first.
        return message.Replace(propertyName, localized);
    }

    public static ValidationResult Localize(this ValidationResult result, ILocalizator localizator)
    {
        // A null result or a result with no errors is returned as-is. Otherwise the same object
        // comes back with its ErrorMessage values overwritten.
        if (result?.Errors is null || result.Errors.Count == 0)
            return result;

        foreach (var error in result.Errors)
        {
            var localizedTemplate = LocalizeFluentValidationTemplate(localizator, error);
            error.ErrorMessage = LocalizePropertyName(localizator, error, localizedTemplate) ?? error.ErrorMessage;
        }

        return result;
    }

    public static void AddToModelState(this ValidationResult result, ModelStateDictionary modelState, ILocalizator localizator)
    {
        // A result with no errors leaves model state as it is, model-binding errors included.
        // Otherwise earlier entries are cleared before the localized messages go in.
        if (result?.Errors is null || result.Errors.Count == 0)
            return;
        modelState.Clear();

        foreach (var error in result.Errors)
        {
            var localized = LocalizeFluentValidationTemplate(localizator, error);
            var message = LocalizePropertyName(localizator, error, localized) ?? error.ErrorMessage;
            // Errors are keyed by the failure's PropertyName, so form fields that use the same
            // names show them.
            modelState.AddModelError(error.PropertyName, message);
        }
    }
}
