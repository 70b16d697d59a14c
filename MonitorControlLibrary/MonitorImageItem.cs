/*
 * Defines the contract for image monitor items and the logic that turns a monitored value into an
 * optional image index. FindImageIndex reads the item's named property from the value. It maps
 * that property through the item's mapper, or the default mapper if none is set. Then it replaces
 * an empty result with the default index when the item is not set to hide.
 */
using System;
using System.Windows.Forms;
using Melmetix.Util;

namespace Melmetix.MonitorControlLibrary
{
	public interface MonitorImageItem 
    : MonitorItem
  {
    void SetImageMapper(Func<Object, Option<int>> imageMapper);
    Func<Object, Option<int>> GetImageMapper();

    bool HiddenIfValueIsNone { get; set; }
    int DefaultIndexIfValueIsNone { get; set; }

    Option<int> GetImageIndex();
    void SetImageIndex(Option<int> imageIndex);
	}

  public static class MonitorImageItemBase
  {
    /// <summary>
    /// An unboxing cast needs an exact int, so a boxed long or double given to this mapper throws
    /// InvalidCastException.
    /// </summary>
    public static Func<Object, Option<int>> DefaultImageMapper()
    {
        return (value) =>
        {
          // The value is never null here, because FindImageIndex calls the mapper only for
          // non-null values.
          if (isOptionType(value))
            return extractFromOption(value);
          else
            return Option<int>.Some((int)value);
        };
    }

    private static bool isOptionType(Object value)
    {
      Type valueType = value.GetType();
      if (!valueType.IsGenericType)
        return false;
      else
        return valueType.GetGenericTypeDefinition()
            == typeof(Option<>);
    }

    private static Option<int> extractFromOption(Object value)
    {
      object tentative = Option<int>.get(value);
      // A null from the Option helper means an empty option, and it becomes None.
      if (tentative != null)
        return Option<int>.Some((int)tentative);
      else
        return Option<int>.None();
    }

    public static Option<int> FindImageIndex(
      this MonitorImageItem item,
      Object value)
    {
      Func<Object, Option<int>> imageMapper =
        item.GetImageMapper();

      Option<int> imageIndex = Option<int>.None();
      if (imageMapper == null)
        imageMapper = MonitorImageItemBase.DefaultImageMapper();

      // A missing property and a null property value both come back as null, and both lead to
      // None.
      Object itemValue = 
        PropertyValueGetter.GetPropValue(
            value, item.MonitorItemName);
      
      if (itemValue != null)
        imageIndex = imageMapper(itemValue);
      else
        imageIndex = Option<int>.None();

      // The default index is returned even if it lies outside the images list. MonitorImageControl
      // checks the range when it shows the image.
      if (imageIndex.isEmpty() && (!item.HiddenIfValueIsNone))
        imageIndex = Option<int>.Some(
          item.DefaultIndexIfValueIsNone);

      return imageIndex;
    }
  }
}
