using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melnotro.DxpAppServer.StatusReport.Classes;
using Melnotro.DxpAppServer.StatusReport.Collectors;
using Xunit;

namespace Melnotro.DxpAppServer.StatusReport.Tests
{
    public class ProcessFormTests
    {
        private readonly ProcessForm form = new ProcessForm();

        private ListBox Log => (ListBox)this.form.Controls["listBoxLog"];

        [Fact]
        public void WaitingLineGetsOkWhenNextMessageComes()
        {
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
    }
}
