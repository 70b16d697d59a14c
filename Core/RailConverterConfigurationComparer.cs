/*
 * Orders converter configurations the way DCDCConverterComparer orders converters, by building a
 * converter object from each configuration and delegating to that comparer. The rail-master list
 * passed to the constructor goes to that comparer.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;
using System.Collections.Generic;

namespace Melmetix.Core
{
    public class RailConverterConfigurationComparer : IComparer<RailConverterConfiguration>
    {
        private List<RailMaster> railMasters;
        private DCDCConverterComparer comparer;
        public RailConverterConfigurationComparer(List<RailMaster> railMasters)
        {
            this.railMasters = railMasters;
            this.comparer = new DCDCConverterComparer(railMasters);
        }

        public int Compare(RailConverterConfiguration lop, RailConverterConfiguration rop)
        {
            DCDCConverter ileft = CreateFakeConverter(lop);
            DCDCConverter iright = CreateFakeConverter(rop);
            return comparer.Compare(ileft, iright);
        }

        /// <summary>
        /// Marks the converter as connected and online and derives phases A and B from the two
        /// DDCConfig values through RailPhase.FromDDCConfig, so the comparer sees each
        /// configuration as a working device.
        /// </summary>
        private DCDCConverter CreateFakeConverter(RailConverterConfiguration config)
        {
            return new DCDCConverter()
            {
                Connected = true,
                Online = true,
                SlaveAddress = Op.Some(config.SlaveAddress),
                PhaseA = RailPhase.FromDDCConfig(Op.Some(config.DDCConfigA)),
                PhaseB = RailPhase.FromDDCConfig(Op.Some(config.DDCConfigB)),
                UserGlobalConfiguration = Op.Some(config.UserGlobalConfig)
            };
        }
    }
}
