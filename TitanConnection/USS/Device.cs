/*
 * A singleton that owns the proxy to the connected PMU and reads device values through it.
 * ConnectTheFirstTime builds a connection from ConnectionManager.Instance under a lock and
 * replaces the proxy. Every other property calls the proxy directly, so each one throws while
 * Server is still null. The address properties read four indices of one parameter and join them
 * with dots.
 */
using System;
using System.Collections;
using ProtocolsNet;

namespace TitanConnection.USS
{
    /// <summary>
    /// The connected PMU: its IDorbetec proxy and the values PMUvis reads from it.
    /// </summary>
    public class Device
    {
        static readonly Device instance = new Device();
        /// <summary>
        /// Serialises ConnectTheFirstTime only; the properties below read Server without it.
        /// </summary>
        readonly object sync = new object();
        IDorbetec server;

        public static Device Instance
        {
            get { return instance; }
        }

        private Device()
        {
        }

        /// <summary>The IDorbetec proxy, null until connected.</summary>
        public IDorbetec Server
        {
            get { return server; }
        }

        /// <summary>
        /// Connects with the settings of the ConnectionManager: reconnect = false only when not connected yet,
        /// reconnect = true anew. A failure throws and leaves Server as it was.
        /// </summary>
        public void ConnectTheFirstTime(bool reconnect)
        {
            lock (sync)
            {
                // Without reconnect an existing proxy is kept, so repeated calls connect only
                // once.
                if (!reconnect && server != null)
                {
                    return;
                }
                ConnectionManager manager = ConnectionManager.Instance;
                Hashtable config = new Hashtable();
                Verbindungsfabrik fabrik;
                // Any UseCom value other than 1 uses the ETHERNET factory with the address
                // formatted as a.b.c.d.
                if (manager.UseCom == 1)
                {
                    fabrik = Verbindungsfabrik.CreateVerbindungsFabrik("RS232");
                    // UseCom 1 requires ComPort to be set; DialogConnect sets both together.
                    config["COMPORT"] = manager.ComPort.Description;
                }
                else
                {
                    fabrik = Verbindungsfabrik.CreateVerbindungsFabrik("ETHERNET");
                    config["IP"] = ConnectionManager.GetIPAddressString(manager.IpAddress);
                    config["PORT"] = manager.IpPort;
                }
                Verbindung verbindung = new Verbindung(fabrik, config);
                server = (IDorbetec)new Server(verbindung).Server;
            }
        }

        public string FWPVersion
        {
            get { return Server.GetFirmwareVersion(); }
        }

        public string FirmwareVersion
        {
            get { return Server.GLOBPPC_WSVersion(); }
        }

        public string DeviceType
        {
            get { return Server.GLOBPPC_GetString(0); }
        }

        public string SerialNumber
        {
            get { return Server.GLOBPPC_GetString(1); }
        }

        public string IPAddress
        {
            get { return GetAddress(410); }
        }

        public string IPSubnetMask
        {
            get { return GetAddress(411); }
        }

        public string IPStandardGateway
        {
            get { return GetAddress(414); }
        }

        /// <summary>"a.b.c.d" from the indices 0..3 of the parameter.</summary>
        string GetAddress(ushort pnu)
        {
            string[] bytes = new string[4];
            for (ushort i = 0; i < 4; i++)
            {
                bytes[i] = Convert.ToInt32(Server.GetParameter(pnu, i)).ToString();
            }
            return string.Join(".", bytes);
        }
    }
}
