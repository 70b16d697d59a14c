/*
 * Converts a page to and from one byte; unmarshal reads only the first byte of data.
 */
namespace Melmetix.Core
{
    public class PageMarshaler
    {
        public static byte[] marshal(Entity.Page page)
        {
            return new byte[] { (byte)page };
        }

        public static Entity.Page unmarshal(byte[] data)
        {
            return (Entity.Page)data[0];
        }
    }
}
