/*
 * Formats a monitored property of an update object as text for a MonitorValue. formatOutput looks
 * up the item's named property. It then tries exact types in the order byte, int, double and
 * string, and the first match is formatted with the item's FormatString. A missing property gives
 * a not-found message, and other types give UNSUPPORTED_TYPE.
 */
using System;
using Melmetix.Util;

namespace Melmetix.MonitorControlLibrary
{
  public interface MonitorValue
    : MonitorItem
  {
    string FormatString { get; set; }

  }

  public static class MonitorValueBase
  {
    public const string ITEM_NOT_FOUND = "not found";
    public const string UNSUPPORTED_TYPE =
      "Type unsupported. Only int and double supported";
    public const string INVALID_FORMAT_STRING =
      "Invalid format string";

    public static string formatOutput(
      this MonitorValue item,
      Object value)
    {
      string output = null;

      string label = item.MonitorItemName;
      Object monitorItem =
        PropertyValueGetter.GetPropValue(value, label);

      // The quoted name tells the user which property could not be found, and the type attempts
      // below are skipped.
      if (monitorItem == null)
      {
        output = "'" +
          label +
          "' not found";
      }

      // Order matters only for readability. Extract matches exact types, so at most one of these
      // attempts returns text.
      if (output == null)
        output = tryFormat<byte>(item, value);

      if (output == null)
        output = tryFormat<int>(item, value);

      if (output == null)
        output = tryFormat<double>(item, value);

      if (output == null)
        output = tryFormat<string>(item, value);

      if (output == null)
        return UNSUPPORTED_TYPE;
      else
        return output.Trim();
    }

    private static string tryFormat<T>(
      MonitorValue item, Object value)
    {
      Func<T, string> tryFormat = itemValue =>
        {
          try
          {
            // A format string that needs more than one argument, such as "{1}", throws
            // FormatException and is caught below.
            return String.Format(item.FormatString, itemValue);
          }
          catch (FormatException)
          {
            return INVALID_FORMAT_STRING;
          }
        };

      Option<T> wrapped =
        item.Extract<T>(value);

      // null means the property is not of type T. A value that is present but None becomes an
      // empty string through getOrElse.
      if (wrapped == null)
        return null;
      else
        return wrapped.map(tryFormat)
                      .getOrElse("");
    }
  }
}
