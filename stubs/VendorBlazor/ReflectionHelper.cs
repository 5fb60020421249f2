// Stand-in for the component vendor's base library, written from its callers in 001:
// reads a named field or property of a data record.
using System.Collections;
using System.Reflection;
using System.Text.Json;

namespace Syncfusion.Blazor
{
    public class ReflectionHelper : IDisposable
    {
        private Dictionary<(Type, string), MemberInfo> members = new Dictionary<(Type, string), MemberInfo>();

        /// <summary>The value of the named member of the record (property, field, dictionary key or JSON property); null when it has none.</summary>
        public object GetValue(object obj, string fieldName)
        {
            switch (obj)
            {
                case null:
                    return null;
                case IDictionary<string, object> dictionary:
                    return dictionary.TryGetValue(fieldName, out object value) ? value : null;
                case IDictionary dictionary:
                    return dictionary.Contains(fieldName) ? dictionary[fieldName] : null;
                case JsonElement element:
                    return element.ValueKind == JsonValueKind.Object && element.TryGetProperty(fieldName, out JsonElement property) ? property : null;
            }

            Type type = obj.GetType();
            if (!members.TryGetValue((type, fieldName), out MemberInfo member))
            {
                member = (MemberInfo)type.GetProperty(fieldName) ?? type.GetField(fieldName);
                members[(type, fieldName)] = member;
            }

            return member switch
            {
                PropertyInfo propertyInfo => propertyInfo.GetValue(obj),
                FieldInfo fieldInfo => fieldInfo.GetValue(obj),
                _ => null,
            };
        }

        public void Dispose()
        {
            members.Clear();
        }
    }
}
