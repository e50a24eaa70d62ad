using System;
using System.Linq;
using System.Reflection;

namespace CESInstallUI.Core.CommandLine
{
    /// <summary>
    /// Marks a member that no switch sets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public sealed class NoUsageAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a property set from the switch Name (the property's name when Name is not given).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ValueUsageAttribute : Attribute
    {
        public ValueUsageAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; }
        public string Name { get; set; }
        public bool Optional { get; set; }
    }

    /// <summary>
    /// Sets the properties of the derived class from switches such as "-name value",
    /// "/name:value" or "-name=value"; a bool switch given alone is true.
    /// </summary>
    public abstract class CommandLineParser
    {
        /// <summary>
        /// Switch names match without regard to case; arguments it does not know are skipped.
        /// </summary>
        public void ParseAndContinue(string[] args)
        {
            var properties = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Select(p => new { Property = p, Usage = p.GetCustomAttribute<ValueUsageAttribute>() })
                .Where(p => p.Usage != null)
                .ToList();

            for (var i = 0; i < args.Length; i++)
            {
                var arg = args[i];
                if (arg.Length < 2 || (arg[0] != '-' && arg[0] != '/'))
                {
                    continue;
                }

                var separator = arg.IndexOfAny(new[] { ':', '=' });
                var name = separator < 0 ? arg.Substring(1) : arg.Substring(1, separator - 1);
                var value = separator < 0 ? null : arg.Substring(separator + 1);
                var match = properties.FirstOrDefault(p => string.Equals(p.Usage.Name ?? p.Property.Name, name, StringComparison.OrdinalIgnoreCase));
                if (match == null)
                {
                    continue;
                }

                if (match.Property.PropertyType == typeof(bool))
                {
                    match.Property.SetValue(this, value == null || bool.Parse(value), null);
                }
                else if (value != null || i + 1 < args.Length)
                {
                    match.Property.SetValue(this, value ?? args[++i], null);
                }
            }
        }
    }
}
