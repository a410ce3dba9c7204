using System;
using System.Windows.Forms;
using PMUvis;
using PMUvis.GlobalResources;
using Xunit;
using static TestDevice;

// PowerLimitationConfiguration (Device > Power limitation) against the device stand-in on 127.0.0.1.
[Collection("Device")]
public class PowerLimitationTests
{
    /// <summary>
    /// Callers must run inside WithDevice, so WaitWhile's pumping finishes the form's load.
    /// </summary>
    static PowerLimitationConfiguration Open(bool pre_3_5, bool pre_4_0)
    {
        PowerLimitationConfiguration form = new PowerLimitationConfiguration(pre_3_5, pre_4_0);
        form.Show();
        WaitWhile(() => form.Loading);
        return form;
    }

    static TextBox Box(Form form, string name)
    {
        // Recursive lookup by name. The cast throws if that control is not a TextBox.
        return (TextBox)form.Controls.Find(name, true)[0];
    }

    [Fact]
    public void LoadReadsRelayLevelsAndCurrentLimitation()
    {
        WithDevice(pmu =>
        {
            // Seeds relays 1 to 4 with 10, 20, 30 and 40.
            for (int i = 0; i < 4; i++)
            {
                pmu.SetValue(446, i, 10 * (i + 1));
            }
            pmu.SetValue(447, 0, 60);
            PowerLimitationConfiguration form = Open(false, false);
            for (int i = 0; i < 4; i++)
            {
                Assert.Equal((10 * (i + 1)).ToString(), Box(form, "tb_Relay" + (i + 1)).Text);
                Assert.False(Box(form, "tb_Relay" + (i + 1)).ReadOnly);
            }
            Assert.Equal("60", Box(form, "tb_CurrentPowerLimitation").Text);
            form.Close();

            // With both older-firmware flags set, the current limitation shows NotAvailable. Relay
            // 4 still shows its value of 40 but is read-only.
            form = Open(true, true);
            Assert.Equal(Resources.NotAvailable, Box(form, "tb_CurrentPowerLimitation").Text);
            Assert.Equal("40", Box(form, "tb_Relay4").Text);
            Assert.True(Box(form, "tb_Relay4").ReadOnly);
            form.Close();
        });
    }

    [Fact]
    public void SaveRefusesBadLevelsAndWritesValidOnes()
    {
        // Non-numeric text fails with NumericError. Values outside 0 to 100 fail with
        // InvalidRelayConfigurationValue, as 101 and -1 show. These checks need no device.
        FormatException e = Assert.Throws<FormatException>(() => PowerLimitationConfiguration.GetRelayLevelDocument(new[] { "0", "x", "0", "0" }));
        Assert.Equal(Resources.NumericError, e.Message);
        e = Assert.Throws<FormatException>(() => PowerLimitationConfiguration.GetRelayLevelDocument(new[] { "0", "0", "101", "0" }));
        Assert.Equal(Resources.InvalidRelayConfigurationValue, e.Message);
        e = Assert.Throws<FormatException>(() => PowerLimitationConfiguration.GetRelayLevelDocument(new[] { "-1", "0", "0", "0" }));
        Assert.Equal(Resources.InvalidRelayConfigurationValue, e.Message);

        WithDevice(pmu =>
        {
            PowerLimitationConfiguration form = Open(false, false);
            // Both ends of the range, 0 and 100, are accepted.
            string[] levels = { "0", "30", "60", "100" };
            for (int i = 0; i < 4; i++)
            {
                Box(form, "tb_Relay" + (i + 1)).Text = levels[i];
            }
            ((Button)form.Controls.Find("bu_Save", true)[0]).PerformClick();
            WaitWhile(() => !form.IsDisposed); // closes once written
            for (int i = 0; i < 4; i++)
            {
                // The stored value is compared through Int32 and then as text, so the value's
                // boxed type does not matter.
                Assert.Equal(levels[i], Convert.ToInt32(pmu.GetValue(446, i)).ToString());
            }
        });
    }
}
