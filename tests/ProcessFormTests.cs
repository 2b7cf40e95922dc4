/*
 * Checks ProcessForm's operation log, its agree box, saving the log, the temp folder helpers and
 * closing the form mid-collection. Each test gets a new form from the field initializer, and the
 * form's controls are found by name.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Melnotro.DxpAppServer.StatusReport.Classes;
using Melnotro.DxpAppServer.StatusReport.Collectors;
using Xunit;

// The collectors' errors go to the shown form, so no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Melnotro.DxpAppServer.StatusReport.Tests
{
    public class ProcessFormTests
    {
        private readonly ProcessForm form = new ProcessForm();

        private ListBox Log => (ListBox)this.form.Controls["listBoxLog"];

        [Fact]
        public void WaitingLineGetsOkWhenNextMessageComes()
        {
            // A waiting line gets " OK" only when the next message arrives. A line that does not
            // wait, like "failed", stays as it is, and the last line keeps waiting.
            this.form.OnProcess(this, new CollectorEventArgs("- Collecting a...", true));
            this.form.OnProcess(this, new CollectorEventArgs("failed", false));
            this.form.OnProcess(this, new CollectorEventArgs("- Packing...", true));
            Assert.Equal(new object[] { "- Collecting a... OK", "failed", "- Packing..." }, this.Log.Items.Cast<object>());
        }

        [Fact]
        public void TickingTheBoxSwitchesCollect()
        {
            CheckBox agree = (CheckBox)this.form.Controls["checkAgree"];
            Control collect = this.form.Controls["buttonCollect"];
            agree.Checked = true;
            Assert.True(collect.Enabled);
            agree.Checked = false;
            Assert.False(collect.Enabled);
        }

        [Fact]
        public void SaveToFileWritesTheLogLines()
        {
            this.Log.Items.Add("first");
            this.Log.Items.Add("second");
            this.form.SaveToFile();
            Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(Utils.AppLocation("logFile.log")));
        }

        [Fact]
        public void TempFolderIsMadeThenCleared()
        {
            string folder = Path.GetDirectoryName(Utils.TempLogFilePath(true));
            Assert.True(Directory.Exists(folder));
            Utils.ClearTempFolder();
            Assert.False(Directory.Exists(folder));
        }

        [Fact]
        public void CloseDuringCollectionStopsItWithoutAskingToSave()
        {
            bool asked = false;
            // The timer's ticks run only while the invoked click handler pumps messages, so each
            // tick acts during the collection.
            Timer timer = new Timer { Interval = 1 };
            timer.Tick += (sender, e) =>
            {
                // ToList copies the open forms first, since closing one changes
                // Application.OpenForms during the loop.
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    // A form other than this one can only be the save dialog.
                    asked |= open != this.form;
                    open.Close();
                }
            };
            this.form.Show();
            timer.Start();
            // The handler is private, so it is called through reflection with null sender and
            // arguments.
            typeof(ProcessForm).GetMethod("ButtonCollect_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this.form, new object[] { null, null });
            timer.Stop();
            Assert.True(this.form.IsDisposed);
            Assert.False(asked);
            // Closing mid-collection must also remove the temp folder that holds the archive.
            Assert.False(Directory.Exists(Path.GetDirectoryName(Utils.TempLogFilePath(false))));
        }
    }
}
