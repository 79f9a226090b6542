using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace weldaVo.IWInterfaces
{
    /// <summary>
    /// Detects a network's captive portal and tells when it clears.
    /// </summary>
    public interface IWCaptivePortalProbe : IDisposable
    {
        bool IsPortalActivated { get; }

        event EventHandler PortalActivated;

        event EventHandler PortalDeactivated;

        void CheckNowAsync();

        void StartDeactivationMonitor();

        IWOptions WOptions { set; }
    }

    /// <summary>
    /// A task the agent runs once in the background.
    /// </summary>
    public interface IWAgentBackgroundRunOnceTask
    {
        string Name { get; }

        int DelayInSeconds { get; set; }

        string FileName { get; set; }

        void Execute();
    }

    /// <summary>
    /// An e-mail's name as first given and as changed since.
    /// </summary>
    public interface IWEmailRenameData
    {
        string ID { get; set; }

        string InitialValue { get; set; }

        string CurrentValue { get; set; }
    }

    /// <summary>
    /// The e-mails of one rename.
    /// </summary>
    public interface IWEmailRenameDataSource : IList<IWEmailRenameData>
    {
    }

    /// <summary>
    /// The "file already exists" dialog.
    /// </summary>
    public interface IfrmExistingFile
    {
        string DisplayText { set; }

        string ToDoText { set; }

        string rbButton1Text { set; }

        bool rbButton1Visible { set; }

        string rbButton2Text { set; }

        bool rbButton2Visible { set; }

        string rbButton3Text { set; }

        bool rbButton3Visible { set; }

        int SelectedIdx { get; }

        DialogResult ShowDialog();
    }
}
