/*
 * Drives the main window end to end on simulated cameras through the fixture's reflection helpers.
 * Each test sets Settings.Default values, then calls Start, which writes one device state per
 * argument and opens the window. It then clicks menu items or sends keys, and answers dialogs and
 * message boxes through timers armed before the click that opens them. Finally it pumps the
 * message loop until the status label, a camera count or the picture folder shows the result. A
 * capture run ends when the status returns to "Not ready", and several tests wait for that before
 * they inspect the saved files.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICExpress.Properties;
using Xunit;

namespace ICExpress.Tests
{
    public class MainWindowTests : ProgramFixture
    {
        [Fact]
        public void StartShowsPanelsStatusAndWarnsOfAMissingPictureFolder()
        {
            // An empty picture folder makes the window warn while opening, so the message box
            // answer is armed before Start, whose own pumping lets the answering timer fire.
            Settings.Default.PictureFolder = "";
            var warning = AnswerMessageBox();
            // None writes no state file for the second panel, hence its "No device selected"
            // title.
            Start(Y800 + "|Y800 (640x480)|15", None);

            Assert.Contains("does not exist", warning());
            Assert.Equal(2, Panels.Controls.Count);
            Assert.Equal("Cam 1 : SimCam Y800 [41710001] Y800 (640x480)@15 fps", Title(Cameras[0]));
            Assert.Equal("Cam 2 : No device selected. Right click to select one.", Title(Cameras[1]));
            Assert.Equal("Not ready", Status);
            Assert.Equal("Please select a picture folder!", Get<ToolStripStatusLabel>(Main, "toolStripStatusLabelPictureFolder").Text);
        }

        [Fact]
        public void OptionsAreSavedAndAddedCamerasJoinTheLayoutAndTheSaveProgress()
        {
            Start(Y800 + "|Y800 (640x480)|15");
            // The state for camera 2 is written before the dialog raises the count, so the added
            // panel opens on the Y16 device.
            WriteState(2, Y16 + "|Y16 (640x480)|15");
            // The answer is armed before the menu click because the dialog is modal and the click
            // returns only once it closes.
            Answer<OptionsDlg>(dialog =>
            {
                Get<NumericUpDown>(dialog, "numericUpDownCameraCount").Value = 2;
                Get<NumericUpDown>(dialog, "numericUpDownColumns").Value = 1;
                Get<Button>(dialog, "buttonOK").PerformClick();
            });
            MainMenu("optionsToolStripMenuItem");

            // Reload rereads the stored settings, so these checks prove the values were saved and
            // not only held in memory.
            Settings.Default.Reload();
            Assert.Equal(2, Settings.Default.CameraCount);
            Assert.Equal(1, Settings.Default.Columns);
            Assert.Equal(2, Cameras.Count);
            Assert.StartsWith("Cam 2 : SimCam Y16", Title(Cameras[1]));
            // With one column a panel spans the flow panel's client width less 20.
            Assert.Equal(Panels.ClientSize.Width - 20, Cameras[1].Width);

            // The save progress advances for every file, the added camera's included, up to the
            // images counted when saving began.
            var progress = Get<ToolStripProgressBar>(Main, "toolStripCaptureProgress");
            int saved = 0, advanced = 0;
            // The handlers share one counter across cameras; a save counts only if the bar then
            // equals the files saved so far, capped at Maximum. For example, the third save with
            // Maximum 32 must leave the bar at 3. This means advanced equals the file count only
            // if each save moved the bar exactly one step.
            Cameras.ForEach(c => c.ImageSaved += (sender, e) => advanced += progress.Value == Math.Min(++saved, progress.Maximum) ? 1 : 0);
            MainMenu("prepareCaptureToolStripMenuItem");
            Assert.True(Pump(() => Status == "Not ready"));
            Assert.Equal(Directory.GetFiles(Pictures).Length, advanced);

            Answer<OptionsDlg>(dialog =>
            {
                Get<NumericUpDown>(dialog, "numericUpDownCameraCount").Value = 1;
                Get<Button>(dialog, "buttonOK").PerformClick();
            });
            MainMenu("optionsToolStripMenuItem");
            Assert.Single(Cameras);
        }

        [Fact]
        public void FreeRunCaptureSavesEveryFrameInOrderOnceAllAreCaptured()
        {
            Start(Y800 + "|Y800 (640x480)|15");
            MainMenu("prepareCaptureToolStripMenuItem");
            Assert.Equal("Capturing", Status);
            Assert.True(Pump(() => Status == "Not ready"));

            // 15 fps for one second and one more: time, prefix, place in the ring, device frame number.
            var names = Directory.GetFiles(Pictures).Select(Path.GetFileName).OrderBy(n => int.Parse(n.Split('_')[2])).ToArray();
            Assert.Equal(16, names.Length);
            // Group 1 is the place in the ring and group 2 the device frame number. Since names
            // are sorted by ring place, frame numbers must rise and stay unique in that order.
            var frames = names.Select(n => Regex.Match(n, @"^\d{4}-\d\d-\d\d \d\d-\d\d-\d\d\.\d{3}_Cam 1_(\d+)_(\d+)\.bmp$"))
                .Select(m => ulong.Parse(m.Groups[2].Value)).ToArray();
            Assert.Equal(frames.OrderBy(f => f), frames);
            Assert.Equal(frames.Length, frames.Distinct().Count());
            // Disposing the image releases the file so Dispose can delete the folder.
            using (var image = Image.FromFile(Path.Combine(Pictures, names[0])))
            {
                Assert.Equal(new Size(640, 480), image.Size);
            }
        }

        [Fact]
        public void SaveAtOnceWritesWhatIsCapturedSoFar()
        {
            // Thirty seconds keeps the run from ending by itself before the second click.
            Settings.Default.SecondsToCapture = 30;
            Start(Y800 + "|Y800 (640x480)|15");
            MainMenu("prepareCaptureToolStripMenuItem");
            Assert.True(Pump(() => Cameras[0].CapturedImages >= 3));
            // A second click while capturing saves at once.
            MainMenu("prepareCaptureToolStripMenuItem");

            Assert.Equal("Not ready", Status);
            var counts = Directory.GetFiles(Pictures).Select(n => int.Parse(Path.GetFileName(n).Split('_')[2])).OrderBy(n => n);
            // Ring places run from 1 to the captured count without gaps, e.g. 4 captured gives
            // files 1, 2, 3, 4.
            Assert.Equal(Enumerable.Range(1, Cameras[0].CapturedImages), counts);

            // Each key prepares when idle and saves when capturing, once, whatever the menu's shortcut.
            Key(Keys.F3);
            Assert.Equal("Capturing", Status);
            Key(Keys.F2);
            Assert.Equal("Not ready", Status);
        }

        [Fact]
        public void SoftwareTriggerCaptureStartsFromTheStartButtonAndSavesY16AsTiffInPrefixFolders()
        {
            Settings.Default.RunningMode = 1;
            Settings.Default.SoftwareTriggerFrequency = 5;
            Settings.Default.CameraSubDirs = true;
            Start(Y16 + "|Y16 (640x480)|30");
            // This mode shows the start dialog on prepare, and capture begins only once it is
            // accepted.
            Answer<StartButton>(dialog => dialog.AcceptButton.PerformClick());
            MainMenu("prepareCaptureToolStripMenuItem");
            Assert.True(Pump(() => Status == "Not ready"));

            var files = Directory.GetFiles(Path.Combine(Pictures, "Cam 1"));
            // Five triggers a second for the default one second, plus one, as in free run.
            Assert.Equal(6, files.Length);
            Assert.All(files, f => Assert.EndsWith(".tiff", f));
            // The header "II" marks a little-endian TIFF, followed by the magic number 42.
            Assert.Equal(new byte[] { 0x49, 0x49, 42, 0 }, File.ReadAllBytes(files[0]).Take(4));

            // Saving at once stops the triggers as well.
            Answer<StartButton>(dialog => dialog.AcceptButton.PerformClick());
            MainMenu("prepareCaptureToolStripMenuItem");
            MainMenu("prepareCaptureToolStripMenuItem");
            Assert.False(Get<Timer>(Main, "timerSoftwareTrigger").Enabled);
        }

        [Fact]
        public void ExternalTriggerWaitsForATriggerThatNeverComes()
        {
            Settings.Default.RunningMode = 0;
            Start(Y800 + "|Y800 (640x480)|30");
            MainMenu("prepareCaptureToolStripMenuItem");
            // The condition is never true, so this just runs the loop for one second.
            Pump(() => false, 1);
            Assert.Equal("Capturing", Status);
            Assert.Equal(0, Cameras[0].CapturedImages);

            MainMenu("prepareCaptureToolStripMenuItem");
            Assert.Equal("Not ready", Status);
            Assert.Empty(Directory.GetFiles(Pictures));
            // Stopping also switches off the device trigger that the external mode set.
            Assert.False(Imaging(Cameras[0]).DeviceTrigger);
        }

        [Fact]
        public void MemoryStatusCountsFrameRateOrTriggerFrequency()
        {
            Settings.Default.SecondsToCapture = 10;
            Start(Y800 + "|Y800 (640x480)|15", Y16 + "|Y16 (640x480)|30");
            var memory = Get<ToolStripStatusLabel>(Main, "toolStripStatusMemory");

            // 15 x 10 x 640 x 480 bytes and 30 x 10 x 640 x 480 x 2 bytes.
            Assert.True(Pump(() => memory.Text.StartsWith("Need 219 MB, Avail ")));
            Settings.Default.RunningMode = 1;
            Settings.Default.SoftwareTriggerFrequency = 4;
            // At 4 triggers a second the frame rates no longer count: 12,288,000 plus 24,576,000
            // bytes is 36,864,000, which is 35 MB.
            Assert.True(Pump(() => memory.Text.StartsWith("Need 35 MB, Avail ")));
        }

        [Fact]
        public void HelpOpensTheHelpFileBesideTheProgramOrSaysItIsMissing()
        {
            // A shell script stands in as the help viewer named by MONO_HELP_VIEWER. It writes the
            // arguments it gets to viewer.out, and needs chmod to be executable.
            var viewer = Path.Combine(Folder, "viewer");
            File.WriteAllText(viewer, "#!/bin/sh\necho \"$@\" > " + viewer + ".out\n");
            Process.Start("chmod", "+x " + viewer).WaitForExit();
            Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
            Start(None);

            // Under the test host the program's folder is the host's, which has no help file.
            var missing = AnswerMessageBox();
            MainMenu("helpToolStripMenuItem1");
            Assert.Equal("Helpfile ICExpress.CHM not found!", missing());
            missing = AnswerMessageBox();
            Menu(Cameras[0], "Help");
            Assert.Equal("Helpfile ICExpress.CHM not found!", missing());

            var help = Path.Combine(Application.StartupPath, "ICExpress.chm");
            // The help file is copied from the test output folder to beside the program, and is
            // deleted in finally so later tests find it missing again.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICExpress.chm"), help);
            try
            {
                MainMenu("helpToolStripMenuItem1");
                Assert.True(Pump(() => File.Exists(viewer + ".out")));
                Assert.Equal(help, File.ReadAllText(viewer + ".out").Trim());
            }
            finally
            {
                File.Delete(help);
            }
        }

        [Fact]
        public void AboutNamesTheProduct()
        {
            Start(None);
            string text = null;
            Answer<AboutDlg>(dialog =>
            {
                text = Get<Label>(dialog, "labelProduct").Text;
                dialog.AcceptButton.PerformClick();
            });
            MainMenu("aboutToolStripMenuItem");
            Assert.StartsWith("ICExpress 1.0.0", text);
        }

        [Fact]
        public void ResizingTheWindowResizesThePanels()
        {
            Settings.Default.Columns = 2;
            // Four empty panels in two columns form a two by two grid.
            Start(None, None, None, None);
            Main.ClientSize = new Size(1000, 700);
            var panel = Panels.ClientSize;

            // Each panel takes half the client width and half the height, each less 20.
            Assert.All(Cameras, c => Assert.Equal(new Size(panel.Width / 2 - 20, panel.Height / 2 - 20), c.Size));
        }
    }
}
