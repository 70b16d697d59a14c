/*
 * Reads public property values by name through reflection, following dotted paths across nested
 * objects.
 */
using System;

namespace Melmetix.Util
{
    public static class PropertyValueGetter
    {
        public static object GetPropValue(this object obj, String name)
        {
            // An empty or null path returns the object itself.
            if (name == null || name.Equals("")) return obj;

            // For "A.B" this reads property A, then B on its value; a null step or a missing
            // property ends the walk with null.
            foreach (String part in name.Split('.'))
            {
                if (obj == null) { return null; }

                Type type = obj.GetType();
                System.Reflection.PropertyInfo info = type.GetProperty(part);
                if (info == null) { return null; }

                obj = info.GetValue(obj, null);
            }
            return obj;
        }

        public static T GetPropValue<T>(this object obj, String name)
        {
            object retVal = GetPropValue(obj, name);
            if (retVal == null) { return default(T); }

            // A null result becomes default(T); a value of another type throws
            // InvalidCastException.
            return (T)retVal;
        }
    }
}
