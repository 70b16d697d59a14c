/*
 * Reads the DDC configuration for both pages of one PMBus device. It hands PMBusService.Execute a
 * four-step procedure: select page 0, read its config, select page 1, read its config.
 */
using System;
using System.Collections.Generic;
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
  public class DDCConfigReaderImpl : DDCConfigReader
  {
    /// <summary>
    /// read(pmbus, slaveAddress, onError) -> DDCConfigurations for page 0 and page 1 </summary>
    /// <param name="onError"> </param>
    /// <returns> DDCConfigurations read from the target </returns>
    public DDCConfigurations read(PMBusService pmbus, byte slaveAddress, OnErrorAction onError)
    {
      DDCConfigurations configs = new DDCConfigurations();
      // The read steps write their results into configs while Execute runs, so configs is filled
      // in as a side effect. A page whose read step does not assign keeps the None set by the
      // default constructor.
      List<Func<Option<object>>> detectProcedure = CreateDetectProcedure(pmbus, slaveAddress, onError, configs);
      pmbus.Execute(PMBusTarget.create(slaveAddress), detectProcedure, onError);
      return configs;
    }

    private static List<Func<Option<object>>> CreateDetectProcedure(PMBusService pmbus, byte slaveAddress, OnErrorAction onError, DDCConfigurations configs)
    {
      PMBusTarget targetA = PMBusTarget.create(slaveAddress, Page.PAGE_0);
      PMBusTarget targetB = PMBusTarget.create(slaveAddress, Page.PAGE_1);
      return new List<Func<Option<object>>>() { () => pmbus.SelectPage(targetA, onError), () =>
      {
          configs.Config0 = pmbus.readDDCConfig(targetA, onError);
          return configs.Config0.upcast();
      }, () => pmbus.SelectPage(targetB, onError), () =>
      {
          configs.Config1 = pmbus.readDDCConfig(targetB, onError);
          return configs.Config1.upcast();
      } };
    }
  }
}
