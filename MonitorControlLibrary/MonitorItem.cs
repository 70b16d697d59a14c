/*
 * Declares the base contract that monitor controls share, and a helper that pulls a typed,
 * optional property value out of an update object by the item's name.
 */
using System;
using Melmetix.Util;

namespace Melmetix.MonitorControlLibrary
{
  public interface MonitorItem
  {
    string MonitorItemName { get; set; }

    void update(Object value);
    void SetOnAfterUpdate(
      Action<MonitorItem, object> onAfterUpdate);
  }

  public static class MonitorItemBase
  {
    public static Option<T> Extract<T>(
      this MonitorItem item,
      Object value)
    {
      Object tentative = 
        PropertyValueGetter.GetPropValue(
          value, item.MonitorItemName);

      // This returns a null reference, not None. Callers such as tryFormat read null as "not this
      // type" and None as "no value".
      if (tentative == null)
        return null;

      Type type = tentative.GetType();
      // The match is by exact type: a boxed int asked for as double gives null, not a converted
      // value.
      if (type.IsEquivalentTo(typeof(T)))
        return Option<T>.Some((T)tentative);
      else if (type.IsEquivalentTo(typeof(Option<T>)))
        return (Option<T>)tentative;
      else
        return null;
    }
  }
}
