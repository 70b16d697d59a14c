/*
 * Builds DCDCConverter presets for the supported rail layouts. Every connected preset starts from
 * createConnectedConverter; the layout-specific creators then set the output type, the two rail
 * phases and a clock setting. The 4-, 6- and 8-phase masters and slaves share the createMaster and
 * createSlave helpers, which differ in clock source and output type and take the two phase IDs
 * their callers pick.
 */
using Melmetix.Core.Entity;
using Melmetix.Util;

namespace Melmetix.Core
{
  public class DCDCConverterFactory
  {
    /// <summary>
    /// Does not go through createConnectedConverter, so Connected, Online and SlaveAddress are left
    /// as the constructor sets them.
    /// </summary>
    public static DCDCConverter createUnconnected()
    {
      return new DCDCConverter();
    }

    /// <summary>
    /// One converter driving two separate single-phase rails, built from railIdA and railIdB, each
    /// at phase 0.
    /// </summary>
    public static DCDCConverter create1PhaseConverter(byte slaveAddress, int railIdA, int railIdB)
    {
      DCDCConverter converter = createConnectedConverter(slaveAddress);
      Rail railA = Rail.create1PhaseRail(railIdA);
      Rail railB = Rail.create1PhaseRail(railIdB);
      UserGlobalConfig userGlobalConfig = new UserGlobalConfig(SyncIoControl.INTERNAL_CLOCK);

      converter.OutputType = OutputType.TWO;
      converter.PhaseA = Option<RailPhase>.Some(new RailPhase(railA, 0));
      converter.PhaseB = Option<RailPhase>.Some(new RailPhase(railB, 0));
      converter.UserGlobalConfiguration = Option<UserGlobalConfig>.Some(userGlobalConfig);

      return converter;
    }

    /// <summary>
    /// Base for every other creator; DCDCConverterComparer orders converters with Connected true
    /// before unconnected ones.
    /// </summary>
    public static DCDCConverter createConnectedConverter(byte slaveAddress)
    {
      return new DCDCConverter
      {
        Connected = true,
        Online = true,
        SlaveAddress = Option<byte>.Some(slaveAddress)
      };
    }

    /// <summary>
    /// Both outputs feed one two-phase rail as its phases 0 and 1.
    /// </summary>
    public static DCDCConverter create2PhaseConverter(byte slaveAddress, int railId)
    {
      DCDCConverter converter = createConnectedConverter(slaveAddress);
      Rail rail = Rail.create2PhaseRail(railId);
      UserGlobalConfig userGlobalConfig = new UserGlobalConfig(SyncIoControl.INTERNAL_CLOCK);

      converter.OutputType = OutputType.ONE;
      converter.PhaseA = Option<RailPhase>.Some(new RailPhase(rail, 0));
      converter.PhaseB = Option<RailPhase>.Some(new RailPhase(rail, 1));
      converter.UserGlobalConfiguration = Option<UserGlobalConfig>.Some(userGlobalConfig);

      return converter;
    }

    /// <summary>
    /// A master takes phase 0 and the phase halfway round its rail: 0 and 2 of 4 here, 0 and 3 of
    /// 6, 0 and 4 of 8.
    /// </summary>
    public static DCDCConverter create4PhaseMaster(byte slaveAddress, int railId)
    {
      return createMaster(slaveAddress, Rail.create4PhaseRail(railId), 0, 2);
    }

    private static DCDCConverter createMaster(byte slaveAddress, Rail rail, int phaseIdA, int phaseIdB)
    {
      DCDCConverter converter = createConnectedConverter(slaveAddress);
      UserGlobalConfig userGlobalConfig = new UserGlobalConfig(SyncIoControl.INTERNAL_CLOCK_AND_OUTPUT_INTERNAL_CLOCK);

      converter.OutputType = OutputType.ONE;
      converter.PhaseA = Option<RailPhase>.Some(new RailPhase(rail, phaseIdA));
      converter.PhaseB = Option<RailPhase>.Some(new RailPhase(rail, phaseIdB));
      converter.UserGlobalConfiguration = Option<UserGlobalConfig>.Some(userGlobalConfig);

      return converter;
    }

    public static DCDCConverter create4PhaseSlave(byte slaveAddress, int railId)
    {
      return createSlave(slaveAddress, Rail.create4PhaseRail(railId), 1, 3);
    }

    /// <summary>
    /// Slaves use an external clock and output type MERGED; phase IDs are used as given, with no
    /// range check.
    /// </summary>
    private static DCDCConverter createSlave(byte slaveAddress, Rail rail, int phaseIdA, int phaseIdB)
    {
      DCDCConverter converter = createConnectedConverter(slaveAddress);
      UserGlobalConfig userGlobalConfig = new UserGlobalConfig(SyncIoControl.EXTERNAL_CLOCK);

      converter.OutputType = OutputType.MERGED;
      converter.PhaseA = Option<RailPhase>.Some(new RailPhase(rail, phaseIdA));
      converter.PhaseB = Option<RailPhase>.Some(new RailPhase(rail, phaseIdB));
      converter.UserGlobalConfiguration = Option<UserGlobalConfig>.Some(userGlobalConfig);

      return converter;
    }

    public static DCDCConverter create6PhaseMaster(byte slaveAddress, int railId)
    {
      return createMaster(slaveAddress, Rail.create6PhaseRail(railId), 0, 3);
    }

    /// <summary>
    /// The second phase is offset by half of six: phaseId 1 gives phases 1 and 4, beside the
    /// master's 0 and 3.
    /// </summary>
    public static DCDCConverter create6PhaseSlave(byte slaveAddress, int railId, int phaseId)
    {
      return createSlave(slaveAddress, Rail.create6PhaseRail(railId), phaseId, phaseId + 3);
    }

    public static DCDCConverter create8PhaseMaster(byte slaveAddress, int railId)
    {
      return createMaster(slaveAddress, Rail.create8PhaseRail(railId), 0, 4);
    }

    /// <summary>
    /// Same half-rail offset with four: phaseId 2 gives phases 2 and 6.
    /// </summary>
    public static DCDCConverter create8PhaseSlave(byte slaveAddress, int railId, int phaseId)
    {
      return createSlave(slaveAddress, Rail.create8PhaseRail(railId), phaseId, phaseId + 4);
    }
  }
}
