/*
 * The translation lookup that ValidationExtensions calls. The calling application hands in the
 * implementation; this library holds none.
 */
namespace OBRETIX.Framework.Helpers;

public interface ILocalizator
{
    /// <summary>
    /// Gives the text for a key, or a text that begins "Missing translation for" when there is none.
    /// </summary>
    string GetKey(string key);
}
