// Stand-in for the component vendor's base library, written from its callers in 001 and 002:
// shared helpers of the components.
using System.Collections;
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace Syncfusion.Blazor
{
    public static class SfBaseUtils
    {
        /// <summary>Sets the key to the value, adding it when missing.</summary>
        public static void UpdateDictionary(string key, object value, Dictionary<string, object> dictionary)
        {
            dictionary[key] = value;
        }

        /// <summary>A new element id with the given prefix, e.g. "heatmap-3f2a…".</summary>
        public static string GenerateID(string prefix)
        {
            return prefix + "-" + Guid.NewGuid().ToString("N");
        }

        /// <summary>Converts the value to the type: kept as it is when it already is one, enums by name, else through <see cref="Convert"/>.</summary>
        public static object ChangeType(object value, Type type, bool isClientChange = false, bool isNullable = false)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || target.IsInstanceOfType(value))
            {
                return value;
            }

            if (target.IsEnum)
            {
                return Enum.Parse(target, value.ToString(), true);
            }

            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        /// <summary>Equal values; sequences (not strings) are compared item by item.</summary>
        public static new bool Equals(object first, object second)
        {
            if (ReferenceEquals(first, second))
            {
                return true;
            }

            if (first is IEnumerable firstItems && second is IEnumerable secondItems && first is not string && second is not string)
            {
                return firstItems.Cast<object>().SequenceEqual(secondItems.Cast<object>());
            }

            return object.Equals(first, second);
        }

        /// <summary>Invokes the callback when one is set.</summary>
        public static async Task InvokeEvent<T>(EventCallback<T>? eventCallback, T eventArgs)
        {
            if (eventCallback.HasValue && eventCallback.Value.HasDelegate)
            {
                await eventCallback.Value.InvokeAsync(eventArgs);
            }
        }
    }

    /// <summary>State shared by every component of the application.</summary>
    public static class SyncfusionService
    {
        public static int ComponentCount { get; set; }

        public static bool IsModuleInitComponentInitialized { get; set; }
    }

    /// <summary>Script modules a component asks for.</summary>
    [Flags]
    public enum SfScriptModules
    {
        None = 0,
        Tooltip = 1,
        Keyboard = 2,
        DataLabel = 4,
    }

    /// <summary>Visual themes. The first member is the default.</summary>
    public enum Theme
    {
        Material,
        Bootstrap,
        Bootstrap4,
        Bootstrap5,
        Bootstrap5Dark,
        BootstrapDark,
        Fabric,
        FabricDark,
        Fluent,
        FluentDark,
        Fluent2,
        Fluent2Dark,
        Fluent2HighContrast,
        HighContrast,
        HighContrastLight,
        Material3,
        Material3Dark,
        MaterialDark,
        Tailwind,
        TailwindDark,
        Tailwind3,
        Tailwind3Dark,
    }

    /// <summary>Placeholder type of the heat map's unused SvgTooltip property.</summary>
    public class SVGTooltip
    {
    }
}
