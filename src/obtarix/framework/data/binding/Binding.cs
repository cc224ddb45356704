using System.Collections;
using System.Reflection;

namespace obtarix.framework.data.binding
{
    /// <summary>
    /// Binds properties of a DependencyObject to members of a target: each value is set on the
    /// target at once, and again whenever the source property changes.
    /// </summary>
    public static class Binding
    {
        /// <summary>
        /// props maps a source property name to the target member (property or field) it sets.
        /// </summary>
        public static void bind(DependencyObject src, object target, Hashtable props, BindingMode mode)
        {
            foreach (DictionaryEntry prop in props)
                set(target, (string)prop.Value, src.GetType().GetProperty((string)prop.Key).GetValue(src, null));
            src.addEventListener("binding", delegate (DependencyPropertyChangeEvent e)
            {
                if (props.ContainsKey(e.key))
                    set(target, (string)props[e.key], e.newValue);
            });
        }

        static void set(object target, string member, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(member);
            if (property != null)
                property.SetValue(target, value, null);
            else
                target.GetType().GetField(member).SetValue(target, value);
        }
    }
}
