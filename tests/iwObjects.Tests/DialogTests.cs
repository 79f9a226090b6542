/*
 * Drives the library's existing-file and progress dialogs through their interfaces, reading and
 * clicking controls by name once each form is shown. ShowGuarded runs the modal ShowDialog and
 * calls the test's action from the Shown event. It rethrows any exception from that action after
 * the dialog returns, and fails if a five-second timer had to close the form. One test compiles a
 * subclass of the existing-file form into a temp assembly, to check that CreateInstance picks up a
 * UI plug-in configured in the client settings.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.CSharp;
using weldaVo.IWInterfaces;
using weldaVo.Utilities;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace weldaVo.iwObjects.Tests
{
    public class DialogTests
    {
        private const string CLIENT_KEY = "Software\\weldaVo\\Work\\10.0\\Client\\";

        private const string PluginSource = "public class PluginDialog : weldaVo.iwObjects.frmExistingFile { }";

        /// <summary>
        /// Single makes a control name that is missing or found twice fail the test, instead of
        /// returning the wrong control.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control =>
            (T)form.Controls.Find(name, true).Single();

        private static DialogResult ShowGuarded(object dialog, Func<DialogResult> show, Action<Form> onShown)
        {
            var form = (Form)dialog;
            Exception error = null;
            bool timedOut = false;
            using (var guard = new Timer { Interval = 5000 })
            {
                // The timer starts only on Shown, so the five seconds count from display. On
                // expiry it records the timeout and closes the form, which ends ShowDialog.
                guard.Tick += (s, e) => { guard.Stop(); timedOut = true; form.Close(); };
                form.Shown += (s, e) =>
                {
                    guard.Start();
                    // An exception in the action closes the form so that ShowDialog returns, and
                    // is kept so it can be rethrown.
                    try { onShown(form); }
                    catch (Exception ex) { error = ex; form.Close(); }
                };
                DialogResult result = show();
                // ExceptionDispatchInfo rethrows the action's exception with its original stack
                // trace, so an assertion failing inside the action is reported as that assertion.
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
                Assert.False(timedOut, "the dialog did not close");
                return result;
            }
        }

        [Fact]
        public void ExistingFile_ShowsTexts_AndReturnsChosenOption()
        {
            IfrmExistingFile f = frmExistingFile.CreateInstance();
            f.DisplayText = "a.docx exists.";
            f.ToDoText = "Choose:";
            f.rbButton1Text = "Replace";
            f.rbButton2Text = "Rename";
            f.rbButton3Text = "Keep both";
            f.rbButton3Visible = true;
            string[] texts = null;
            bool thirdVisible = false;

            DialogResult result = ShowGuarded(f, f.ShowDialog, form =>
            {
                texts = new[] { "lblDisplay", "lblLabel", "rdButton1", "rdButton2", "rdButton3" }
                    .Select(n => Find<Control>(form, n).Text).ToArray();
                thirdVisible = Find<RadioButton>(form, "rdButton3").Visible;
                // Choosing the second of the three options should give SelectedIdx 1, since the
                // index counts from zero.
                Find<RadioButton>(form, "rdButton2").Checked = true;
                Find<Button>(form, "btnOK").PerformClick();
            });

            Assert.Equal(new[] { "a.docx exists.", "Choose:", "Replace", "Rename", "Keep both" }, texts);
            Assert.True(thirdVisible);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(1, f.SelectedIdx);
        }

        /// <summary>
        /// With no choice, the first option stays selected (index 0). rdButton3 with OK gives 2.
        /// With IDCancel, or with the form closed directly, the result is Cancel and SelectedIdx is
        /// -1.
        /// </summary>
        [Theory]
        [InlineData(null, "btnOK", DialogResult.OK, 0)]
        [InlineData("rdButton3", "btnOK", DialogResult.OK, 2)]
        [InlineData("rdButton3", "IDCancel", DialogResult.Cancel, -1)]
        [InlineData("rdButton3", null, DialogResult.Cancel, -1)]
        public void ExistingFile_IndexFollowsButtons_MinusOneUnlessOK(string radio, string button, DialogResult expected, int idx)
        {
            IfrmExistingFile f = frmExistingFile.CreateInstance();
            f.rbButton3Visible = true;

            DialogResult result = ShowGuarded(f, f.ShowDialog, form =>
            {
                if (radio != null) Find<RadioButton>(form, radio).Checked = true;
                if (button != null) Find<Button>(form, button).PerformClick();
                else form.Close();
            });

            Assert.Equal(expected, result);
            Assert.Equal(idx, f.SelectedIdx);
        }

        [Fact]
        public void ExistingFile_UsesConfiguredUIPlugin()
        {
            var parameters = new CompilerParameters(new[] { "System.dll", "System.Drawing.dll", "System.Windows.Forms.dll", typeof(IfrmExistingFile).Assembly.Location })
            {
                // A unique name in the temp folder keeps runs apart; the file is deleted in the
                // finally block.
                OutputAssembly = Path.Combine(Path.GetTempPath(), "uiplugin-" + Guid.NewGuid().ToString("N") + ".dll")
            };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, PluginSource);
            Assert.False(compiled.Errors.HasErrors, string.Join("\n", compiled.Errors.Cast<CompilerError>()));
            void Plugin(string path) => RegistryHandler.SetStringValue(CLIENT_KEY, "UIPluginPath", path);
            try
            {
                // Three settings in turn. The compiled plug-in gives PluginDialog. The xunit
                // assertion assembly, which exists but holds no matching type, falls back to
                // frmExistingFile. A path to no file falls back as well.
                Plugin(parameters.OutputAssembly);
                Assert.Equal("PluginDialog", frmExistingFile.CreateInstance().GetType().Name);
                Plugin(typeof(Assert).Assembly.Location);
                Assert.IsType<frmExistingFile>(frmExistingFile.CreateInstance());
                Plugin(parameters.OutputAssembly + ".missing");
                Assert.IsType<frmExistingFile>(frmExistingFile.CreateInstance());
            }
            finally
            {
                RegistryHandler.DeleteStringValue(CLIENT_KEY, "UIPluginPath");
                File.Delete(parameters.OutputAssembly);
            }
        }

        [Fact]
        public void Progress_ShowsMessageWithLoader_AndClosesOnTerminateAfterMinTime()
        {
            IMProgressForm f = frmProgressForm.CreateInstance();
            f.Message = "Saving...";
            // Terminate arrives after about 100 ms, yet the dialog should stay up for the
            // one-second minimum. The range of 980 to 4000 ms allows for timer slack.
            f.MinOnScreenTime = 1;
            string text = null;
            bool hasImage = false;
            var watch = Stopwatch.StartNew();

            ShowGuarded(f, f.ShowDialog, form =>
            {
                text = Find<Label>(form, "labelMessage").Text;
                hasImage = Find<PictureBox>(form, "pictureBoxCursor").Image != null;
                // Terminate is called from another thread, not the dialog's UI thread.
                new Thread(() => { Thread.Sleep(100); f.Terminate(); }).Start();
            });

            Assert.Equal("Saving...", text);
            Assert.True(hasImage);
            Assert.InRange(watch.ElapsedMilliseconds, 980, 4000);
        }

        [Fact]
        public void Progress_MessageSetWhileShown_UpdatesLabel_NoMinTimeClosesAtOnce()
        {
            IMProgressForm f = frmProgressForm.CreateInstance();
            f.Message = "Saving...";
            string text = null;
            Exception error = null;
            var watch = new Stopwatch();

            // The whole action runs on a worker thread, so setting Message and calling Terminate
            // both cross threads. The label is read through form.Invoke on the UI thread.
            ShowGuarded(f, f.ShowDialog, form => new Thread(() =>
            {
                try
                {
                    f.Message = "Uploading...";
                    text = (string)form.Invoke((Func<string>)(() => Find<Label>(form, "labelMessage").Text));
                    // The stopwatch runs from Terminate until ShowDialog returns. With no minimum
                    // time set, this should stay under 500 ms.
                    watch.Start();
                    f.Terminate();
                }
                catch (Exception ex) { error = ex; }
            }).Start());
            watch.Stop();

            // An exception on the worker thread would otherwise be lost, so it is caught there and
            // checked here.
            Assert.Null(error);
            Assert.Equal("Uploading...", text);
            Assert.InRange(watch.ElapsedMilliseconds, 0, 500);
        }
    }
}
