/*
 * Deep-copies an object by serializing it to JSON and reading it back.
 */
using Newtonsoft.Json;

namespace OBRETIX.Framework.Extensions;

public static class ObjectExtensions
{
    /// <summary> Get json string then convert same model else return null </summary>
    public static T? CloneJson<T>(this T source)
    {
        if (ReferenceEquals(source, null))
            return default;

        // Replace makes deserialization build new collections instead of adding to ones a
        // constructor already filled.
        var settings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };
        return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source), settings);
    }
}
