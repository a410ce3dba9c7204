/*
 * Declares the remote call contract that Server proxies. Nothing here is implemented in C#: every
 * call on the transparent proxy reaches AbstractServer.Invoke, which sends the method's CallMethod
 * name and its argument array to the native connection. The attribute string, not the C# method
 * name, is what goes out, so renaming a method changes nothing remotely while editing an attribute
 * changes the call. The declared return type decides conversion: a non-null result that is not
 * already an instance of it is passed to Module1.ConvertVariantType, while Object returns hand
 * back whatever arrived. A non-null error text from the connection reaches the caller as an
 * exception.
 */
using System;



namespace ProtocolsNet {
    /// <summary>
    /// Derives from MarshalByRefObject because a RealProxy can only be built for an interface or a
    /// MarshalByRefObject type. It is abstract, so it is used through the proxy Server creates
    /// rather than instantiated directly.
    /// </summary>
    public abstract class IDorbetec : MarshalByRefObject
    {
#pragma warning disable
        /// <summary>
        /// The three SetParameter overloads share one call name, so the remote side can tell them
        /// apart only by the runtime type of the third entry in the argument array (UInt32, Int32
        /// or Single). The result comes back as Object with no conversion.
        /// </summary>
        [CallMethod("DORBETEC.SetParameter")]
        public abstract Object SetParameter(System.UInt16 parameternummer, System.UInt16 index, System.UInt32 wert);
        [CallMethod("DORBETEC.SetParameter")]
        public abstract Object SetParameter(System.UInt16 parameternummer, System.UInt16 index, System.Int32 wert);
        [CallMethod("DORBETEC.SetParameter")]
        public abstract Object SetParameter(System.UInt16 parameternummer, System.UInt16 index, System.Single wert);
        /// <summary>
        /// Returns Object, so callers receive the connection's result as is and must check its
        /// runtime type themselves.
        /// </summary>
        [CallMethod("DORBETEC.GetParameter")]
        public abstract Object GetParameter(System.UInt16 parameternummer, System.UInt16 index);
        [CallMethod("DORBETEC.GetFirmwareVersion")]
        public abstract System.String GetFirmwareVersion();
        [CallMethod("DORBETEC.GetFirmwareBuild")]
        public abstract System.String GetFirmwareBuild();
        [CallMethod("DORBETEC.GetCommandList")]
        public abstract Object GetCommandList();
        [CallMethod("DORBETEC.GetLaendercode")]
        public abstract Object GetLaendercode();
        [CallMethod("DORBETEC.SetTime")]
        public abstract Object SetTime(System.String p0);
        [CallMethod("DORBETEC.GetTime")]
        public abstract System.String GetTime();
        /// <summary>
        /// For String-returning methods such as this one, Module1.ConvertVariantType converts the
        /// result to String whenever the connection delivers another type. A null result passes
        /// through unchanged.
        /// </summary>
        [CallMethod("DORBETEC.SetStringParameter")]
        public abstract System.String SetStringParameter(System.UInt16 pnu, System.UInt16 startIndex, System.String value);
        [CallMethod("DORBETEC.GetStringParameter")]
        public abstract System.String GetStringParameter(System.UInt16 pnu);
        [CallMethod("DORBETEC.EE_AC_HL_GetState")]
        public abstract System.String EE_AC_HL_GetState(System.Int32 partitionId);
        [CallMethod("DORBETEC.EE_AC_HL_SetState")]
        public abstract System.String EE_AC_HL_SetState(System.Int32 partitionId, System.String command);
        /// <summary>
        /// The call name here differs from the method name, so the remote side knows this call only
        /// by the attribute string. The three Single arguments are sent in the order declared.
        /// </summary>
        [CallMethod("DORBETEC.OSCI.SetZeit")]
        public abstract System.Single OSCI_SetAbtastzeit(System.Single abtastrate, System.Single gesamtzeit, System.Single zeitVorTrigger);
        [CallMethod("DORBETEC.OSCI.GetData")]
        public abstract Byte[] OSCI_GetData();
        [CallMethod("DORBETEC.OSCI.Start")]
        public abstract System.Int32 OSCI_Start();
        [CallMethod("DORBETEC.OSCI.Stop")]
        public abstract System.Int32 OSCI_Stop();
        [CallMethod("DORBETEC.OSCI.AllocChannels")]
        public abstract System.Int32 OSCI_AllocChannels(System.Int32 size);
        /// <summary>
        /// Here too the call name ends in InstallChannels while the method name is singular. The
        /// arguments go out as two UInt16 values.
        /// </summary>
        [CallMethod("DORBETEC.OSCI.InstallChannels")]
        public abstract System.Int32 OSCI_InstallChannel(System.UInt16 pnu, System.UInt16 index);
        [CallMethod("DORBETEC.OSCI.SetTrigger")]
        public abstract System.Int32 OSCI_SetTrigger(System.UInt16 pnu, System.UInt16 index, System.Single schwellwert, System.Int32 triggetyp);
        [CallMethod("DORBETEC.OSCI.KleinstePeriode")]
        public abstract System.Single OSCI_KleinstePeriode();
        [CallMethod("DORBETEC.OSCI.Status")]
        public abstract System.Int32 OSCI_Status();
        /// <summary>
        /// An int[] return means the result must already be an int[] or be turned into one by
        /// Module1.ConvertVariantType. The same holds for the Object[] and String[] returns below.
        /// </summary>
        [CallMethod("DORBETEC.PARAM_GetNummernListe")]
        public abstract int[] PARAM_GetNummernListe();
        [CallMethod("DORBETEC.PARAM_GetEinheitFor")]
        public abstract System.Int32 PARAM_GetEinheitFor(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_GetDatentypFor")]
        public abstract System.Int32 PARAM_GetDatentypFor(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_GetRWCfor")]
        public abstract System.UInt16 PARAM_GetRWCfor(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_GetFlagsFor")]
        public abstract System.UInt32 PARAM_GetFlagsFor(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_GetDezimalfaktorFor")]
        public abstract System.Int32 PARAM_GetDezimalfaktorFor(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_GetName")]
        public abstract System.String PARAM_GetName(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_GetText")]
        public abstract System.String PARAM_GetText(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_GetArraySizeFor")]
        public abstract System.Int32 PARAM_GetArraySizeFor(System.UInt16 pnu);
        [CallMethod("DORBETEC.PARAM_AutoFlushing_Disable")]
        public abstract System.Int32 PARAM_AutoFlushing_Disable();
        [CallMethod("DORBETEC.PARAM_AutoFlushing_Enable")]
        public abstract System.Int32 PARAM_AutoFlushing_Enable();
        [CallMethod("DORBETEC.PORTAL_GetFlash")]
        public abstract System.String PORTAL_GetFlash(System.Int32 type);
        [CallMethod("DORBETEC.PORTAL_SetFlash")]
        public abstract System.String PORTAL_SetFlash(System.Int32 type, System.Int32 timestamp);
        [CallMethod("DORBETEC.PORTAL_Testfunktion")]
        public abstract System.String PORTAL_Testfunktion();
        [CallMethod("DORBETEC.UPDATE_DoUpdate")]
        public abstract System.Int32 UPDATE_DoUpdate(System.UInt32 handle, System.UInt16 typ);
        [CallMethod("DORBETEC.UPDATE_GetUpdateProgress")]
        public abstract System.Int32 UPDATE_GetUpdateProgress();
        [CallMethod("DORBETEC.UPDATE_UpdateIsRunning")]
        public abstract System.Int32 UPDATE_UpdateIsRunning();
        [CallMethod("DORBETEC.UPDATE_GetUpdateables")]
        public abstract Object UPDATE_GetUpdateables();
        [CallMethod("DORBETEC.UPDATE_GetFirmwarepackage")]
        public abstract System.String UPDATE_GetFirmwarepackage();
        [CallMethod("DORBETEC.UPDATE_USS_Masters_version")]
        public abstract String[] UPDATE_USS_Masters_version();
        [CallMethod("DORBETEC.FILES_GetTextVersion")]
        public abstract System.String FILES_GetTextVersion();
        [CallMethod("DORBETEC.GLOBPPC_GetLastError")]
        public abstract Object[] GLOBPPC_GetLastError();
        /// <summary>
        /// All three GLOBPPC_RAM calls use a UInt32 handle. The write call sends handle, pos, size
        /// and the byte array as four separate entries of the argument array, in that order, and
        /// nothing here checks size against data.Length.
        /// </summary>
        [CallMethod("DORBETEC.GLOBPPC_RAM_malloc")]
        public abstract System.UInt32 GLOBPPC_RAM_malloc(System.Int32 size);
        [CallMethod("DORBETEC.GLOBPPC_RAM_free")]
        public abstract System.UInt32 GLOBPPC_RAM_free(System.UInt32 handle);
        [CallMethod("DORBETEC.GLOBPPC_RAM_write")]
        public abstract System.UInt32 GLOBPPC_RAM_write(System.UInt32 handle, System.Int32 pos, System.Int32 size, System.Byte[] data);
        [CallMethod("DORBETEC.GLOBPPC_WSVersion")]
        public abstract System.String GLOBPPC_WSVersion();
        [CallMethod("DORBETEC.GLOBPPC_WSBootloaderVersion")]
        public abstract String[] GLOBPPC_WSBootloaderVersion();
        [CallMethod("DORBETEC.GLOBPPC_Reboot")]
        public abstract System.String GLOBPPC_Reboot();
        [CallMethod("DORBETEC.GLOBPPC_RebootForUpdate")]
        public abstract System.String GLOBPPC_RebootForUpdate();
        [CallMethod("DORBETEC.GLOBPPC_WS_WriteFlash")]
        public abstract System.String GLOBPPC_WS_WriteFlash();
        [CallMethod("DORBETEC.GLOBPPC_GetString")]
        public abstract System.String GLOBPPC_GetString(System.Int32 stringID);
        [CallMethod("DORBETEC.I2C5200_EEPROM_GetMacAddress")]
        public abstract System.String I2C5200_EEPROM_GetMacAddress();
        [CallMethod("DORBETEC.EE_AC_TriggerFct")]
        public abstract Object EE_AC_TriggerFct(System.String param);
        [CallMethod("DORBETEC.META_GetStatuswortListe")]
        public abstract Object[] META_GetStatuswortListe();
        [CallMethod("DORBETEC.META_GetSteuerwortListe")]
        public abstract Object[] META_GetSteuerwortListe();
        [CallMethod("DORBETEC.META_GetMenueTexte")]
        public abstract Object[] META_GetMenueTexte(System.Int32 menunr);
        [CallMethod("DORBETEC.META_GetMenueParListe")]
        public abstract Object[] META_GetMenueParListe(System.Int32 menunr);
        /// <summary>
        /// Both DATLOG_GetData overloads share one call name and differ only in whether the date
        /// bounds are UInt32 or String. The params values reach the argument array as a single
        /// UInt32[] element, which is an empty array when the caller lists no values.
        /// </summary>
        [CallMethod("DORBETEC.DATLOG_GetData")]
        public abstract Byte[] DATLOG_GetData(System.UInt32 fromDate, System.UInt32 toDate, params System.UInt32[] PNUnIND);
        [CallMethod("DORBETEC.DATLOG_GetData")]
        public abstract Byte[] DATLOG_GetData(System.String fromDate, System.String toDate, params System.UInt32[] PNUnIND);
        [CallMethod("DORBETEC.DATLOG_Format")]
        public abstract System.String DATLOG_Format();
        [CallMethod("DORBETEC.DATLOG_QuickFormat")]
        public abstract System.String DATLOG_QuickFormat();
        /// <summary>
        /// This call name has a different form from the others, with extra dotted segments before
        /// the function name. The input string is forwarded unchanged.
        /// </summary>
        [CallMethod("DORBETEC.TitanTop.intern.Directcall")]
        public abstract System.String intern_directcall(System.String input);
        [CallMethod("DORBETEC.FPGA_GetVersion")]
        public abstract System.String FPGA_GetVersion();
        [CallMethod("DORBETEC.ERROR_GetLastErrors")]
        public abstract Object[] ERROR_GetLastErrors(System.Int32 number);
        [CallMethod("DORBETEC.ERROR_ClearErrorBuffer")]
        public abstract Object ERROR_ClearErrorBuffer();
        [CallMethod("DORBETEC.ERROR_GETUSSFehlerText")]
        public abstract System.String ERROR_GETUSSFehlerText(System.UInt32 errorID);
        /// <summary>
        /// Methods returning Object, like this one, give back whatever the connection delivers,
        /// including null, with no conversion step.
        /// </summary>
        [CallMethod("DORBETEC.STATE_TestBetriebEin")]
        public abstract Object STATE_TestBetriebEin();
        [CallMethod("DORBETEC.STATE_TestBetriebAus")]
        public abstract Object STATE_TestBetriebAus();
        [CallMethod("DORBETEC.Test_DIGIO_SetCTRL")]
        public abstract Object Test_DIGIO_SetCTRL(System.Int32 value);
        [CallMethod("DORBETEC.Test_DIGIO_SetLedPort")]
        public abstract Object Test_DIGIO_SetLedPort(System.Int32 value);
        [CallMethod("DORBETEC.Test_DIGIO")]
        public abstract Object Test_DIGIO();
        [CallMethod("DORBETEC.Test_ANIO")]
        public abstract Object Test_ANIO();
        [CallMethod("DORBETEC.Test_GERIO")]
        public abstract Object Test_GERIO();
        [CallMethod("DORBETEC.Test_GERIO_GetInPort")]
        public abstract Object Test_GERIO_GetInPort();
        [CallMethod("DORBETEC.Test_WS_Bus_Rs485")]
        public abstract Object Test_WS_Bus_Rs485();
        [CallMethod("DORBETEC.Test_PWM_GERIO_OutStart")]
        public abstract Object Test_PWM_GERIO_OutStart(System.Int32 value);
        /// <summary>
        /// Every entry here needs a matching CallMethod attribute. A method without one makes
        /// Invoke fail on the missing name, and the resulting exception is returned to the caller.
        /// </summary>
        [CallMethod("DORBETEC.MMC_GetSize")]
        public abstract Object MMC_GetSize();
#pragma warning restore
	}
}
