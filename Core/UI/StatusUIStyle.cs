/*
 * Maps a status to border styling: connected and online gives lime, connected but offline gives
 * red, anything else light grey, and expanded items get thickness 3 instead of 1.
 */
using System.Drawing;

namespace Melmetix.Core.UI
{
    public class StatusUIStyle
    {
        public const int THICK_BORDER = 3;
        public const int NORMAL_BORDER = 1;

        public static Color BorderColor(bool isOnline, bool isConnected)
        {
            if (isConnected && isOnline)
            {
                return Color.Lime;
            }
            if (isConnected && (isOnline == false))
            {
                return Color.Red;
            }
            // Every disconnected state ends here, whatever isOnline says.
            return Color.FromArgb(204, 204, 204);
        }

        public static int Thickness(bool isExpanded)
        {
            return isExpanded ? THICK_BORDER : NORMAL_BORDER;
        }
    }
}
