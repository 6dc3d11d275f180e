/*
 * Lets the user choose an overlay image file and one of nine positions, and previews where that
 * image would sit on the presenter screen. Changing the file name reloads the image and redraws
 * the preview. Checking a position redraws the preview. Resizing the preview panel restarts a
 * one-second timer, which then rebuilds the preview bitmap at the new size. OK is enabled only
 * while an image is loaded, and FileName returns empty when no image is loaded.
 */
namespace PresentationMode
{
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Windows.Forms;

   public partial class SetOverlayImageForm : Form
   {
      /// <summary>
      /// ImagePosition reads and writes through this map, so setting a position that has no entry
      /// here throws KeyNotFoundException.
      /// </summary>
      Dictionary<OverlayImagePosition, RadioButton> _RadioButtons;
      /// <summary>
      /// The overlay image that is currently loaded, or null. It is disposed and replaced on every
      /// file name change.
      /// </summary>
      Bitmap _Image;
      /// <summary>
      /// The bitmap shown in pbExample. It is created at the picture box's size on first use, and
      /// disposed and set to null by the timer so the next redraw uses the new size.
      /// </summary>
      Bitmap _Example;

      public SetOverlayImageForm()
      {
         InitializeComponent();

         _RadioButtons = new Dictionary<OverlayImagePosition, RadioButton>();
         _RadioButtons[OverlayImagePosition.TopLeft] = rbTopLeft;
         _RadioButtons[OverlayImagePosition.TopCenter] = rbTopCenter;
         _RadioButtons[OverlayImagePosition.TopRight] = rbTopRight;
         _RadioButtons[OverlayImagePosition.CenterLeft] = rbCenterLeft;
         _RadioButtons[OverlayImagePosition.Center] = rbCenter;
         _RadioButtons[OverlayImagePosition.CenterRight] = rbCenterRight;
         _RadioButtons[OverlayImagePosition.BottomLeft] = rbBottomLeft;
         _RadioButtons[OverlayImagePosition.BottomCenter] = rbBottomCenter;
         _RadioButtons[OverlayImagePosition.BottomRight] = rbBottomRight;
      }

      public string FileName
      {
         get
         {
            // A typed name that could not be loaded as an image is reported as empty.
            if (_Image == null) return string.Empty;
            else return eFileName.Text.Trim();
         }
         set
         {
            eFileName.Text = (value ?? string.Empty).Trim();
         }
      }

      public OverlayImagePosition ImagePosition
      {
         get
         {
            // Returns the key of the first checked button. If none is checked, it falls back to
            // BottomRight, which is also the designer's initial choice.
            foreach (var pair in _RadioButtons)
               if (pair.Value.Checked)
                  return pair.Key;

            return OverlayImagePosition.BottomRight;
         }
         set
         {
            // Checking the button raises CheckedChanged, which redraws the preview.
            _RadioButtons[value].Checked = true;
         }
      }

      private void rbPosition_CheckedChanged(object sender, EventArgs e)
      {
         AdjustExample();
      }

      private void btSelectFile_Click(object sender, EventArgs e)
      {
         // Assigning eFileName.Text below raises TextChanged, which loads the image and updates
         // the labels.
         dlgSelectFile.FileName = eFileName.Text.Trim();
         if (dlgSelectFile.ShowDialog() == DialogResult.OK)
            eFileName.Text = dlgSelectFile.FileName;
      }

      private void eFileName_TextChanged(object sender, EventArgs e)
      {
         var fileName = eFileName.Text.Trim();
         var informationText = "No image selected";

         // Image.FromFile keeps the file locked until the image is disposed, so the old image is
         // released before any reload.
         if (_Image != null)
         {
            _Image.Dispose();
            _Image = null;
         }

         if (fileName.Length > 0 && System.IO.File.Exists(fileName))
            try
            {
               // GDI+ reports an unreadable image format as OutOfMemoryException, and a non-Bitmap
               // result becomes null. Both cases leave _Image null and are treated as no image.
               _Image = Image.FromFile(fileName) as Bitmap;
            }
            catch (OutOfMemoryException)
            {
            }

         if (_Image != null)
            informationText = string.Format("Image is {0} x {1} pixels", _Image.Width, _Image.Height);

         lblImageInformation.Text = informationText;

         AdjustExample();
         btOK.Enabled = (_Image != null);
      }

      private void paExample_Resize(object sender, EventArgs e)
      {
         // Turning the timer off and on restarts its interval, so the rebuild runs only 1000 ms
         // after the last resize.
         timerAdjustExample.Enabled = false;
         timerAdjustExample.Enabled = true;
      }

      private void timerAdjustExample_Tick(object sender, EventArgs e)
      {
         // Stops the timer so each burst of resizes rebuilds the preview once.
         timerAdjustExample.Enabled = false;

         if (_Example != null)
         {
            _Example.Dispose();
            _Example = null;
         }

         AdjustExample();
      }

      private void AdjustExample()
      {
         if (_Example == null)
         {
            _Example = new Bitmap(pbExample.Width, pbExample.Height);
            pbExample.Image = _Example;
         }

         // PresenterScreenIndex must be a valid index into AllScreens, or this throws.
         var screenSize = System.Windows.Forms.Screen.AllScreens[ApplicationSettings.Current.PresenterScreenIndex].Bounds.Size;

         var innerSize = Utilities.ShrinkSize(screenSize, _Example.Size);

         using (var graphics = Graphics.FromImage(_Example))
         {
            graphics.Clear(Color.Transparent);
            // Centers the white screen rectangle. For example, a 353x228 preview with a 353x199
            // inner size gives left 0 and top 14.
            var left = (_Example.Width - innerSize.Width) / 2;
            var top = (_Example.Height - innerSize.Height) / 2;
            graphics.FillRectangle(Brushes.White, new Rectangle(left, top, innerSize.Width, innerSize.Height));

            if (_Image != null)
            {
               // Gives screen pixels per preview pixel, and is used for both axes. For example,
               // with a 1920-wide screen and a 353-wide inner area the factor is about 5.439, so
               // an 800x600 image is drawn at 147x110.
               var scaleFactor = System.Convert.ToDouble(screenSize.Width) / innerSize.Width;

               var imageWidth = System.Convert.ToInt32(_Image.Width / scaleFactor);
               var imageHeight = System.Convert.ToInt32(_Image.Height / scaleFactor);

               //Calculate position on inner
               switch (this.ImagePosition)
               {
                  // These offsets are relative to the inner rectangle. They go negative when the
                  // scaled image is larger than that rectangle.
                  case OverlayImagePosition.TopLeft:
                     left = 0;
                     top = 0;
                     break;
                  case OverlayImagePosition.TopCenter:
                     left = (innerSize.Width - imageWidth) / 2;
                     top = 0;
                     break;
                  case OverlayImagePosition.TopRight:
                     left = innerSize.Width - imageWidth;
                     top = 0;
                     break;
                  case OverlayImagePosition.CenterLeft:
                     left = 0;
                     top = (innerSize.Height - imageHeight) / 2;
                     break;
                  case OverlayImagePosition.Center:
                     left = (innerSize.Width - imageWidth) / 2;
                     top = (innerSize.Height - imageHeight) / 2;
                     break;
                  case OverlayImagePosition.CenterRight:
                     left = innerSize.Width - imageWidth;
                     top = (innerSize.Height - imageHeight) / 2;
                     break;
                  case OverlayImagePosition.BottomLeft:
                     left = 0;
                     top = (innerSize.Height - imageHeight);
                     break;
                  case OverlayImagePosition.BottomCenter:
                     left = (innerSize.Width - imageWidth) / 2;
                     top = (innerSize.Height - imageHeight);
                     break;
                  case OverlayImagePosition.BottomRight:
                     left = innerSize.Width - imageWidth;
                     top = (innerSize.Height - imageHeight);
                     break;
               }

               graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
               // SourceCopy writes the image's pixels, alpha included, over the white area instead
               // of blending them.
               graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
               graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
               graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

               // Shifts from inner-rectangle coordinates to bitmap coordinates by adding the same
               // centering offset used for the white area.
               left += (_Example.Width - innerSize.Width) / 2;
               top += (_Example.Height - innerSize.Height) / 2;

               graphics.DrawImage(_Image, left, top, imageWidth, imageHeight);
            }
         }

         // The bitmap was changed in place, so the picture box is told to repaint.
         pbExample.Invalidate();
      }

      private void SetOverlayImageForm_Load(object sender, EventArgs e)
      {
         lblImageInformation.Text = string.Empty;
         lblScreenInformation.Text = string.Format("Screen is {0} x {1} pixels",
            System.Windows.Forms.Screen.AllScreens[ApplicationSettings.Current.PresenterScreenIndex].Bounds.Width,
            System.Windows.Forms.Screen.AllScreens[ApplicationSettings.Current.PresenterScreenIndex].Bounds.Height);
         AdjustExample();

         // Runs the file-name handler once, so a FileName set before the form is shown is loaded
         // and the labels and OK button match it.
         eFileName_TextChanged(null, null);
      }

   }
}
