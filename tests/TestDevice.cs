using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using PmuDevice;
using TitanConnection;
using TitanConnection.USS;
using Xunit;

// The device stand-in on 127.0.0.1 with TitanConnection's Device connected to it, for the tests in collection "Device".
static class TestDevice
{
    // Runs the forms' BackgroundWorker completions on the test thread: Mono's WindowsFormsSynchronizationContext
    // posts to the thread that first used it, in a full test run another test's thread.
    public class Pump : SynchronizationContext
    {
        readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        /// <summary>
        /// Posts are only queued. Nothing runs until Run is called on the test thread.
        /// </summary>
        public override void Post(SendOrPostCallback d, object state) { queue.Enqueue(() => d(state)); }
        /// <summary>
        /// Actions posted while draining are picked up in the same call.
        /// </summary>
        public void Run() { Action a; while (queue.TryDequeue(out a)) a(); }
    }

    public static readonly Pump pump = new Pump();

    public static PmuServer StartDevice(string firmware = "PMU-FWP-4-0")
    {
        PmuServer pmu = new PmuServer(0, firmware);
        pmu.Start();
        ConnectionManager.Instance.UseCom = 0;
        ConnectionManager.Instance.IpAddress = 0x7F000001;
        ConnectionManager.Instance.IpPort = pmu.Port;
        // true connects even when an earlier test left the singleton connected.
        Device.Instance.ConnectTheFirstTime(true);
        return pmu;
    }

    // Runs body against a started device with the forms' completions run by WaitWhile.
    public static void WithDevice(Action<PmuServer> body, string firmware = "PMU-FWP-4-0")
    {
        SynchronizationContext previous = SynchronizationContext.Current;
        CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
        // Keeps controls created in body from installing their own context over the pump.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        SynchronizationContext.SetSynchronizationContext(pump);
        PmuServer pmu = null;
        try
        {
            pmu = StartDevice(firmware);
            body(pmu);
        }
        finally
        {
            // Null when StartDevice threw.
            pmu?.Stop();
            WindowsFormsSynchronizationContext.AutoInstall = true;
            SynchronizationContext.SetSynchronizationContext(previous);
            Thread.CurrentThread.CurrentCulture = culture; // SendingState sets the thread's culture
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }
    }

    // Starts a form's save whose completion would show a modal MessageBox; that completion is never run.
    public static void WithoutCompletion(Action start)
    {
        SynchronizationContext previous = SynchronizationContext.Current;
        // A fresh Pump that is never run, so posted completions are dropped.
        SynchronizationContext.SetSynchronizationContext(new Pump());
        try
        {
            start();
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }

    // Runs action; a modal MessageBox it shows on this thread is closed after a moment. Returns how many were closed.
    public static int ClosingMessageBoxes(Action action)
    {
        int closed = 0;
        // A Forms timer ticks from the message loop the modal box runs, so it fires while action
        // is blocked inside it. One box is closed per tick.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            foreach (Form open in Application.OpenForms)
            {
                if (open.Modal)
                {
                    closed++;
                    open.Close();
                    break;
                }
            }
        };
        timer.Start();
        try
        {
            action();
        }
        finally
        {
            timer.Stop();
        }
        return closed;
    }

    public static void WaitWhile(Func<bool> condition)
    {
        DateTime end = DateTime.Now.AddSeconds(10);
        while (condition() && DateTime.Now < end)
        {
            pump.Run();
            Application.DoEvents();
            Thread.Sleep(10);
        }
        // Fails the test if the condition still holds after the 10-second deadline.
        Assert.False(condition());
    }
}
