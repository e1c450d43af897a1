/*
 * Builds a dictionary that maps each public property name of an object to its PropertyInfo, sorted
 * by name.
 */
using System.Collections.Generic;
using System.Reflection;

namespace BRARORIA.Common
{
    public static class Reflection
    {
        public static SortedDictionary<string, object> ReaderAutoMapper(object entity)
        {
            SortedDictionary<string, object> PropertyInfos = new SortedDictionary<string, object>();
            foreach (PropertyInfo property in entity.GetType().GetProperties())
            {
                // Assigning through the indexer means a repeated name overwrites the earlier entry
                // instead of throwing.
                PropertyInfos[property.Name] = property;
            }
            return PropertyInfos;
        }
    }
}
