/*
 * Reads and writes a public property by name through reflection, converting the value to the
 * property's type when writing.
 */
using System;
using System.Reflection;

namespace BRARORIA.Common
{
    public static class Globals
    {
        public static object GetPropertyValue(object entity, string propertyName)
        {
            // An unknown name makes GetProperty return null, so this call then throws.
            return entity.GetType().GetProperty(propertyName).GetValue(entity, null);
        }
        public static void SetPropertyValue(object entity, string propertyName, object value)
        {
            PropertyInfo property = entity.GetType().GetProperty(propertyName);
            // For a Nullable<T> property, T is used because Convert.ChangeType cannot target
            // Nullable, so "12.5" becomes 12.5m for a decimal? property.
            Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            property.SetValue(entity, value == null ? null : Convert.ChangeType(value, type), null);
        }
    }
}
