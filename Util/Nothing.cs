/*
 * Single-instance unit type, used where a value is required but carries no information.
 */
using System;

namespace Melmetix.Util
{
    /// <summary>
    /// Unit Type
    /// </summary>
    public class Nothing : IEquatable<Nothing>
    {
        /// <summary>
        /// Private so that instance() hands out the only object.
        /// </summary>
        private Nothing() { }
        private static Nothing singleton = new Nothing();

        public static Nothing instance()
        {
            return singleton;
        }
        
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            return obj is Nothing && this.Equals(obj as Nothing);
        }

        public bool Equals(Nothing other)
        {
            // Only one instance exists, so any non-null Nothing counts as equal.
            return !ReferenceEquals(other, null);
        }
    }
}
