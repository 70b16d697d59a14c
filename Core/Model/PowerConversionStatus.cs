/*
 * Three enablement levels, with PartiallyEnabled between Disabled and Enabled.
 */
namespace Melmetix.Core.Model
{
    public enum PowerConversionStatus
    {
        Disabled = 0,
        PartiallyEnabled = 1,
        Enabled = 2,
    }
}
