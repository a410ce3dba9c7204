/*
 * Writes parameter values to the connected device over the USS server and builds parameter
 * documents from dotted address strings. All callers share one lazily created instance.
 * doParameterUpdate logs on with a password, then writes every channel of a document in list
 * order. getIPAddressFromString turns an address into four channels on consecutive indices of one
 * parameter.
 */
using System;
using System.Collections;
using TitanConnection;
using TitanConnection.USS;
using TitanConnection.Doc;
using Logging;

namespace PMUvis
{
    public class Business
    {
        #region Singleton
        private static Business instance;

        public static Business Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Business();
                }
                return instance;
            }
        }
        #endregion

        #region public
        private Business()
        {

        }

        /// <summary>
        /// With srParams set, automatic flushing is switched off before the loop and switched back
        /// on just before the last channel is written, and no flash write is requested. Without it,
        /// every channel is written and the flash write result is logged afterwards. With srParams
        /// set and an empty channel list, flushing is disabled and not re-enabled.
        /// </summary>
        public void doParameterUpdate(Doc doc, bool srParams, int pwd)
        {
            Device.Instance.Server.SetParameter(2000, 0, pwd);     //Logon at USS
            ArrayList channels = doc.GetDocData().GetKanaele();

            if (srParams)
            {
                Device.Instance.Server.PARAM_AutoFlushing_Disable();
            }

            for (int i = 0; i < channels.Count; i++)
            {
                if (srParams && (i+1)==channels.Count)
                {
                    Device.Instance.Server.PARAM_AutoFlushing_Enable();
                }
                ParamKanal this_kanal = channels[i] as ParamKanal;
                Log.Instance.write("" + this_kanal.ParameterNummer + "[" + this_kanal.ParameterIndex + "]=" + this_kanal.Wert);

                this_kanal.SetWert();
            }

            if (!srParams)
            {
                Log.Instance.writeLine(Device.Instance.Server.GLOBPPC_WS_WriteFlash());
            }
        }

        public ParamDoc getIPAddressFromString(int pnu, int firstIndex, string addressString)
        {
            string[] addressArray = addressString.Split('.');
            int[] adressIntArray = new int[4];

            adressIntArray[0] = Convert.ToInt32(addressArray[0]);
            adressIntArray[1] = Convert.ToInt32(addressArray[1]);
            adressIntArray[2] = Convert.ToInt32(addressArray[2]);
            adressIntArray[3] = Convert.ToInt32(addressArray[3]);

            ParamDoc doc_new = new ParamDoc();
            for (int i = 0; i < adressIntArray.Length; i++)
            {
                // The range check runs inside the loop, so channels for earlier octets are already
                // added when a later octet fails; the throw discards the whole document.
                if (adressIntArray[i] > 255 || adressIntArray[i] < 0)
                {
                    throw new Exception(GlobalResources.Resources.InvalidAddress);
                }
                doc_new.AddNewChannel(new ParamKanal((ushort)pnu, (ushort)(firstIndex + i), (ushort)adressIntArray[i]));
            }
            return doc_new;
        }
        #endregion

    }
}
