/*
 * Declares an empty browser control class; its constructor takes no arguments and does nothing.
 */
namespace weldaVo.iwBrowser
{
    public class DotNetBrowserControl
    {
        #region .ctor

        public DotNetBrowserControl()
        {
        }

        #endregion
    }
}
