/*
 * Holds groups of monitor items and ways to combine them and rename them with a prefix. Append
 * returns new lists and leaves the source lists as they were. The prefix methods change
 * MonitorItemName on the item objects themselves.
 */
using System;
using System.Collections.Generic;
using Melmetix.Util;

namespace Melmetix.MonitorControlLibrary
{
  public interface MonitorItemGroup
  {
    MonitorItemList MonitorItems { get; }
  }

  public class MonitorItemList
  {
    private List<MonitorItem> items;

    /// <summary>
    /// The list is stored by reference, so later changes by the caller show up in this
    /// MonitorItemList.
    /// </summary>
    public MonitorItemList(List<MonitorItem> items)
    {
      this.items = items;
    }
    
    public MonitorItemList(params MonitorItem[] items)
    {
      this.items = new List<MonitorItem>(items);
    }

    public List<MonitorItem> Items
    {
      get { return items; }
    }

    /// <summary>
    /// The prefix is added with no separator: prefix "a" and name "b" give "ab".
    /// </summary>
    public void PrefixItemNamesWith(String prefix)
    {
      foreach (MonitorItem item in items)
      {
        item.MonitorItemName = 
          prefix + item.MonitorItemName;
      }
    }

    /// <summary>
    /// Only the list is copied; the item objects are shared. Their names therefore change as seen
    /// through this list too, and calling it twice adds the prefix twice.
    /// </summary>
    public MonitorItemList PrefixedItemNamesWith(String prefix)
    {
      List<MonitorItem> copyItems = new List<MonitorItem>();
      copyItems.AddRange(items);
      foreach (MonitorItem item in copyItems)
      {
        string addedDot = 
          addOrRemoveDot(prefix, item.MonitorItemName);

        item.MonitorItemName = addedDot +
          item.MonitorItemName;
      }

      return new MonitorItemList(copyItems);
    }

    /// <summary>
    /// Worked cases: ("a", "b") gives "a." for "a.b"; ("a.", "") gives "a"; ("a.", "b") and ("a",
    /// "") leave the prefix as it is. A null itemName throws NullReferenceException.
    /// </summary>
    private string addOrRemoveDot(string prefix, string itemName)
    {
      bool emptyName = itemName.Equals("");
      bool endsWithDot = prefix.EndsWith(".");
      if (emptyName && endsWithDot)
        return prefix.Remove(prefix.Length - 1);
      else if ((!emptyName) && (!endsWithDot))
        return prefix + ".";
      else
        return prefix;
    }

    public MonitorItemList Append(MonitorItem item)
    {
      return new MonitorItemList(
          new List<MonitorItem>(items) { item });
    }

    public MonitorItemList Append(MonitorItemList list)
    {
      List<MonitorItem> copyItems =
        new List<MonitorItem>(items);
      copyItems.AddRange(list.Items);
      return new MonitorItemList(copyItems);
    }

    public void ForEach(Action<MonitorItem> action)
    {
      foreach (MonitorItem item in items)
        action(item);
    }
  }
}
