/*
 * Tests three library pieces: a control wrapper that moves property sets and Invoke calls onto the
 * thread that owns the control, the shared Log singleton's plain log file and encrypted bin file,
 * and the Konstanten lookup tables. Test parallelization is turned off for the whole assembly, so
 * these tests and the device tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GUITools;
using Logging;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LibraryTests
{
    /// <summary>
    /// Label that records the managed thread id of the last thread that set its Text, so a test can
    /// check which thread the wrapper used.
    /// </summary>
    class ThreadLabel : Label
    {
        public int SetOnThread;
        public override string Text
        {
            get { return base.Text; }
            set { SetOnThread = Thread.CurrentThread.ManagedThreadId; base.Text = value; }
        }
    }

    [Fact]
    public void ControlWrapperRunsWorkerCallOnTheControlsThread()
    {
        ThreadLabel label = null;
        int uiThread = 0;
        var ready = new ManualResetEvent(false);
        Form form = null;
        // Runs its own message loop on a second thread, so the test thread plays the worker and
        // the wrapper has to cross threads. WinForms needs the STA apartment for that thread.
        var ui = new Thread(() =>
        {
            uiThread = Thread.CurrentThread.ManagedThreadId;
            form = new Form();
            label = new ThreadLabel();
            form.Controls.Add(label);
            // Load fires once the form and its label exist on the UI thread, so the wrapper is
            // only created after that.
            form.Load += delegate { ready.Set(); };
            Application.Run(form);
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
        Assert.True(ready.WaitOne(20000));

        // The wrapper is typed as a plain Label, while the instance underneath is the ThreadLabel
        // made on the UI thread.
        Label wrapped = ControlWrapper<Label>.Create(label);
        wrapped.Text = "from worker";

        Assert.Equal("from worker", wrapped.Text);
        Assert.Equal(uiThread, label.SetOnThread);
        Assert.NotEqual(uiThread, Thread.CurrentThread.ManagedThreadId);
        int ranOn = 0; // an overload is found by its declared types where an argument is null
        wrapped.Invoke(new Action(() => ranOn = Thread.CurrentThread.ManagedThreadId), null);
        Assert.Equal(uiThread, ranOn);
        // Closing through a wrapper runs Close on the UI thread, which ends Application.Run so the
        // Join below can return.
        ControlWrapper<Form>.Create(form).Close();
        ui.Join(20000);
    }

    [Fact]
    public void LogBinFileDecryptsToTheWrittenText()
    {
        // A fresh folder per run lets the Single calls below find exactly one bin file and one log
        // file.
        string folder = Path.Combine(Path.GetTempPath(), "LogTest" + Guid.NewGuid().ToString("N"));
        Log.Instance.startNewLog(folder);
        Log.Instance.ToLogFile = true;
        // Four threads each write 500 lines, 2000 in all, while ToLogFile is on.
        Thread[] writers = Enumerable.Range(0, 4).Select(t => new Thread(() =>
        {
            for (int i = 0; i < 500; i++) Log.Instance.writeLine("worker line");
        })).ToArray();
        Array.ForEach(writers, w => w.Start());
        Array.ForEach(writers, w => w.Join());
        // With ToLogFile off, the final line reaches only the bin file. The log file therefore
        // holds just the 2000 worker lines, while the decrypted bin text ends with the final line.
        Log.Instance.ToLogFile = false;
        Log.Instance.writeLine("line one über");
        Log.Instance.WriteBinFile();

        string bin = Directory.GetFiles(folder, "*.bin").Single();
        string text = Log.Instance.DecryptBinaryFile(bin);
        Assert.EndsWith("line one über\r\n", text);
        Assert.Equal(2000, System.Text.RegularExpressions.Regex.Matches(text, "worker line\r\n").Count); // concurrent lines all kept
        Assert.Equal(2000, File.ReadAllLines(Directory.GetFiles(folder, "*.log").Single()).Length);
        // The file's first 8 bytes differ from the plain ASCII text, so the bin file is not
        // written in clear.
        Assert.NotEqual(File.ReadAllBytes(bin).Take(8), System.Text.Encoding.ASCII.GetBytes("line one"));
    }

    [Fact]
    public void KonstantenTablesGiveTheTextForAValue()
    {
        // Single throws unless exactly one table entry has that value, so duplicate values also
        // fail the test.
        Assert.Equal("Volt", Konstanten.Einheiten.Single(e => e.Konstanten_Wert == 0x15).DB_Text);
        Assert.Equal("Milli", Konstanten.Dezimale.Single(d => d.Konstanten_Wert == -3).DB_Text);
        Assert.Equal("f32", Konstanten.DatentypenInC[7]);
    }
}
