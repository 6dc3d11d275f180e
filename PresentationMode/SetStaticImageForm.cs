namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Asks for the static image that replaces the mirrored display. OK is enabled only while the
    /// file name names a loadable image.
    /// </summary>
    public class SetStaticImageForm : Form
    {
        private TextBox eFileName;
        private Label lblImageInformation;
        private Button btOK;
        private OpenFileDialog dlgSelectFile;
        private Bitmap _Image;

        public SetStaticImageForm()
        {
            eFileName = new TextBox { Name = "eFileName", Location = new Point(12, 12), Size = new Size(330, 20) };
            Button btSelectFile = new Button { Text = "...", Location = new Point(348, 11), Size = new Size(30, 22) };
            lblImageInformation = new Label { Text = "No image selected", Location = new Point(12, 42), AutoSize = true };
            // The disabled OK button and the "No image selected" label match what TextChanged sets
            // for an empty name. They must start that way because the event does not fire until
            // the text changes.
            btOK = new Button { Name = "btOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(222, 70), Enabled = false };
            Button btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(303, 70) };
            dlgSelectFile = new OpenFileDialog { Filter = "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files|*.*" };
            // Every text change reloads the image, including changes made by the file dialog or
            // the FileName setter.
            eFileName.TextChanged += eFileName_TextChanged;
            btSelectFile.Click += btSelectFile_Click;
            Controls.AddRange(new Control[] { eFileName, btSelectFile, lblImageInformation, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
            ClientSize = new Size(390, 105);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // With Manual, the dialog opens at whatever Location holds when it is shown.
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Text = "Set static image";
        }

        /// <summary>
        /// Empty whenever the text does not name a loadable image.
        /// </summary>
        public string FileName
        {
            get { return _Image == null ? string.Empty : eFileName.Text.Trim(); }
            // Assigning a different text raises TextChanged, which loads the image and updates OK.
            set { eFileName.Text = (value ?? string.Empty).Trim(); }
        }

        private void btSelectFile_Click(object sender, EventArgs e)
        {
            dlgSelectFile.FileName = eFileName.Text.Trim();
            if (dlgSelectFile.ShowDialog() == DialogResult.OK)
                eFileName.Text = dlgSelectFile.FileName;
        }

        private void eFileName_TextChanged(object sender, EventArgs e)
        {
            string fileName = eFileName.Text.Trim();
            // As in the overlay form, the old image is released first so its file is not held
            // open.
            if (_Image != null)
            {
                _Image.Dispose();
                _Image = null;
            }
            if (fileName.Length > 0 && System.IO.File.Exists(fileName))
                try
                {
                    // Unsupported formats throw OutOfMemoryException, and a non-Bitmap image
                    // yields null. Both leave no image.
                    _Image = Image.FromFile(fileName) as Bitmap;
                }
                catch (OutOfMemoryException)
                {
                }
            lblImageInformation.Text = _Image == null ? "No image selected" : string.Format("Image is {0} x {1} pixels", _Image.Width, _Image.Height);
            // OK can be clicked only while FileName is non-empty.
            btOK.Enabled = (_Image != null);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing releases the loaded image and, with it, the file it holds open.
            if (disposing && _Image != null)
            {
                _Image.Dispose();
                _Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
