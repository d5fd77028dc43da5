using System;
using System.Linq;
using System.Reflection;

namespace GarmeLor.Helpers
{
    /// <summary>
    /// Fills null properties with fixed defaults and stamps a table number into every writable
    /// "_fileid" property. The caller's object is changed in place and also returned.
    /// </summary>
    public static class DataSanitizer
    {
        /// <summary>
        /// T is the compile-time type, not the runtime type. Passing a derived object through a
        /// base-typed variable uses the base name and the base properties.
        /// </summary>
        public static T Sanitize<T>(T item) where T : class
        {
            if (item == null)
                return null;

            // Get table name from type
            string tableName = typeof(T).Name.ToUpperInvariant();
            // Types whose upper-cased name starts with "MIROLIA" skip both the table lookup and
            // the fileid stamping, so their tableNumber stays 0 and is never used.
            bool isMIROLIA = tableName.StartsWith("MIROLIA");
            int tableNumber = isMIROLIA ? 0 : TableNumberHelper.GetTableNumber(tableName);

            // Get all properties
            var properties = typeof(T).GetProperties();
            
            foreach (var prop in properties)
            {
                // Read-only properties are left alone. Non-nullable value types are never null, so
                // they are never changed either.
                if (!prop.CanWrite) continue;

                var value = prop.GetValue(item);
                
                // Skip if value is already set
                if (value != null) continue;

                // Set default values based on property type
                var propType = prop.PropertyType;

                if (propType == typeof(string))
                {
                    prop.SetValue(item, string.Empty);
                }
                else if (propType == typeof(int?))
                {
                    prop.SetValue(item, 0);
                }
                else if (propType == typeof(short?))
                {
                    prop.SetValue(item, (short)0);
                }
                else if (propType == typeof(long?))
                {
                    prop.SetValue(item, 0L);
                }
                else if (propType == typeof(byte?))
                {
                    prop.SetValue(item, (byte)0);
                }
                else if (propType == typeof(double?))
                {
                    prop.SetValue(item, 0.0);
                }
                else if (propType == typeof(decimal?))
                {
                    prop.SetValue(item, 0.0m);
                }
                else if (propType == typeof(bool?))
                {
                    prop.SetValue(item, false);
                }
                else if (propType == typeof(DateTime?))
                {
                    // Null dates become 1899-01-01, not DateTime.MinValue. Code that reads records
                    // back has to treat that date as "empty". A null last-update date becomes now,
                    // so that sync returns the written row.
                    prop.SetValue(item, prop.Name.ToLowerInvariant().EndsWith("_lastup_date") ? DateTime.Now : new DateTime(1899, 1, 1));
                }
                else if (propType == typeof(Guid?))
                {
                    prop.SetValue(item, Guid.Empty);
                }
            }

            // Special handling for _fileid field
            if (!isMIROLIA)
            {
                // This runs after the null-filling loop, so it replaces both caller values and the
                // defaults filled just above.
                foreach (var fileidProp in properties)
                {
                    if (fileidProp.CanWrite && fileidProp.Name.ToLowerInvariant().EndsWith("_fileid"))
                    {
                        if (fileidProp.PropertyType == typeof(short?))
                        {
                            // The table number is cast to short. Any value outside −32768..32767
                            // wraps around instead of throwing.
                            fileidProp.SetValue(item, (short)tableNumber);
                        }
                        else if (fileidProp.PropertyType == typeof(int?))
                        {
                            fileidProp.SetValue(item, tableNumber);
                        }
                        else
                        {
                            var fileidType = Nullable.GetUnderlyingType(fileidProp.PropertyType) ?? fileidProp.PropertyType;
                            fileidProp.SetValue(item, Convert.ChangeType(tableNumber, fileidType));
                        }
                    }
                }
            }

            return item;
        }
    }
}
