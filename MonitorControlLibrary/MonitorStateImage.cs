/*
 * A serializable holder for one image in a MonitorImageControl's Images list.
 */
using System.Drawing;

namespace Melmetix.MonitorControlLibrary
{
  [System.Serializable]
  public class MonitorStateImage
  {
    private Image picture;

    public MonitorStateImage()
    {
    }

    public Image Picture
    {
      get { return picture; }
      set { picture = value; }
    }
  }
}
