/*
 * Severity levels whose integer values rise from NORMAL 0 to FAULT 2.
 */
namespace Melmetix.Core.Entity
{
    public enum FaultLevel
    {
        NORMAL = 0,
        WARNING = 1,
        FAULT = 2,
    }
}
