namespace PresentationMode
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using LORVITRA.Delegates;

    /// <summary>
    /// Lists the saved views made for the presenter area's size. Add saves the current state under
    /// a new name and Update into the selected view (both through UpdateViewWithCurrentData, which
    /// fills the view); Delete asks first; Restore (or a double-click) sets ViewToRestore and
    /// closes. Every change is saved to the settings file.
    /// </summary>
    public class SavedViewsForm : Form
    {
        private ListBox lbViews;
        private TextBox eName;
        private Button btAdd;
        private Button btUpdate;
        private Button btDelete;
        private Button btRestore;
        private Rectangle _PresenterArea;
        /// <summary>
        /// This stays null unless Restore runs, so Close or Escape leaves it null.
        /// </summary>
        private SavedView _ViewToRestore;

        /// <summary>
        /// With no handler, Add stores a view that holds only its name, and Update just saves the
        /// file again.
        /// </summary>
        public event Procedure<SavedView> UpdateViewWithCurrentData;

        public SavedViewsForm()
        {
            // With IntegralHeight off, the list stays at exactly 180 px instead of snapping to
            // whole rows.
            lbViews = new ListBox { Name = "lbViews", Location = new Point(12, 12), Size = new Size(220, 180), IntegralHeight = false };
            Label lblName = new Label { Text = "Name:", Location = new Point(12, 203), AutoSize = true };
            eName = new TextBox { Name = "eName", Location = new Point(55, 200), Size = new Size(177, 20) };
            btAdd = new Button { Name = "btAdd", Text = "&Add", Location = new Point(242, 198), Enabled = false };
            btUpdate = new Button { Name = "btUpdate", Text = "&Update", Location = new Point(242, 12) };
            btDelete = new Button { Name = "btDelete", Text = "&Delete", Location = new Point(242, 41) };
            btRestore = new Button { Name = "btRestore", Text = "&Restore", Location = new Point(242, 70) };
            Button btClose = new Button { Name = "btClose", Text = "&Close", Location = new Point(242, 169), DialogResult = DialogResult.Cancel };
            lbViews.SelectedIndexChanged += delegate { UpdateButtons(); };
            lbViews.DoubleClick += delegate { Restore(); };
            eName.TextChanged += delegate { btAdd.Enabled = eName.Text.Trim().Length > 0; };
            btAdd.Click += delegate { Add(); };
            btUpdate.Click += delegate { UpdateView(); };
            btDelete.Click += delegate { Delete(); };
            btRestore.Click += delegate { Restore(); };
            btClose.Click += delegate { Close(); };
            Controls.AddRange(new Control[] { lbViews, lblName, eName, btAdd, btUpdate, btDelete, btRestore, btClose });
            // Enter runs Add and Escape closes the form. Add checks for a blank name again itself.
            AcceptButton = btAdd;
            CancelButton = btClose;
            ClientSize = new Size(329, 232);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            Text = "Saved views";
            // Nothing is selected yet, so Update, Delete and Restore start disabled.
            UpdateButtons();
        }

        /// <summary>
        /// Only views saved for this size are listed.
        /// </summary>
        public Rectangle PresenterArea
        {
            get { return _PresenterArea; }
            set
            {
                _PresenterArea = value;
                lbViews.Items.Clear();
                // Only Size is compared, so a view saved at another screen position but with the
                // same size is listed. The list stays empty until this property is set.
                foreach (SavedView view in ApplicationSettings.Current.SavedViews)
                    if (view.PresenterAreaSize == value.Size)
                        lbViews.Items.Add(view);
                UpdateButtons();
            }
        }

        public SavedView ViewToRestore
        {
            get { return _ViewToRestore; }
        }

        private SavedView SelectedView
        {
            get { return lbViews.SelectedItem as SavedView; }
        }

        private void UpdateButtons()
        {
            btUpdate.Enabled = btDelete.Enabled = btRestore.Enabled = SelectedView != null;
        }

        private void Add()
        {
            if (eName.Text.Trim().Length == 0)
                return;
            SavedView view = new SavedView();
            // Duplicate names are allowed, and the text is stored as typed, surrounding spaces
            // included.
            view.Name = eName.Text;
            if (UpdateViewWithCurrentData != null)
                UpdateViewWithCurrentData(view);
            ApplicationSettings.Current.SavedViews.Add(view);
            ApplicationSettings.Current.SaveDefault();
            // Items.Add returns the new index, and selecting it enables the selection buttons.
            lbViews.SelectedIndex = lbViews.Items.Add(view);
            // Clearing the box disables Add again through TextChanged.
            eName.Text = string.Empty;
        }

        private void UpdateView()
        {
            SavedView view = SelectedView;
            if (view == null)
                return;
            if (UpdateViewWithCurrentData != null)
                UpdateViewWithCurrentData(view);
            ApplicationSettings.Current.SaveDefault();
        }

        private void Delete()
        {
            SavedView view = SelectedView;
            if (view == null)
                return;
            if (!MessageDialog.Prompt(Bounds, "Delete view", string.Format("Do you want to delete the view '{0}'?", view.Name), MessageBoxIcon.Question))
                return;
            ApplicationSettings.Current.SavedViews.Remove(view);
            ApplicationSettings.Current.SaveDefault();
            lbViews.Items.Remove(view);
            UpdateButtons();
        }

        private void Restore()
        {
            SavedView view = SelectedView;
            if (view == null)
                return;
            _ViewToRestore = view;
            // DialogResult is not set here, so a non-null ViewToRestore is the only sign that a
            // view was chosen.
            Close();
        }
    }
}
