/*
 * Page selectors; BOTH is 0xFF rather than 2, so the values are not contiguous.
 */
namespace Melmetix.Core.Entity
{
    public enum Page
    {
        PAGE_0 = 0x00,
        PAGE_1 = 0x01,
        BOTH = 0xFF,
    }
}
