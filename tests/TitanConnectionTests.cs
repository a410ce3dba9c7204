using System;
using System.Net;
using System.Net.Sockets;
using PmuDevice;
using TitanConnection;
using TitanConnection.Doc;
using TitanConnection.USS;
using Xunit;
using static TestDevice;

// TitanConnection against the device stand-in on 127.0.0.1 (one class: the singletons are shared).
[Collection("Device")]
public class TitanConnectionTests
{
    static void Write(ushort pnu, string address)
    {
        // as ConfigIP does it through Business.getIPAddressFromString: (object)(ushort) per index
        ParamDoc doc = new ParamDoc();
        // The address must have at least four dot-separated parts, or parts[i] throws.
        string[] parts = address.Split('.');
        for (int i = 0; i < 4; i++)
        {
            doc.AddNewChannel(new ParamKanal(pnu, (ushort)i, (object)Convert.ToUInt16(parts[i])));
        }
        // 72555 goes to parameter 2000 index 0 before the channels, the same value
        // doParameterUpdate is expected to write.
        Device.Instance.Server.SetParameter((ushort)2000, (ushort)0, 72555);
        foreach (ParamKanal kanal in doc.GetDocData().GetKanaele())
        {
            kanal.SetWert();
        }
    }

    [Fact]
    public void IpPropertiesReadBackWhatWasWritten()
    {
        PmuServer pmu = StartDevice();
        try
        {
            Write(410, "127.0.0.1");
            Write(411, "255.255.255.0");
            Write(414, "0.0.0.0");
            // The device properties read back the octets as dotted strings.
            Assert.Equal("127.0.0.1", Device.Instance.IPAddress);
            Assert.Equal("255.255.255.0", Device.Instance.IPSubnetMask);
            Assert.Equal("0.0.0.0", Device.Instance.IPStandardGateway);
            Assert.Equal(255, Convert.ToInt32(pmu.GetValue(411, 2)));
            Assert.Equal("PMU-FWP-4-0", Device.Instance.FWPVersion);
            Assert.NotEmpty(Device.Instance.FirmwareVersion);
            Assert.NotEmpty(Device.Instance.DeviceType);
            Assert.NotEmpty(Device.Instance.SerialNumber);
            Assert.Equal("127.0.0.1", ConnectionManager.GetIPAddressString(ConnectionManager.Instance.IpAddress));
        }
        finally
        {
            pmu.Stop();
        }
    }

    [Fact]
    public void ConnectToDeadPortThrowsAndKeepsServer()
    {
        PmuServer pmu = StartDevice();
        try
        {
            // The current server proxy is kept so the test can check that it survives the failed
            // reconnect.
            object connected = Device.Instance.Server;
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int deadPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            // After Stop, no listener remains on the port, so connecting there fails.
            listener.Stop();
            ConnectionManager.Instance.IpPort = deadPort;

            Device.Instance.ConnectTheFirstTime(false); // connected already: nothing happens
            Assert.Same(connected, Device.Instance.Server);
            // With true, a connection is attempted even though one exists. It throws, and the old
            // proxy stays in place and still answers.
            Assert.ThrowsAny<Exception>(() => Device.Instance.ConnectTheFirstTime(true));
            Assert.Same(connected, Device.Instance.Server);
            Assert.NotNull(Device.Instance.Server.GetParameter(410, 0));
        }
        finally
        {
            ConnectionManager.Instance.IpPort = pmu.Port;
            pmu.Stop();
        }
    }

    [Fact]
    public void SetWertWritesIntAndFloat()
    {
        PmuServer pmu = StartDevice();
        try
        {
            ParamKanal intKanal = new ParamKanal(1212, 0, 1800);
            ParamKanal floatKanal = new ParamKanal(1230, 0, 3.25f);
            intKanal.SetWert();
            floatKanal.SetWert();
            // IsType checks the exact type: the int stays an int and the float stays a float after
            // the round trip.
            Assert.Equal(1800, Assert.IsType<int>(Device.Instance.Server.GetParameter(1212, 0)));
            Assert.Equal(3.25f, Assert.IsType<float>(Device.Instance.Server.GetParameter(1230, 0)));
        }
        finally
        {
            pmu.Stop();
        }
    }
}
