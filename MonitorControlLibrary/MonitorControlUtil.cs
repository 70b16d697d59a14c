/*
 * Turns a control that implements MonitorItem into a general two-argument update callback.
 */
using System;
using System.Windows.Forms;

namespace Melmetix.MonitorControlLibrary
{
  public class MonitorControlUtil
  {
    public Action<object, object> UpdateHandler() 
    {
      // The cast throws InvalidCastException if the object passed as control is not a MonitorItem.
      return (control, value) =>
        {
          MonitorItem item = (MonitorItem)control;
          item.update(value);
        };
    }
  }
}
