/*
 * Shows a borderless, topmost popup with a loader image and a message, and sizes the popup to fit
 * its content. Message may be set from any thread: the value is stored under a lock and the layout
 * update runs on the UI thread, but before the Load event the value is only stored. Load computes
 * the margins and image size from the system icon height, so these metrics stay zero until then.
 * ShowDialog through the interface records when the popup appeared, and Terminate uses that time
 * to keep it visible for at least MinOnScreenTime seconds before closing it on the UI thread.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using weldaVo.Utilities;
using weldaVo.iwObjects.Properties;

namespace weldaVo.iwObjects
{
    public partial class frmProgressForm : Form, IMProgressForm
    {
        float _dpiScale;
        int _marginLeft;
        int _marginText;
        int _marginRight;
        int _marginTop;
        int _marginBottom;
        int _pictureSize;

        DateTime TimeShown { get; set; } = DateTime.MaxValue;

        public frmProgressForm()
        {
            InitializeComponent();
            RegisterEventHandlers();
        }

        void RegisterEventHandlers()
        {
            Load += frmProgressForm_Load;
        }

        string _message = "";
        object _lock = new object();
        public string Message
        {
            get
            {
                string str;
                lock (_lock)
                {
                    str = _message;
                }
                return str;
            }
            set
            {
                lock (_lock)
                {
                    _message = value;
                }
                // The lock is released first, so it is not held while UpdateDisplay blocks in
                // Invoke waiting for the UI thread.
                UpdateDisplay();
            }
        }

        /// <summary>
        /// In seconds; zero or less lets Terminate close at once.
        /// </summary>
        public int MinOnScreenTime { get; set; }

        protected Form Form { get { return this; } }

        DialogResult IMProgressForm.ShowDialog()
        {
            TimeShown = DateTime.Now;
            return Form.ShowDialog();
        }

        void AutoFit()
        {
            SuspendLayout();
            try
            {
                SizeF textSize = new SizeF(0, 0);
                var emptyMessage = string.IsNullOrEmpty(labelMessage.Text);
                if (!emptyMessage)
                {
                    using (var g = this.CreateGraphics())
                    {
                        textSize = g.MeasureString(_message, labelMessage.Font);
                    }
                }
                // Width example at scale 1.5 (icon height 48): 18 + 48 + 18 = 84, plus 9 + 200 + 1
                // for a 200-pixel-wide message gives 294; height is 18 + 48 + 18 = 84, so the
                // client area becomes 296 by 86.
                int formClientWidth = _marginLeft + _pictureSize + _marginRight;
                if (!emptyMessage)
                {
                    formClientWidth += _marginText + (int)textSize.Width + 1;

                }
                int formClientHeight = _marginTop + _pictureSize + _marginBottom;
                ClientSize = new Size(
                    formClientWidth + 2,     // +2 - extra room to support dashed-rect-border
                    formClientHeight + 2);   // +2 - extra room to support dashed-rect-border
                if (!emptyMessage)
                {
                    // Centres the text vertically against the image: at scale 1.5, a 20-pixel-high
                    // line sits at 18 + (48 - 20) / 2 = 32.
                    labelMessage.Location = new Point(_marginLeft + _pictureSize + _marginText, _marginTop + (_pictureSize - (int)textSize.Height) / 2);
                }
            }
            catch (Exception ex)
            {
                Log.PublishException(ExceptionType.HANDLED, ex, "AutoFit", 0);
            }

            // Runs even when measuring failed, so layout is always resumed.
            CenterToScreen();
            ResumeLayout();
        }

        void frmProgressForm_Load(object sender, EventArgs e)
        {
            Init();
            UpdateDisplay();
        }

        void Init()
        {
            // An icon height of 32 counts as scale 1, and every margin and the loader image follow
            // from this ratio; for example, height 40 gives 1.25, margins of 15 and 7, and
            // Loader_40.
            _dpiScale = SystemInformation.IconSize.Height / 32.0f;
            _pictureSize = SystemInformation.IconSize.Height;

            _marginLeft = (int)(12 * _dpiScale);
            _marginText = (int)(6 * _dpiScale);
            _marginRight = (int)(12 * _dpiScale);
            _marginTop = (int)(12 * _dpiScale);
            _marginBottom = (int)(12 * _dpiScale);

            if (_dpiScale > 1 && _dpiScale <= 1.25)
                pictureBoxCursor.Image = Resources.Loader_40;
            else if (_dpiScale > 1.25 && _dpiScale <= 1.5)
                pictureBoxCursor.Image = Resources.Loader_48;
            else if (_dpiScale > 1.5 && _dpiScale <= 1.75)
                pictureBoxCursor.Image = Resources.Loader_56;
            else if (_dpiScale > 1.75)
                pictureBoxCursor.Image = Resources.Loader_64;
            else
                pictureBoxCursor.Image = Resources.Loader_32;

            pictureBoxCursor.Size = new Size(_pictureSize, _pictureSize);
            pictureBoxCursor.Location = new Point(_marginLeft, _marginTop);
        }

        public void Terminate()
        {
            if (MinOnScreenTime > 0)
            {
                int minOnScreenTimeMs = MinOnScreenTime * 1000;
                int msShown = (int)(DateTime.Now - TimeShown).TotalMilliseconds;
                // Example: with MinOnScreenTime 2 and the popup shown 500 ms ago, the calling
                // thread sleeps for 1500 ms.
                int waitLength = minOnScreenTimeMs - msShown;
                if (waitLength > 0) Thread.Sleep(waitLength);
            }

            CloseForm();
        }

        void CloseForm()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() => { CloseForm(); }));
                return;
            }
            Close();
        }

        void UpdateDisplay()
        {
            if (InvokeRequired)
            {
                Invoke((Action)(() => { UpdateDisplay(); }));
                return;
            }
            // Before the handle exists, only Message is stored; the Load handler applies it later.
            if (labelMessage.IsHandleCreated)
            {
                labelMessage.Text = Message;
                AutoFit();
            }
        }

        public static Func<IMProgressForm> CreateInstance = () => new frmProgressForm();
    }
}
