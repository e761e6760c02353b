// Stand-in for the TiledLib library (not served by any registry): map and object properties.
namespace TiledLib
{
    using System.Collections;
    using System.Collections.Generic;

    /// <summary>
    /// A named property, kept as the text the map file holds.
    /// </summary>
    public class Property
    {
        /// <summary>Creates a property.</summary>
        public Property(string name, string rawValue)
        {
            Name = name;
            RawValue = rawValue;
        }

        /// <summary>The property's name.</summary>
        public string Name { get; private set; }

        /// <summary>The property's value as written in the map file.</summary>
        public string RawValue { get; private set; }

        /// <summary>Gives the property's value.</summary>
        public static explicit operator string(Property property)
        {
            return property.RawValue;
        }
    }

    /// <summary>
    /// Properties in file order, indexed by name.
    /// </summary>
    public class PropertyCollection : IEnumerable<Property>
    {
        private readonly Dictionary<string, Property> properties = new Dictionary<string, Property>();

        /// <summary>The property of that name; KeyNotFoundException when there is none.</summary>
        public Property this[string name]
        {
            get { return properties[name]; }
        }

        internal void Add(Property property)
        {
            properties.Add(property.Name, property);
        }

        /// <summary>Enumerates the properties.</summary>
        public IEnumerator<Property> GetEnumerator()
        {
            return properties.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
