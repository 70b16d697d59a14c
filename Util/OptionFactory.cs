/*
 * Builds string options, mapping null and a chosen marker text to empty.
 */
using System;

namespace Melmetix.Util
{
    public static class OptionFactory
    {
        public static Option<string> fromString(string s, string noneString = "")
        {
            // With the default marker, "" gives None; fromString("N/A", "N/A") also gives None.
            if(s == null || s.Equals(noneString))
            {
                return Option<string>.None();
            }

            return Option<string>.Some(s);
        }
    }
}
