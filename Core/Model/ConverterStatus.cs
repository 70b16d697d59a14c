/*
 * Maps connection, online and expanded flags to a Status value that also serves as an image index.
 * When connected, online sets bit 1 and expanded sets bit 0, so the OR yields 0 to 3 in the enum's
 * order; online and not expanded gives 2, Online_Normal. When not connected, both flags are
 * ignored and the result is Unconnected, 4.
 */
namespace Melmetix.Core.Model
{
    public class ConverterStatus
    {
        public enum Status
        {
            Offline_Normal = 0,
            Offline_Expanded = 1,
            Online_Normal = 2,
            Online_Expanded = 3,
            Unconnected = 4
        }

        public const int ONLINE_FLAG = 1 << 1;
        public const int EXPANDED_FLAG = 1 << 0;

        public static Status get(bool online, bool expanded, bool connected = true)
        {
            if (connected == true)
            {
                return (Status)ConnectedStatusIndex(online, expanded);
            }
            else
            {
                return Status.Unconnected;
            }
        }

        private static int ConnectedStatusIndex(bool online, bool expanded)
        {
            return StatusFlag(ONLINE_FLAG, online) | StatusFlag(EXPANDED_FLAG, expanded);
        }

        private static int StatusFlag(int flag, bool isTrue)
        {
            return isTrue ? flag : 0;
        }

        public static int getImageIndex(bool online, bool expanded, bool connected = true)
        {
            return (int) get(online, expanded, connected);
        }
    }
}
