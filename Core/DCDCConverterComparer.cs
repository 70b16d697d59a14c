using System;
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
  /// <summary>
  /// Order: connected converters first, then phase A rail position in railMasters, then master
  /// before non-master, then slave address.
  /// </summary>
  public class DCDCConverterComparer : IComparer<DCDCConverter>
  {

    private List<RailMaster> railMasters;

    public DCDCConverterComparer(List<RailMaster> railMasters)
    {
      this.railMasters = railMasters;
    }

    private static int LESS_THAN = -1;
    private static int MORE_THAN = 1;
    private static int EQUALS = 0;

    public int Compare(DCDCConverter lop, DCDCConverter rop)
    {
      Option<int> leftRailMasterIndex = findRailMasterIndex(lop);
      Option<int> rightRailMasterIndex = findRailMasterIndex(rop);
      // Every candidate key is computed up front; the chain below returns the first one that
      // decides.
      Option<int> orderByConnectedness = this.orderByConnectedness(lop, rop);
      Option<int> orderByRail = this.orderByRail(leftRailMasterIndex, rightRailMasterIndex);
      Option<bool> isOrderByRailDefined = orderByRail.map(x => x != EQUALS);
      bool orderByRailOption = isOrderByRailDefined.getOrElse(false);
      Option<int> orderBySlaveAddress = this.orderBySlaveAddress(lop, rop);
      bool isOrderBySlaveAddressDefined = orderBySlaveAddress.isDefined();
      Option<bool> precedeByMasterOption = this.precedeByMaster(lop, rop);
      bool precedeByMasterOptionDefined = precedeByMasterOption.isDefined();

      if (lop.Equals(rop))
      {
        return EQUALS;
      }
      else if (orderByConnectedness.isDefined())
      {
        return orderByConnectedness.get();
      }
      else if (orderByRail.isEmpty())
      {
        if (isOrderBySlaveAddressDefined) 
        {
          return orderBySlaveAddress.get();
        } else {
          return LESS_THAN;
        }
      }
      else if (orderByRailOption)
      {
        return orderByRail.get();
      }
      else if (precedeByMasterOptionDefined && precedeByMasterOption.get()) 
      {
        return LESS_THAN;
      }
      else if (precedeByMasterOptionDefined && !precedeByMasterOption.get())
      {
        return MORE_THAN;
      }
      else if (isOrderBySlaveAddressDefined)
      {
        return orderBySlaveAddress.get();
      }
      else
      {
        return LESS_THAN;
      }
    }

    /// <summary>
    /// Index of the rail master whose rail equals phase A's rail. None when PhaseA is absent or its
    /// rail is not listed.
    /// </summary>
    private Option<int> findRailMasterIndex(DCDCConverter converter)
    {
      return converter.PhaseA.flatMap(p =>
      {
        Rail rail = p.Rail;
        return findRail(rail);
      });
    }

    private Option<int> findRail(Rail rail)
    {
      Option<int> index = Option<int>.None();

      // If a rail appears twice, the first index wins.
      for (int aux = 0; aux < this.railMasters.Count; aux++)
      {
        if (this.railMasters[aux].Rail.Equals(rail))
        {
          index = Option<int>.Some(aux);
          break;
        }
      }

      return index;
    }

    /// <summary>
    /// Returns None if lop.Connected == rop.Connected == true.
    /// Returns EQUALS if neither is connected.
    /// 
    /// By Design:
    /// If rop.Connected is true and lop.Connected is false, it simply returns MORE_THAN
    /// If lop.Connected is true and rop.Connected is false, it simply returns LESS_THAN
    /// </summary>
    /// <param name="lop"> </param>
    /// <param name="rop"> </param>
    /// <returns> </returns>
    private Option<int> orderByConnectedness(DCDCConverter lop, DCDCConverter rop)
    {

      if (lop.Connected && rop.Connected)
      {
        return Op.None<int>();
      }
      else if ((!lop.Connected) && rop.Connected)
      {
        return Op.Some(MORE_THAN);
      }
      else if (lop.Connected)
      {
        return Op.Some(LESS_THAN);
      }
      else
      {
        return Op.Some(EQUALS);
      }
    }

    /// <summary>
    /// Orders two optional indexes so that the smaller index comes first and None comes last.
    /// 
    /// E.g. (None, 0) = MORE_THAN
    ///      (0, 1)    = LESS_THAN
    ///      (None, None) = None
    ///  Equals is only for when the indexes have equal values. 
    /// </summary>
    /// <param name="lIndex"> </param>
    /// <param name="rIndex"> </param>
    /// <returns> orderByRail </returns>
    private Option<int> orderByRail(Option<int> lIndex, Option<int> rIndex)
    {
      if (lIndex.isEmpty() && rIndex.isEmpty())
      {
        return Op.None<int>();
      }
      else if (lIndex.isDefined() && rIndex.isEmpty())
      {
        return Op.Some(LESS_THAN);
      }
      else if (lIndex.isEmpty() && rIndex.isDefined())
      {
        return Op.Some(MORE_THAN);
      }
      else
      {
        // Both indexes are known, so the lower index sorts first.
        return this.order(lIndex.get(), rIndex.get(), (x, y) => x < y);
      }
    }

    /// <summary>
    /// Orders x and y so that x is before y if and only if x is less than y. Always returns Some.
    /// </summary>
    /// <param name="x"> </param>
    /// <param name="y"> </param>
    /// <param name="lessThan"> </param>
    /// <returns> Some </returns>
    private Option<int> order<T>(T x, T y, Func<T, T, bool> lessThan)
    {
      if (lessThan(x, y))
      {
        return Op.Some(LESS_THAN);
      }
      else if (lessThan(y, x))
      {
        return Op.Some(MORE_THAN);
      }
      else
      {
        return Op.Some(EQUALS);
      }

    }

    /// <summary>
    /// Orders lop.SlaveAddress to rop.SlaveAddress such that Some has preference over None, and a smaller value has preference over a bigger value </summary>
    /// <returns> orderBySlaveAddress </returns>
    private Option<int> orderBySlaveAddress(DCDCConverter lop, DCDCConverter rop)
    {
      if (lop.SlaveAddress.isEmpty() && rop.SlaveAddress.isEmpty())
      {
        return Op.None<int>();
      }
      else if (lop.SlaveAddress.isDefined() && rop.SlaveAddress.isEmpty())
      {
        return Op.Some(LESS_THAN);
      }
      else if (lop.SlaveAddress.isEmpty() && rop.SlaveAddress.isDefined())
      {
        return Op.Some(MORE_THAN);
      }
      else
      {
        // Addresses are compared as unsigned bytes.
        return this.order(lop.SlaveAddress.get(), rop.SlaveAddress.get(), (byte x, byte y) => x < y);
      }
    }

    /**
      
       * Orders the objects so that if only one is a master, then that comes before the other.
       * If neither or both are master, the result is empty.
       *
       * @param lop
       * @param rop
       * @return
       
       */

    private Option<bool> precedeByMaster(DCDCConverter lop, DCDCConverter rop)
    {
      if (lop.IsMaster && !rop.IsMaster)
      {
        return Op.Some(true);
      }
      else if (!lop.IsMaster && rop.IsMaster)
      {
        return Op.Some(false);
      }
      else
      {
        return Op.None<bool>();
      }
    }
  }
}
