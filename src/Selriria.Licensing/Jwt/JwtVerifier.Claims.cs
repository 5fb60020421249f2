using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace Selriria.Licensing.Jwt
{
    public sealed partial class JwtVerifier
    {
        /// <summary>
        /// Turns a JSON token into plain CLR objects: objects into dictionaries, arrays into
        /// lists, integers into long; strings, booleans, floats and null stay as they are.
        /// </summary>
        private static object? ToClrObject(JToken token) => token.Type switch
        {
            JTokenType.Object => ((JObject)token).Properties()
                .ToDictionary(p => p.Name, p => ToClrObject(p.Value)!) as IDictionary<string, object>,
            JTokenType.Array => token.Select(ToClrObject).ToList(),
            JTokenType.Integer => token.Value<long>(),
            JTokenType.Null or JTokenType.Undefined => null,
            _ => ((JValue)token).Value,
        };
    }
}
