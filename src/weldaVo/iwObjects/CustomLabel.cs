using System.Windows.Forms;

namespace weldaVo.iwObjects
{
    /// <summary>
    /// A label that keyboard and screen-reader users can reach when it is accessible.
    /// </summary>
    public class CustomLabel : Label
    {
        private bool _isAccessible;

        /// <summary>
        /// True makes the label selectable and a tab stop.
        /// </summary>
        public new bool IsAccessible
        {
            get { return _isAccessible; }
            set
            {
                _isAccessible = value;
                SetStyle(ControlStyles.Selectable, value);
                TabStop = value;
            }
        }
    }
}
