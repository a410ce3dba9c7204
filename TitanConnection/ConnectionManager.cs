using System;

namespace TitanConnection
{
    /// <summary>
    /// Holds how PMUvis connects to the PMU: TCP/IP (address and port) or a COM port.
    /// </summary>
    public class ConnectionManager
    {
        /// <summary>
        /// One shared instance; Device reads its connection settings from here.
        /// </summary>
        static readonly ConnectionManager instance = new ConnectionManager();

        public static ConnectionManager Instance
        {
            get { return instance; }
        }

        private ConnectionManager()
        {
            UseCom = 0;
            IpAddress = 0x7F000001; // 127.0.0.1
            IpPort = 4711;
        }

        /// <summary>1 = COM port, otherwise TCP/IP.</summary>
        public int UseCom { get; set; }

        /// <summary>
        /// Null until a COM port has been chosen; it must be set before connecting with UseCom = 1.
        /// </summary>
        public ComPort ComPort { get; set; }

        /// <summary>IPv4 address, first byte in the highest bits (127.0.0.1 = 0x7F000001).</summary>
        public uint IpAddress { get; set; }

        public int IpPort { get; set; }

        public static string GetIPAddressString(uint ipAddress)
        {
            return (ipAddress >> 24) + "." + ((ipAddress >> 16) & 0xFF) + "." + ((ipAddress >> 8) & 0xFF) + "." + (ipAddress & 0xFF);
        }
    }

    /// <summary>
    /// A COM port of this machine; its description is the port name.
    /// </summary>
    public class ComPort
    {
        public ComPort(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
