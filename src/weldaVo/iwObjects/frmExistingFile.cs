/*
 * Asks the user how to handle a file that already exists, offering up to three radio-button
 * choices whose captions, visibility and prompt text the caller sets through write-only
 * properties. After the modal dialog closes, SelectedIdx holds the zero-based position of the
 * checked choice if OK was pressed, or -1 otherwise. CreateInstance returns a plugin-supplied
 * implementation when the loader yields one, and this form when the loader yields null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using weldaVo.IWInterfaces;

namespace weldaVo.iwObjects
{
    [ExcludeFromCodeCoverage]
    public partial class frmExistingFile : Form, IfrmExistingFile
    {
        public frmExistingFile()
        {
            InitializeComponent();
            // -1 means no confirmed choice; only the OK handler replaces it, so pressing Cancel or
            // closing the window leaves it at -1.
            selectedIdx = -1;
        }

        public string DisplayText { set { lblDisplay.Text = value; } }

        public string ToDoText { set { lblLabel.Text = value; } }

        public string rbButton1Text { set { rdButton1.Text = value; rdButton1.AccessibleName = value; } }

        public bool rbButton1Visible { set { rdButton1.Visible = value; } }

        public string rbButton2Text { set { rdButton2.Text = value; rdButton2.AccessibleName = value; } }

        public bool rbButton2Visible { set { rdButton2.Visible = value; } }

        public string rbButton3Text { set { rdButton3.Text = value; rdButton3.AccessibleName = value; } }

        public bool rbButton3Visible { set { rdButton3.Visible = value; } }

        public int SelectedIdx { get { return selectedIdx; } }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (rdButton1.Checked)
            {
                selectedIdx = 0;
            }
            if (rdButton2.Checked)
            {
                selectedIdx = 1;
            }
            if (rdButton3.Checked)
            {
                selectedIdx = 2;
            }
        }

        public static Func<IfrmExistingFile> CreateInstance = () => WUIPluginLoader.Load<IfrmExistingFile>() ?? new frmExistingFile();
        DialogResult IfrmExistingFile.ShowDialog() => this.ShowDialog();
    }
}
