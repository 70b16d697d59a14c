using Melmetix.Util;

namespace Melmetix.Core
{
  /// <summary>
  /// Holds the DDC configuration of page 0 and page 1 of one device. None means that page was not
  /// read.
  /// </summary>
  public class DDCConfigurations
  {
    private Option<DDCConfig> config0;
    private Option<DDCConfig> config1;

    public DDCConfigurations() : this(Option<DDCConfig>.None(), Option<DDCConfig>.None())
    {
    }

    /// <summary>
    /// DDCConfigurations(config0, config1): where config0 is the page 0 config and config1 is the page 1 config </summary>
    /// <param name="config0"> configuration for page 0 </param>
    /// <param name="config1"> configuration for page 1 </param>
    public DDCConfigurations(Option<DDCConfig> config0, Option<DDCConfig> config1)
    {
      this.config0 = config0;
      this.config1 = config1;
    }

    public Option<DDCConfig> Config0
    {
      get { return config0; }
      set { config0 = value; }
    }

    public Option<DDCConfig> Config1
    {
      get { return config1; }
      set { config1 = value; }
    }
  }
}
