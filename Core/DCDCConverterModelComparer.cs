/*
 * Orders DCDCConverterModel items by passing each pair's Converter to one DCDCConverterComparer
 * built from the rail masters, so models sort exactly as their converters do.
 */
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Core.Model;

namespace Melmetix.Core
{
  public class DCDCConverterModelComparer : IComparer<DCDCConverterModel>
  {
    private readonly DCDCConverterComparer comparer;

    public DCDCConverterModelComparer(List<RailMaster> railMasters)
    {
      this.comparer = new DCDCConverterComparer(railMasters);
    }

    public int Compare(DCDCConverterModel lop, DCDCConverterModel rop)
    {
      return this.comparer.Compare(lop.Converter, rop.Converter);
    }
  }
}
