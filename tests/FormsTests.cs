using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PMUvis;
using TitanConnection.USS;
using Xunit;
using static TestDevice;

// The reactive power and portal screens (and SendingState after a send) against the device stand-in on 127.0.0.1.
[Collection("Device")]
public class FormsTests
{
    /// <summary>
    /// Binding flags for the forms' private instance fields and methods, which the helpers below
    /// read and call.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// GetField returns null for an unknown name, so a renamed form field shows up here as a
    /// NullReferenceException.
    /// </summary>
    static object Get(object o, string field) { return o.GetType().GetField(field, Private).GetValue(o); }

    /// <summary>
    /// Runs a private handler synchronously on the calling thread; any exception it throws comes
    /// back wrapped in TargetInvocationException.
    /// </summary>
    static void Call(object o, string method, params object[] args) { o.GetType().GetMethod(method, Private).Invoke(o, args); }

    /// <summary>
    /// Searches the whole control tree and takes the first match; a missing name throws
    /// IndexOutOfRangeException.
    /// </summary>
    static T Find<T>(Form form, string name) where T : Control { return (T)form.Controls.Find(name, true)[0]; }

    // Presses a send button whose handler shows SendingState modally; closes SendingState once it reports the end.
    SendingState SendAndFollow(Form form, string handler)
    {
        // Set only by the tick that closes a SendingState; it stays null if none ever opened, and
        // the NotNull assertion below then fails.
        SendingState seen = null;
        // A WinForms timer ticks on the UI thread, so it keeps firing inside the modal loop of the
        // dialog the handler shows.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        // Sixty-second limit: after it the tick closes the dialog anyway, so a hung send fails the
        // sendingCompleted assertion instead of blocking the run.
        DateTime end = DateTime.Now.AddSeconds(60);
        timer.Tick += (s, e) =>
        {
            pump.Run();
            foreach (Form open in Application.OpenForms)
            {
                // The handler creates SendingState itself and never returns it, so each tick scans
                // every open form for it.
                if (open is SendingState state && ((bool)Get(state, "sendingCompleted") || DateTime.Now > end))
                {
                    timer.Stop();
                    seen = state;
                    // Close changes Application.OpenForms while it is being enumerated, so the
                    // loop is left at once.
                    state.Close();
                    break;
                }
            }
        };
        timer.Start();
        // Returns only after the timer has closed the modal SendingState.
        Call(form, handler, null, EventArgs.Empty);
        // Also stops the timer when the handler returned without ever showing a SendingState.
        timer.Stop();
        Assert.NotNull(seen);
        // Tells a real completion apart from the timeout path, which also sets seen.
        Assert.True((bool)Get(seen, "sendingCompleted"));
        return seen;
    }

    // SendingState parsed the stand-in's PMU_SendingResult: P430/P432 presence 1 = ok (green), 2 = fault (red).
    static void AssertSendingResult(SendingState state)
    {
        // Cells are indexed column first, then row.
        DataGridView grid = (DataGridView)Get(state, "dgvResponses");
        Assert.Equal(Color.Green, grid[1, 1].Style.BackColor);
        Assert.Equal(Color.Red, grid[1, 7].Style.BackColor);
        Assert.Equal(Color.Red, grid[2, 4].Style.BackColor);
        // A cell that is neither ok nor fault keeps white here, where AnwesenheitsArray leaves
        // Color.Empty.
        Assert.Equal(Color.White, grid[2, 5].Style.BackColor);
        Assert.Equal(100, ((ToolStripProgressBar)Get(state, "pbSendingState")).Value);
    }

    [Fact]
    public void ReactivePowerInterfaceSendsItsFourValues()
    {
        WithDevice(pmu =>
        {
            pmu.SetValue(1233, 0, 4500);
            ReactivePowerInterface form = new ReactivePowerInterface();
            form.Show();
            // The send button is enabled only once the form's load has finished.
            WaitWhile(() => !Find<Button>(form, "buSend").Enabled);
            Assert.Equal(100m, Find<NumericUpDown>(form, "nudGradient").Value);
            Assert.Equal(20m, Find<NumericUpDown>(form, "nudUpperCurrent").Value);
            Assert.Equal(4.5m, Find<NumericUpDown>(form, "nudLowerCurrent").Value); // uA shown as mA with its decimals
            // The actual current is filled in by a later read, so it gets its own wait.
            WaitWhile(() => Find<TextBox>(form, "tbActualCurrent").Text == string.Empty);

            // offset and gradient are whole 0.01 degree units: the device gets the value the control shows
            Find<NumericUpDown>(form, "nud_CosPhiFix").Value = 250.6m;
            Find<NumericUpDown>(form, "nudGradient").Value = -12.6m;
            Assert.Equal(251m, Find<NumericUpDown>(form, "nud_CosPhiFix").Value);
            Assert.Equal(-13m, Find<NumericUpDown>(form, "nudGradient").Value);
            // typed key by key, not yet committed: Send takes the value on the UI thread, not in its worker
            NumericUpDown upper = Find<NumericUpDown>(form, "nudUpperCurrent");
            // changedOn stays 0 if ValueChanged never fires, which also fails the thread
            // assertion.
            int uiThread = Thread.CurrentThread.ManagedThreadId, changedOn = 0;
            upper.ValueChanged += (s, e) => changedOn = Thread.CurrentThread.ManagedThreadId;
            // The last string uses the current culture's decimal separator so the control can
            // parse 18.5.
            foreach (string typed in new[] { "1", "18", 18.5m.ToString() }) upper.Controls[1].Text = typed; // its text box
            Find<Button>(form, "buSend").PerformClick();
            WaitWhile(() => !form.IsDisposed); // closes once written
            // The uncommitted text was parsed, and ValueChanged raised, on the UI thread before
            // the send began.
            Assert.Equal(uiThread, changedOn);

            Assert.Equal(251, Convert.ToInt32(pmu.GetValue(1238, 0)));
            Assert.Equal(-13, Convert.ToInt32(pmu.GetValue(1239, 0)));
            // 18.5 mA typed becomes 18500 uA on the device.
            Assert.Equal(18500, Convert.ToInt32(pmu.GetValue(1232, 0)));
            // The untouched lower current goes back unchanged as the value seeded above.
            Assert.Equal(4500, Convert.ToInt32(pmu.GetValue(1233, 0)));
        });
    }

    [Fact]
    public void PowerCharacteristicCurveSendsElevenPhaseShifts()
    {
        WithDevice(pmu =>
        {
            int[] rated = new int[11];
            for (int i = 0; i <= 10; i++)
            {
                // Rated power points 0, 10, ..., 100.
                rated[i] = i * 10;
            }
            CharacteristicCurve form = new CharacteristicCurve("Power", "Rated power", 1168, rated,
                "DORBETEC.PMU_SendPhaseAngleOverPowerTable\n", "P/Pn", 0, 0.1);
            form.Show();
            NumericUpDown[] shifts = (NumericUpDown[])Get(form, "nudPhaseShift");
            WaitWhile(() => shifts[10].Value == 0);
            Assert.Equal(-18.19m, shifts[10].Value);
            Assert.Equal(1, ((ComboBox[])Get(form, "cboType"))[10].SelectedIndex); // leading

            for (int i = 0; i <= 10; i++)
            {
                // Shifts run from 5 down to -5.
                shifts[i].Value = 5 - i;
            }
            AssertSendingResult(SendAndFollow(form, "SendToAllInvertersButton_Click"));
            for (int i = 0; i <= 10; i++)
            {
                // The device holds hundredths: point 0 gets 500, point 10 gets -500.
                Assert.Equal((5 - i) * 100, Convert.ToInt32(pmu.GetValue(1168, i)));
            }
        });
    }

    [Fact]
    public void StaticCosPhiSendsThePhaseShift()
    {
        WithDevice(pmu =>
        {
            // -500 hundredths is shown as -5 degrees with capacitive checked.
            pmu.SetValue(1166, 0, -500);
            StaticCosPhi form = new StaticCosPhi();
            Assert.Equal(-5m, Find<NumericUpDown>(form, "nudStaticPhaseShift").Value);
            Assert.True(Find<RadioButton>(form, "rbCapacitive").Checked);

            Find<NumericUpDown>(form, "nudStaticPhaseShift").Value = 12.5m;
            // A positive shift flips the radio to inductive, and the cos phi box shows cos(12.5°),
            // about 0.97630, checked to 9 digits.
            Assert.True(Find<RadioButton>(form, "rbInductive").Checked);
            Assert.Equal(Math.Cos(12.5 * Math.PI / 180), Convert.ToDouble(Find<MaskedTextBox>(form, "mtbStaticCosPhi").Text), 9);
            form.Show();
            AssertSendingResult(SendAndFollow(form, "SendToAllInvertersButton_Click"));
            // 12.5 degrees is written as 1250.
            Assert.Equal(1250, Convert.ToInt32(pmu.GetValue(1166, 0)));

            // a send that fails (connection lost) gives the controls and the cursor back
            form = new StaticCosPhi();
            pmu.Stop();
            Assert.Throws<TargetInvocationException>(() => Call(form, "SendToAllInvertersButton_Click", null, EventArgs.Empty));
            Assert.True(Find<Button>(form, "sendToAllInvertersButton").Enabled);
            Assert.Equal(Cursors.Default, form.Cursor);
            // This form was never shown, so it is disposed directly.
            form.Dispose();
        });
    }

    [Fact]
    public void OperatingModeSendsTheMode()
    {
        WithDevice(pmu =>
        {
            // Mode 4 selects the voltage characteristic radio; choosing the power characteristic
            // writes 3.
            pmu.SetValue(1164, 0, 4);
            OperatingMode form = new OperatingMode();
            form.Show();
            Assert.True(Find<RadioButton>(form, "rbVoltageCharacteristic").Checked);

            Find<RadioButton>(form, "rbPowerCharacteristic").Checked = true;
            SendAndFollow(form, "SendToAllInverters_Click");
            Assert.Equal(3, Convert.ToInt32(pmu.GetValue(1164, 0)));

            // SendingState closed while the inverters are pending: warned, not reported as completed
            Device.Instance.Server.intern_directcall("DORBETEC.PMU_SendReactivePowerSelectSwitch\n");
            SendingState pending = new SendingState();
            pending.Show();
            // Exactly one message box is closed while Close runs.
            Assert.Equal(1, ClosingMessageBoxes(() => pending.Close()));
            // The response worker keeps running after Close, so the flag is read only once it has
            // stopped.
            WaitWhile(() => ((BackgroundWorker)Get(pending, "responseWorker")).IsBusy);
            Assert.False((bool)Get(pending, "sendingCompleted"));
            Assert.NotEqual(PMUvis.GlobalResources.Resources.SendingDataCompleted, ((ToolStripStatusLabel)Get(pending, "tsSending")).Text);

            // a send that fails (connection lost) gives the cursor back
            form = new OperatingMode();
            form.Show();
            pmu.Stop();
            Assert.Throws<TargetInvocationException>(() => Call(form, "SendToAllInverters_Click", null, EventArgs.Empty));
            Assert.Equal(Cursors.Default, form.Cursor);
            form.Close();
        });
    }

    [Fact]
    public void PortalForwardingWritesIntervalDnsAndSendsConfiguration()
    {
        WithDevice(pmu =>
        {
            ConfigureInverterPortal form = new ConfigureInverterPortal(false);
            ComboBox interval = Find<ComboBox>(form, "cbInterval");
            // DoWork is called directly with null arguments, so the load runs synchronously on the
            // test thread.
            Call(form, "loadingWorker_DoWork", null, null);
            // The interval field is in seconds: 900 / 60 gives "15", and IndexOf returning -1
            // would make the indexer throw.
            Assert.Equal("15", interval.Items[interval.Items.IndexOf(((int)Get(form, "interval") / 60).ToString())]);
            Assert.Equal("192.168.0.1", (string)Get(form, "dnsIp"));

            interval.SelectedItem = "60";
            form.GetType().GetField("interval", Private).SetValue(form, Convert.ToInt32(interval.SelectedItem)); // as StartSaving
            form.GetType().GetField("dnsIp", Private).SetValue(form, "10.0.0.53");
            Call(form, "SavingWorker_DoWork", null, null);
            // 60 minutes times 60 gives 3600 seconds.
            Assert.Equal(3600, Convert.ToInt32(pmu.GetValue(1212, 0)));
            // The DNS address is stored as four octets in entries 0 to 3 of parameter 416.
            Assert.Equal(new[] { 10, 0, 0, 53 }, Array.ConvertAll(new[] { 0, 1, 2, 3 }, i => Convert.ToInt32(pmu.GetValue(416, i))));

            // an invalid DNS address fails the save (its warning instead of the success message), nothing written
            form.GetType().GetField("dnsIp", Private).SetValue(form, "10.0.0.300");
            Exception error = null;
            // Record.Exception catches the TargetInvocationException; its InnerException carries
            // the form's message.
            ClosingMessageBoxes(() => error = Record.Exception(() => Call(form, "SavingWorker_DoWork", null, null)));
            Assert.Equal(PMUvis.GlobalResources.Resources.InvalidIPAddressValue, error?.InnerException.Message);
            // The last octet still holds 53 from the earlier save.
            Assert.Equal(53, Convert.ToInt32(pmu.GetValue(416, 3)));

            Call(form, "sendConfigWorker_DoWork", null, null);
            Assert.Equal(1, Convert.ToInt32(pmu.GetValue(472, 0)));

            // the forwarding monitor started on load shows a failed read (connection lost), not stopping silently
            form.Show();
            WaitWhile(() => !Find<Button>(form, "bu_Save").Enabled);
            pmu.Stop();
            // Exactly one message box is closed while waiting for the monitor worker to stop.
            Assert.Equal(1, ClosingMessageBoxes(() => WaitWhile(() => ((BackgroundWorker)Get(form, "configurationForwardMonitor")).IsBusy)));
            form.Close();
        });
    }

    [Fact]
    public void EthernetWritesTheThreeAddresses()
    {
        WithDevice(pmu =>
        {
            ConfigIP form = new ConfigIP();
            form.Show();
            WaitWhile(() => form.Loading);
            Assert.Equal("192.168.0.50", Find<IPAdressField>(form, "IPAF_IPAddress").Address);

            Find<IPAdressField>(form, "IPAF_IPAddress").Address = "10.1.2.3";
            Find<IPAdressField>(form, "IPAF_Subnetmask").Address = "255.255.0.0";
            Find<IPAdressField>(form, "IPAF_Gateway").Address = "10.1.0.254";
            WithoutCompletion(() => Call(form, "bu_Save_Click", null, EventArgs.Empty));
            // Waits for the gateway, then checks the other two addresses once.
            WaitWhile(() => Device.Instance.IPStandardGateway != "10.1.0.254");
            Assert.Equal("10.1.2.3", Device.Instance.IPAddress);
            Assert.Equal("255.255.0.0", Device.Instance.IPSubnetMask);
            form.Dispose();
        });
    }

    [Fact]
    public void Rs485ReadsAndWritesBothBaudRates()
    {
        WithDevice(pmu =>
        {
            Rs485Configuration form = new Rs485Configuration(false);
            form.Show();
            WaitWhile(() => form.Loading);
            Assert.Equal(57600, Find<ComboBox>(form, "cb_BaudrateBusA").SelectedItem);
            Assert.Equal(115200, Find<ComboBox>(form, "cb_BaudrateBusB").SelectedItem);

            Find<ComboBox>(form, "cb_BaudrateBusA").SelectedItem = 115200;
            Find<ComboBox>(form, "cb_BaudrateBusB").SelectedItem = 57600;
            WithoutCompletion(() => Call(form, "bu_Save_Click", null, EventArgs.Empty));
            // After the swap, entry 0 of parameter 420 holds 57600 and entry 3 holds 115200.
            WaitWhile(() => Convert.ToInt32(pmu.GetValue(420, 0)) != 57600);
            Assert.Equal(115200, Convert.ToInt32(pmu.GetValue(420, 3)));
            form.Dispose();
        });
    }

    [Fact]
    public void DateTimeReadsTheDeviceClockAndSetsAChosenTime()
    {
        WithDevice(pmu =>
        {
            Device.Instance.Server.SetTime("1.2.2020 3:4:5");
            SetTime form = new SetTime();
            form.Show();
            WaitWhile(() => !Find<Button>(form, "bu_Save").Enabled);
            DateTimePicker picker = Find<DateTimePicker>(form, "dateTimePicker1");
            // A ten-second window lets the clock run on between setting it and reading it.
            Assert.InRange(picker.Value, new DateTime(2020, 2, 1, 3, 4, 5), new DateTime(2020, 2, 1, 3, 4, 15));

            Find<RadioButton>(form, "rb_TextBoxTime").Checked = true;
            picker.Value = new DateTime(2031, 12, 24, 18, 30, 0);
            Find<Button>(form, "bu_Save").PerformClick();
            WaitWhile(() => !form.IsDisposed); // closes once written
            // A prefix match accepts the seconds as either "0" or "00".
            Assert.StartsWith("24.12.2031 18:30:0", Device.Instance.Server.GetTime());
        });
    }

    [Fact]
    public void AnwesenheitsarrayShowsBothBusesFor32Addresses()
    {
        WithDevice(pmu =>
        {
            // Address 31 of parameter 430 is set to 2, which the grid shows red at row 31.
            pmu.SetValue(430, 31, 2);
            AnwesenheitsArray form = new AnwesenheitsArray();
            form.Show();
            WaitWhile(() => !Find<Button>(form, "refreshButton").Enabled);
            DataGridView grid = Find<DataGridView>(form, "dgv_AnwesenheitsArray");
            Assert.Equal(32, grid.Rows.Count);
            Assert.Equal("31", grid[0, 31].Value);
            Assert.Equal(Color.Green, grid[1, 6].Style.BackColor);
            Assert.Equal(Color.Red, grid[1, 31].Style.BackColor);
            Assert.Equal(Color.Red, grid[2, 4].Style.BackColor);
            Assert.Equal(Color.Empty, grid[2, 5].Style.BackColor);
            form.Close();
        });
    }

    [Fact]
    public void VersionsShowsFirmwareTypeSerialAndMac()
    {
        WithDevice(pmu =>
        {
            DeviceInformation form = new DeviceInformation();
            form.Show();
            // Waits for the MAC label, then reads the other labels once.
            WaitWhile(() => Find<Label>(form, "la_MacAddress").Text != "00:11:22:33:44:55");
            Assert.Equal("PMU-FWP-4-0", Find<Label>(form, "l_VersionFWP").Text);
            Assert.Equal("SR-FW-2-1", Find<Label>(form, "l_VersionSRFW").Text);
            Assert.Equal("PMU", Find<Label>(form, "la_DeviceTyp").Text);
            Assert.Equal("PMU-000815", Find<Label>(form, "la_SerialNumber").Text);
            form.Close();
        });
    }
}
