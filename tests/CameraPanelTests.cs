using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ICExpress.Tests
{
    public class CameraPanelTests : ProgramFixture
    {
        [Fact]
        public void ChosenDeviceRunsLiveAndIsRestoredAtTheNextStart()
        {
            Start(None);
            Answer(f => f.Text == "Device", dialog =>
            {
                var combos = dialog.Controls.OfType<ComboBox>().ToArray();
                combos[0].SelectedIndex = 1;
                combos[1].SelectedItem = "Y800 (640x480)";
                combos[2].SelectedItem = 30f;
                dialog.AcceptButton.PerformClick();
            });
            Menu(Cameras[0], "Device");

            const string title = "Cam 1 : SimCam Y16 [41710002] Y800 (640x480)@30 fps";
            Assert.Equal(title, Title(Cameras[0]));
            Assert.True(Imaging(Cameras[0]).LiveVideoRunning);
            // The 4:3 display fits the panel's width.
            var imaging = Imaging(Cameras[0]);
            Assert.Equal((int)(imaging.Width / (640 / 480.0)), imaging.LiveDisplayHeight);
            Main.Close();
            Start(None);
            Assert.Equal(title, Title(Cameras[0]));
        }

        [Fact]
        public void ConfigurationFileLoadsTheSelectedDeviceAndSaysWhenTheImportFails()
        {
            var file = Path.Combine(Folder, "two.iccf");
            File.WriteAllText(file, "<config><devices>"
                + "<device name=\"SimCam Y800\"><unique>SimCam Y800 41710001</unique><videoformat>Y800 (1024x768)</videoformat><fps>7.5</fps></device>"
                + "<device name=\"Other\"><unique>Other 1</unique><videoformat>Y800 (640x480)</videoformat><fps>15</fps></device>"
                + "</devices></config>");
            Start(None);

            void LoadDevice(int index)
            {
                var dialog = Get<OpenFileDialog>(Cameras[0], "openFileDialog1");
                dialog.InitialDirectory = Folder;
                Answer(f => f.Text == dialog.Title, f =>
                {
                    Get<ComboBox>(dialog, "fileNameComboBox").Text = file;
                    Get<Button>(dialog, "openSaveButton").PerformClick();
                });
                Answer<ICCFImport.SelectDeviceDlg>(select =>
                {
                    Get<ListBox>(select, "listBoxDevices").SelectedIndex = index;
                    select.AcceptButton.PerformClick();
                });
                Menu(Cameras[0], "Load IC Capture Configuration File");
            }

            LoadDevice(0);
            Assert.Equal("Cam 1 : SimCam Y800 [41710001] Y800 (1024x768)@7.5 fps", Title(Cameras[0]));
            Assert.Contains("Y800 (1024x768)", File.ReadAllText(Path.Combine(Config, "cameracontrol1")));

            var message = AnswerMessageBox();
            LoadDevice(1);
            Assert.StartsWith("Import of ICCF file failed", message());
            Assert.Equal("Cam 1 : SimCam Y800 [41710001] Y800 (1024x768)@7.5 fps", Title(Cameras[0]));
        }

        [Fact]
        public void PropertiesChangeTheDeviceAndAreSaved()
        {
            Start(Y800 + "|Y800 (640x480)|15");
            Answer(f => f.Text.StartsWith("Properties"), dialog =>
            {
                dialog.Controls.OfType<NumericUpDown>().Single().Value = 7.5m;
                dialog.AcceptButton.PerformClick();
            });
            Menu(Cameras[0], "Properties");

            Assert.Contains("<fps>7.5</fps>", File.ReadAllText(Path.Combine(Config, "cameracontrol1")));
        }

        [Fact]
        public void LiveStopsAndStarts()
        {
            Start(Y800 + "|Y800 (640x480)|15");
            Menu(Cameras[0], "Live");
            Assert.False(Imaging(Cameras[0]).LiveVideoRunning);
            Menu(Cameras[0], "Live");
            Assert.True(Imaging(Cameras[0]).LiveVideoRunning);
        }

        [Fact]
        public void PrefixMustBeUniqueAndFallsBackWhenEmpty()
        {
            Start(None, None);
            void SetPrefix(string prefix, Action afterOK = null)
            {
                Answer<SelectPrefix>(dialog =>
                {
                    Get<TextBox>(dialog, "textBoxPrefix").Text = prefix;
                    dialog.AcceptButton.PerformClick();
                    afterOK?.Invoke();
                });
            }

            // The refusal keeps the dialog open, for another prefix.
            SetPrefix("Cam 1", () => SetPrefix("Left"));
            var refusal = AnswerMessageBox();
            Menu(Cameras[1], "Set Prefix");
            Assert.Contains("already used", refusal());
            Assert.StartsWith("Left : ", Title(Cameras[1]));
            Assert.Contains("\"Left\"", File.ReadAllText(Path.Combine(Config, "cameracontrol2.json")));

            SetPrefix("");
            Menu(Cameras[1], "Set Prefix");
            Assert.Equal("Cam 2", Cameras[1].Prefix);
        }

        [Fact]
        public void MouseWheelZoomsAndStaysAboveZero()
        {
            Start(Y800 + "|Y800 (640x480)|15");
            var imaging = Imaging(Cameras[0]);
            float zoom = imaging.LiveDisplayZoomFactor;
            void Wheel(int delta)
            {
                typeof(Control).GetMethod("OnMouseWheel", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(imaging, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta) });
            }

            Wheel(120);
            Assert.Equal(zoom + 0.1f, imaging.LiveDisplayZoomFactor, 3);
            for (int i = 0; i < 20; i++)
            {
                Wheel(-120);
            }
            Assert.True(imaging.LiveDisplayZoomFactor > 0);
        }

        [Fact]
        public void SnapSavesAJpegNamedByPrefixAndTime()
        {
            Start(Y800 + "|Y800 (640x480)|15");
            Cameras[0].Snap(Pictures);

            var file = Directory.GetFiles(Pictures).Single();
            Assert.Matches(@"Cam 1_\d{4}-\d\d-\d\dT\d\d-\d\d-\d\d\.jpg$", file);
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(file).Take(2));
        }
    }
}
