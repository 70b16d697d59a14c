/*
 * Output arrangement choices for a converter, from NONE 0 to MERGED 3.
 */
namespace Melmetix.Core.Entity
{
    public enum OutputType
    {
        NONE = 0,
        ONE = 1,
        TWO = 2,
        MERGED = 3,
    }
}
