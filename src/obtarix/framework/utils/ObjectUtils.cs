using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace obtarix.framework.utils
{
    /// <summary>
    /// Copies server data (a Hashtable, or any object's public members) into the public members of
    /// data objects.
    /// </summary>
    public static class ObjectUtils
    {
        /// <summary>
        /// Copies each value of src to the member of dst with the same name, or with the name keyMap
        /// gives for it (keys keyMap does not name are skipped). Values are converted to the member's
        /// type; one that does not convert is skipped, or throws when throwOnError is set.
        /// </summary>
        public static void copyValues(object src, object dst, Hashtable keyMap, bool throwOnError)
        {
            IDictionary values = src as IDictionary;
            if (values == null)
            {
                values = new Hashtable();
                foreach (PropertyInfo p in src.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                    if (p.CanRead && p.GetIndexParameters().Length == 0)
                        values[p.Name] = p.GetValue(src, null);
                foreach (FieldInfo f in src.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    values[f.Name] = f.GetValue(src);
            }
            Type type = dst.GetType();
            foreach (DictionaryEntry entry in values)
            {
                string key = keyMap == null ? entry.Key.ToString() : keyMap[entry.Key] as string;
                if (key == null)
                    continue;
                try
                {
                    PropertyInfo property = type.GetProperty(key, BindingFlags.Public | BindingFlags.Instance);
                    if (property != null && property.CanWrite)
                    {
                        property.SetValue(dst, convert(entry.Value, property.PropertyType), null);
                        continue;
                    }
                    FieldInfo field = type.GetField(key, BindingFlags.Public | BindingFlags.Instance);
                    if (field != null)
                        field.SetValue(dst, convert(entry.Value, field.FieldType));
                }
                catch (Exception)
                {
                    if (throwOnError)
                        throw;
                }
            }
        }

        static object convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Makes a T from each item of list, copying the item's values through keyMap.
        /// </summary>
        public static BetterList<T> replaceArrayItems<T>(ArrayList list, Hashtable keyMap) where T : new()
        {
            BetterList<T> items = new BetterList<T>();
            foreach (object item in list)
            {
                T t = new T();
                copyValues(item, t, keyMap, false);
                items.Add(t);
            }
            return items;
        }
    }
}
