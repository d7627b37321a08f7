/*
 * Returns an enum's values as a typed array; non-enum types throw.
 */
using System;

namespace Supremacy.Utility
{
    public static class EnumHelper
    {
        public static T[] GetValues<T>() where T : struct
        {
            return (T[]) Enum.GetValues(typeof(T));
        }
    }
}
