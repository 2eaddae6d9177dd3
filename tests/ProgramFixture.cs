using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ICExpress.Properties;
using TIS.Imaging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ICExpress.Tests
{
    /// <summary>
    /// Starts the main window as the program does, on the simulated cameras, with its settings pointed
    /// at folders of the test's own, and drives it as a user would: menus, dialogs and keys.
    /// </summary>
    public abstract class ProgramFixture : IDisposable
    {
        protected const string Y800 = "SimCam Y800 41710001";
        protected const string Y16 = "SimCam Y16 41710002";
        protected const string None = null;
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "icexpress-test-" + Guid.NewGuid().ToString("N"));
        protected readonly string Pictures;
        protected readonly string Config;
        protected Form1 Main;

        protected ProgramFixture()
        {
            Pictures = Directory.CreateDirectory(Path.Combine(Folder, "pictures")).FullName;
            Config = Directory.CreateDirectory(Path.Combine(Folder, "config")).FullName;
            Settings.Default.ConfigFolder = Config;
            Settings.Default.PictureFolder = Pictures;
            Settings.Default.Columns = 0;
            Settings.Default.SecondsToCapture = 1;
            Settings.Default.RunningMode = 2;
            Settings.Default.SoftwareTriggerFrequency = 10;
            Settings.Default.CameraSubDirs = false;
        }

        public void Dispose()
        {
            if (Main != null)
            {
                Main.Close();
                Main.Dispose();
            }
            Directory.Delete(Folder, true);
        }

        /// <summary>Opens the main window with one panel a device state, each "unique name|format|fps" or null for none.</summary>
        protected void Start(params string[] devices)
        {
            Settings.Default.CameraCount = devices.Length;
            for (int i = 0; i < devices.Length; i++)
            {
                WriteState(i + 1, devices[i]);
            }
            Main = new Form1();
            Main.Show();
            Assert.True(Pump(() => Cameras.All(c => Title(c) != "")));
        }

        protected void WriteState(int camera, string device)
        {
            if (device != null)
            {
                var parts = device.Split('|');
                File.WriteAllText(Path.Combine(Config, "cameracontrol" + camera), string.Format(
                    "<device_state><device unique_name=\"{0}\"><videoformat>{1}</videoformat><fps>{2}</fps></device></device_state>", parts));
            }
        }

        protected List<CameraControl> Cameras { get { return Get<List<CameraControl>>(Main, "_cameraControls"); } }

        protected FlowLayoutPanel Panels { get { return Get<FlowLayoutPanel>(Main, "flowLayoutPanel1"); } }

        protected string Status { get { return Get<ToolStripStatusLabel>(Main, "toolStripStatusLabelPrepared").Text; } }

        protected static string Title(CameraControl camera)
        {
            return Get<GroupBox>(camera, "groupBox1").Text;
        }

        protected static ICImagingControl Imaging(CameraControl camera)
        {
            return Get<ICImagingControl>(camera, "icImagingControl1");
        }

        protected static void Menu(CameraControl camera, string text)
        {
            Imaging(camera).ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == text).PerformClick();
        }

        protected void MainMenu(string item)
        {
            Get<ToolStripMenuItem>(Main, item).PerformClick();
        }

        /// <summary>Presses a key in the main window, as its message loop hands it on.</summary>
        protected void Key(Keys key)
        {
            var message = Message.Create(Main.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)key, IntPtr.Zero);
            Main.PreProcessMessage(ref message);
        }

        protected static T Get<T>(object target, string field)
        {
            var type = target.GetType();
            while (type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>Runs the message loop until done is true or the seconds have passed.</summary>
        protected static bool Pump(Func<bool> done, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>
        /// Once a form that fits is shown, runs the step on it, from a timer: a modal dialog's own loop
        /// runs the timer while the code that opened it waits.
        /// </summary>
        protected static void Answer(Func<Form, bool> fits, Action<Form> step)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && fits(f));
                if (form != null)
                {
                    timer.Dispose();
                    step(form);
                }
            };
            timer.Start();
        }

        protected static void Answer<T>(Action<T> step) where T : Form
        {
            Answer(f => f is T, f => step((T)f));
        }

        /// <summary>Answers the next message box with OK and keeps its text.</summary>
        protected static Func<string> AnswerMessageBox()
        {
            string text = null;
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text = Get<string>(f, "msgbox_text");
                f.Close();
            });
            return () => text;
        }
    }
}
