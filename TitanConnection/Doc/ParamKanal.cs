using System;
using TitanConnection.USS;

namespace TitanConnection.Doc
{
    /// <summary>
    /// One parameter value P[pnu][index] to be written to the device.
    /// </summary>
    public class ParamKanal
    {
        public ParamKanal(ushort pnu, ushort index, object wert)
        {
            ParameterNummer = pnu;
            ParameterIndex = index;
            Wert = wert;
        }

        public ushort ParameterNummer { get; private set; }

        public ushort ParameterIndex { get; private set; }

        public object Wert { get; private set; }

        /// <summary>Writes the value: a float as Single, everything else as Int32.</summary>
        public void SetWert()
        {
            // Only a boxed float takes the Single overload; a double goes to Int32, where 2.5
            // becomes 2 and 3.5 becomes 4.
            if (Wert is float)
            {
                Device.Instance.Server.SetParameter(ParameterNummer, ParameterIndex, (float)Wert);
            }
            else
            {
                // Null becomes 0; a uint above 0x7FFFFFFF throws OverflowException. Server must
                // already be connected.
                Device.Instance.Server.SetParameter(ParameterNummer, ParameterIndex, Convert.ToInt32(Wert));
            }
        }
    }
}
