using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using PMUvis;
using PMUvis.GlobalResources;
using PMUvis.Properties;
using PmuDevice;
using TitanConnection.Doc;
using Xunit;
using static TestDevice;

// PMUvis (main window, Business, StringUtils) against the device stand-in on 127.0.0.1.
[Collection("Device")]
public class PMUvisTests
{
    /// <summary>
    /// Binding flags for the window's private instance fields and methods.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Reads a private bool field by name. If the name is misspelled, GetField returns null and the
    /// call throws, failing the test.
    /// </summary>
    static bool Flag(MainWindow window, string field)
    {
        return (bool)typeof(MainWindow).GetField(field, Private).GetValue(window);
    }

    // The main window's start: connects, reads the firmware and switches (infoShown: no modal notice).
    static MainWindow OpenMainWindow()
    {
        MainWindow window = new MainWindow();
        window.infoShown = true;
        window.Show();
        // WaitWhile runs the queued completions, so the start sequence can finish on this thread.
        WaitWhile(() => Flag(window, "initializing"));
        return window;
    }

    static T Find<T>(Form form, string name) where T : Control
    {
        // Searches all nested controls. If no control has that name, indexing the empty result
        // throws.
        return (T)form.Controls.Find(name, true)[0];
    }

    // What the main window's start worker finds out, without the window (its completion would show a modal MessageBox).
    static MainWindow RunStartWorker()
    {
        // GetUninitializedObject skips the constructor, so no controls or handles are created.
        MainWindow window = (MainWindow)FormatterServices.GetUninitializedObject(typeof(MainWindow));
        // Keeps the finalizer from running on the half-built object.
        GC.SuppressFinalize(window);
        typeof(MainWindow).GetMethod("ConnectingWorker_DoWork", Private)
            .Invoke(window, new object[] { new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null) });
        return window;
    }

    [Fact]
    public void FirmwareChecks()
    {
        WithDevice(pmu =>
        {
            // With firmware PMU-FWP-2-4, the test expects the worker to mark it unsupported and
            // older than 4.0.
            MainWindow start = RunStartWorker();
            Assert.True(Flag(start, "firmwareUnsupported"));
            Assert.True(Flag(start, "isFirmwarePre_4_0"));
            Assert.False(Flag(start, "firmwareUpdateFailed"));

            // the window warns and closes without going on to enable its controls
            MainWindow closed = new MainWindow();
            closed.infoShown = true;
            // The modal warning is closed by the timer. The wait ends once the window has disposed
            // itself.
            ClosingMessageBoxes(() =>
            {
                closed.Show();
                WaitWhile(() => !closed.IsDisposed);
            });
            Assert.False(((MenuStrip)typeof(MainWindow).GetField("menuStrip1", Private).GetValue(closed)).Enabled);

            pmu.SetValue(803, 0, 1);
            Assert.True(Flag(RunStartWorker(), "firmwareUpdateFailed"));
        }, "PMU-FWP-2-4");

        WithDevice(pmu =>
        {
            // PMU-FWP-3-2 is supported but older than 3.5: the main switch stays usable while time
            // sync, portal activation, AC power collection and operating mode stay disabled.
            MainWindow window = OpenMainWindow();
            Assert.False(Flag(window, "firmwareUnsupported"));
            Assert.True(Flag(window, "isFirmwarePre_4_0"));
            Assert.True(Flag(window, "isFirmwarePre_3_5"));
            Assert.False(Find<CheckBox>(window, "cbTimeSync").Enabled);
            Assert.True(Find<CheckBox>(window, "mainSwitchCheckBox").Enabled);
            Assert.False(Find<CheckBox>(window, "portalActivationCheckbBox").Enabled);
            Assert.False(Find<CheckBox>(window, "cb_AcPowerCollection").Enabled);
            Assert.False(Find<GroupBox>(window, "gb_OperatingMode").Enabled);
            window.Close();
        }, "PMU-FWP-3-2");
    }

    [Fact]
    public void MainWindowSwitchesAreWrittenToTheDevice()
    {
        WithDevice(pmu =>
        {
            MainWindow window = OpenMainWindow();
            Assert.True(Find<CheckBox>(window, "mainSwitchCheckBox").Checked);
            Assert.False(Find<CheckBox>(window, "cosPhiCheckBox").Checked);

            // Checking the box is expected to write 1 to parameter 441 index 0. The wait then
            // holds until the main switch is enabled again.
            Find<CheckBox>(window, "cosPhiCheckBox").Checked = true;
            WaitWhile(() => Convert.ToInt32(pmu.GetValue(441, 0)) != 1);
            WaitWhile(() => !Find<CheckBox>(window, "mainSwitchCheckBox").Enabled);

            // Unchecking the main switch is expected to write 0 to parameter 405 index 2, after
            // which the cos phi box is disabled.
            Find<CheckBox>(window, "mainSwitchCheckBox").Checked = false;
            WaitWhile(() => Convert.ToInt32(pmu.GetValue(405, 2)) != 0);
            WaitWhile(() => !Find<CheckBox>(window, "mainSwitchCheckBox").Enabled);
            Assert.False(Find<CheckBox>(window, "cosPhiCheckBox").Enabled);
            window.Close();
        });
    }

    [Fact]
    public void GetIPAddressFromStringRefuses256()
    {
        // ThrowsAny accepts any exception type. Only the message, InvalidAddress, is checked, both
        // for an octet above 255 and for a negative one.
        Exception e = Assert.ThrowsAny<Exception>(() => Business.Instance.getIPAddressFromString(410, 0, "192.168.0.256"));
        Assert.Equal(Resources.InvalidAddress, e.Message);
        e = Assert.ThrowsAny<Exception>(() => Business.Instance.getIPAddressFromString(410, 0, "192.168.-1.1"));
        Assert.Equal(Resources.InvalidAddress, e.Message);

        ParamDoc doc = Business.Instance.getIPAddressFromString(411, 0, "255.255.255.0");
        ParamKanal last = (ParamKanal)doc.GetDocData().GetKanaele()[3];
        Assert.Equal(4, doc.GetDocData().GetKanaele().Count);
        Assert.Equal(411, last.ParameterNummer);
        Assert.Equal(3, last.ParameterIndex);
        Assert.Equal(0, Convert.ToInt32(last.Wert));
    }

    [Fact]
    public void StringUtilsConvertAndFormat()
    {
        // The comma is read as a thousands separator. Unparsable text gives -1, and surrounding
        // spaces are ignored.
        Assert.Equal(1234.5m, StringUtils.String2Decimal("1,234.5"));
        Assert.Equal(-1m, StringUtils.String2Decimal("abc"));
        Assert.Equal(-2.5m, StringUtils.String2Decimal(" -2.5 "));
        Assert.Equal("4.x", StringUtils.SafeFormat("{0}.{1}", 4, "x"));
        Assert.Equal("{0} {1}", StringUtils.SafeFormat("{0} {1}", 4)); // too few arguments: the format itself
        // Whitespace-only format text yields an empty string.
        Assert.Equal(string.Empty, StringUtils.SafeFormat(" "));
    }

    [Fact]
    public void DoParameterUpdateWritesIntAndFloatChannels()
    {
        PmuServer pmu = StartDevice("PMU-FWP-4-0");
        try
        {
            ParamDoc doc = new ParamDoc();
            doc.AddNewChannel(new ParamKanal(420, 3, 115200));
            doc.AddNewChannel(new ParamKanal(1230, 0, 7.25f));
            // Both channel types are expected to arrive unchanged. The last argument is expected
            // to be written to parameter 2000 index 0.
            Business.Instance.doParameterUpdate(doc, true, 72555);

            Assert.Equal(115200, pmu.GetValue(420, 3));
            Assert.Equal(7.25f, pmu.GetValue(1230, 0));
            Assert.Equal(72555, pmu.GetValue(2000, 0));
        }
        finally
        {
            pmu.Stop();
        }
    }

    [Fact]
    public void StatusBarShowsTheConnectionUntilTheDeviceStops()
    {
        WithDevice(pmu =>
        {
            MainWindow window = OpenMainWindow();
            try
            {
                // Reflection is used because the status label is a private field of the window.
                ToolStripStatusLabel state = (ToolStripStatusLabel)typeof(MainWindow).GetField("tssl_ConnectionState", Private).GetValue(window);
                int uiThread = Thread.CurrentThread.ManagedThreadId;
                bool setOffThread = false;
                // Records whether any text change ran on a thread other than the test's UI thread.
                state.TextChanged += (s, e) => setOffThread |= Thread.CurrentThread.ManagedThreadId != uiThread;
                WaitWhile(() => state.Text != Resources.Connected + ": 127.0.0.1:" + pmu.Port);
                pmu.Stop();
                WaitWhile(() => state.Text != Resources.NotConnected);
                Assert.False(setOffThread); // the status bar thread hands its text to the UI thread
            }
            finally
            {
                window.Close(); // ends the status bar thread
            }
        });
    }

    [Fact]
    public void LanguageMenuKeepsTheCultureAndClosesForTheReopen()
    {
        // The user setting is saved first and restored in finally, with "de" set so that clicking
        // English is a real change.
        string saved = Settings.Default.Culture;
        Settings.Default.Culture = "de";
        WithDevice(pmu =>
        {
            MainWindow window = OpenMainWindow();
            try
            {
                ToolStripMenuItem english = (ToolStripMenuItem)typeof(MainWindow).GetField("englishToolStripMenuItem", Private).GetValue(window);
                Assert.False(english.Checked);
                // Clicking is expected to store "en", set LanguageChanged and close the window so
                // it can be reopened.
                english.PerformClick();
                Assert.Equal("en", Settings.Default.Culture);
                Assert.True(window.LanguageChanged);
                Assert.True(window.IsDisposed);
            }
            finally
            {
                Settings.Default.Culture = saved; // persisted per user
                Settings.Default.Save();
                if (!window.IsDisposed) window.Close();
            }
        });
    }
}
