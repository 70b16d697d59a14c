/*
 * A PictureBox that shows one image out of its Images list, picked by an index worked out from a
 * monitored value. update finds the index through FindImageIndex from MonitorImageItemBase, shows
 * that image, and then calls the after-update callback. An empty index, or one outside the list,
 * falls back to DefaultIndexIfValueIsNone. If HiddenIfValueIsNone is set, or that default is also
 * out of range, the control is hidden. All changes to Image and Visible go through PerformSafely,
 * so update can be called from a worker thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melmetix.Util;

namespace Melmetix.MonitorControlLibrary
{
  public class MonitorImageControl 
    : PictureBox
    , MonitorImageItem
  {
    private string monitorItemName = "name";

    /// <summary>
    /// Holds the last index from update or SetImageIndex, even if it was out of range when it was
    /// shown.
    /// </summary>
    private Option<int> imageIndex = Option<int>.None();
    /// <summary>
    /// Stays null until SetImageMapper is called, and FindImageIndex then uses the default mapper.
    /// </summary>
    private Func<Object, Option<int>> imageMapper;

    private bool hiddenIfValueIsNone = true;
    private int defaultIndexIfValueIsNone = 0;

    private List<MonitorStateImage> images = new List<MonitorStateImage>();
    /// <summary>
    /// The default is a no-op, so update can always call it. After SetOnAfterUpdate(null), update
    /// throws.
    /// </summary>
    private Action<MonitorItem, object> onAfterUpdate 
      = (item, value) => { };

    private System.ComponentModel.IContainer components = null;


    public MonitorImageControl()
    {
      InitializeComponent();
    }
    
    public string MonitorItemName
    {
      get { return monitorItemName; }
      set { monitorItemName = value; }
    }

    public bool HiddenIfValueIsNone
    {
      get { return hiddenIfValueIsNone; }
      set { hiddenIfValueIsNone = value; }
    }

    public int DefaultIndexIfValueIsNone
    {
      get { return defaultIndexIfValueIsNone; }
      set { defaultIndexIfValueIsNone = value; }
    }

    /// <summary>
    /// Content serialization makes the designer save the entries of the list instead of replacing
    /// the list itself.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public List<MonitorStateImage> Images
    {
      get { return images; }
      set { images = value; }
    }

    public void SetImageMapper(Func<Object, Option<int>> imageMapper)
    {
      this.imageMapper = imageMapper;
    }

    public Func<Object, Option<int>> GetImageMapper()
    {
      return imageMapper;
    }

    public Option<int> GetImageIndex()
    {
      return imageIndex;
    }

    public void SetImageIndex(Option<int> imageIndex)
    {
      this.imageIndex = imageIndex;
      updateImageWithIndex(imageIndex);
    }
 
    public void SetOnAfterUpdate(Action<MonitorItem, object> onAfterUpdate)
    {
      this.onAfterUpdate = onAfterUpdate;
    }

    public void update(object value)
    {
      imageIndex = this.FindImageIndex(value);
      updateImageWithIndex(imageIndex);
      // This runs on the calling thread, after the synchronous Invoke inside PerformSafely has
      // returned.
      onAfterUpdate(this, value);
    }

    private void updateImageWithIndex(Option<int> imageIndex)
    {
      if (imageIndex.isEmpty())
        updateUnavailableValue();
      else
        showImageAtIndex(imageIndex.get());
    }

    private void updateUnavailableValue()
    {
      // With Images.Count 3, HiddenIfValueIsNone false and default 1, the image at 1 is shown.
      // With a default of 3 or -1, the control is hidden instead.
      if (hiddenIfValueIsNone || defaultIndexIfValueIsNone < 0 || defaultIndexIfValueIsNone >= images.Count)
        this.PerformSafely(() => this.Visible = false);
      else
        showImageAtIndex(defaultIndexIfValueIsNone);
    }

    private void showImageAtIndex(int imageIndex)
    {
      // Both bounds are checked because a mapper or SetImageIndex may give any int, for example 5
      // with three images.
      if (imageIndex < images.Count && imageIndex >= 0)
      {
        this.PerformSafely(() =>
        {
          this.Image = images[imageIndex].Picture;
          this.Visible = true;
        });
      }
      else
      {
        // This cannot loop back here. updateUnavailableValue calls showImageAtIndex again only
        // with a default index that it has already checked to be in range.
        updateUnavailableValue();
      }
    }

    protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

  }
}
