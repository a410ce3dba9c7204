/*
 * Holds fixed lookup tables that pair a constant-name string with a German display text and, in
 * most tables, an integer value. Every table is a public static array that an array initializer
 * fills when the type is first used. Nothing in this class reads the tables, so callers pick an
 * entry either by its position or by searching for a name or a value. The arrays and the fields of
 * their entries are writable, so a change made through any reference is seen by every other user
 * of that table. Datentypen and DatentypenInC both have 13 entries in matching order: Bit goes
 * with bool, Float 64Bit with f64, and the text, binary, date and time entries go with u8*.
 * Reordering one of the two without the other breaks that positional match.
 */
using System;

/// <summary>
/// Values are not array positions and are not sorted. In Einheiten, Minute sits at index 7 with
/// value 0x4604, and Grad Celsius with 0x35 comes last, so finding an entry by value needs a full
/// search. In Dezimale the value is the power of ten: Kilo has 3, giving 10^3 = 1000, and Milli has
/// -3, giving 0.001. In Passwortebenen the SP entries compute (2 &lt;&lt; 2) | 1 = 8 | 1 = 9 and (2
/// &lt;&lt; 2) | 2 = 10. They follow the levels 0 to 7, which skip 2.
/// </summary>
public class Konstanten
{
    /// <summary>
    /// Array für die Dorbetec-interne Textliste: Einheiten
    /// </summary>
    public static TextForConstantWithValue[] Einheiten = new TextForConstantWithValue[]
    {
        new TextForConstantWithValue("DORBETEC_EINHEIT_SPEED", "Geschwindigkeit", 0xFF),
        new TextForConstantWithValue("DORBETEC_EINHEIT_SIZE", "Weg", 0xFE),
        new TextForConstantWithValue("DORBETEC_EINHEIT_einheitslos", "-", 0),
        new TextForConstantWithValue("DORBETEC_EINHEIT_m", "Meter", 1),
        new TextForConstantWithValue("DORBETEC_EINHEIT_m2", "Quadratmeter", 2),
        new TextForConstantWithValue("DORBETEC_EINHEIT_m3", "Kubikmeter", 3),
        new TextForConstantWithValue("DORBETEC_EINHEIT_s", "Sekunde", 4),
        new TextForConstantWithValue("DORBETEC_EINHEIT_min", "Minute", 0x4604),
        new TextForConstantWithValue("DORBETEC_EINHEIT_h", "Stunde", 0x4A04),
        new TextForConstantWithValue("DORBETEC_EINHEIT_d", "Tag", 0x4D04),
        new TextForConstantWithValue("DORBETEC_EINHEIT_N", "Newton", 5),
        new TextForConstantWithValue("DORBETEC_EINHEIT_Pa", "Pascal", 6),
        new TextForConstantWithValue("DORBETEC_EINHEIT_bar", "Bar", 0x506),
        new TextForConstantWithValue("DORBETEC_EINHEIT_W", "Watt", 9),
        new TextForConstantWithValue("DORBETEC_EINHEIT_V", "Volt", 0x15),
        new TextForConstantWithValue("DORBETEC_EINHEIT_A", "Ampere", 0x22),
        new TextForConstantWithValue("DORBETEC_EINHEIT_COULOMB", "Coulomb (As)", 0x30),
        new TextForConstantWithValue("DORBETEC_EINHEIT_HENRY", "Henry (Vs/A)", 0x31),  
        new TextForConstantWithValue("DORBETEC_EINHEIT_MHO", "Siemens (A/V)", 0x32),
        new TextForConstantWithValue("DORBETEC_EINHEIT_OHM", "Ohm (V/A)", 0x33),
        new TextForConstantWithValue("DORBETEC_EINHEIT_KELVIN", "Kelvin", 0x34),  
        new TextForConstantWithValue("DORBETEC_EINHEIT_HERTZ", "Hertz", 0x14),  
        new TextForConstantWithValue("DORBETEC_EINHEIT_RADIANT", "Radiant", 113),  
        new TextForConstantWithValue("DORBETEC_EINHEIT_GRAD", "Grad", 0x36),	
        new TextForConstantWithValue("DORBETEC_EINHEIT_V_PRO_S","V/s", 0x37),	
        new TextForConstantWithValue("DORBETEC_EINHEIT_A_PRO_S", "A/s", 0x38),	
        new TextForConstantWithValue("DORBETEC_EINHEIT_HZ_PRO_S", "Hz/s", 0x39),	
        new TextForConstantWithValue("DORBETEC_EINHEIT_FARAD", "Farad (As/V)", 0x3A),
        new TextForConstantWithValue("DORBETEC_EINHEIT_CELSIUS", "Grad Celsius", 0x35)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Textliste: Dezimalpunktverschiebung
    /// </summary>
    public static TextForConstantWithValue[] Dezimale = new TextForConstantWithValue[]
    {
        new TextForConstantWithValue("DORBETEC_DEZIMALE_1", "1", 0),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_1", "10E-1", -1),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_2", "10E-2", -2),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_3", "Milli", -3),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_4", "Milli * 10E-1", -4),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_5", "Milli * 10E-2", -5),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_6", "Mikro", -6),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_7", "Mikro * 10E-1", -7),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E_8", "Mikro * 10E-2", -8),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E1", "10E+1", 1),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E2", "10E+2", 2),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E3", "Kilo", 3),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E4", "Kilo * 10E-1", 4),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E5", "Kilo * 10E-2", 5),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E6", "Mega", 6),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E7", "Mega * 10E-1", 7),
        new TextForConstantWithValue("DORBETEC_DEZIMALE_10E8", "Mega * 10E-2", 8)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Minimum / Maximum und Standardwerttyp. Text für Value DORBETEC_MINMAXSTD_
    /// </summary>
    public static TextForConstant[] MinMaxStdFunktionen = new TextForConstant[]
    {
        new TextForConstant("NULL", "Keine Überprüfung"),
        new TextForConstant("MinMaxStdFunktionImpl", "Konstante"),
        new TextForConstant("NULL", "Quellcodefunkion"),
        new TextForConstant("NULL", "Parameterwert")
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: Datentypen/ zielsystemstyp_t
    /// </summary>
    public static TextForConstantWithValue[] Datentypen = new TextForConstantWithValue[]
    {
         /*
		 * switch with character constant not allowed.
		 * use DORBETEC_DT_ + typename as constant identifier 
		 * DORBETEC_DT_ + DORBETEC_DT_X + size
		 */

		/* boolean */
        new TextForConstantWithValue("DORBETEC_DT_BIT", "Bit", 0x0101),

        /* numeric */
		new TextForConstantWithValue("DORBETEC_DT_S8", "Signed 8Bit", 0x8202),
        new TextForConstantWithValue("DORBETEC_DT_S16", "Signed 16Bit", 0x8403),
        new TextForConstantWithValue("DORBETEC_DT_S32", "Signed 32Bit", 0x8804),
        new TextForConstantWithValue("DORBETEC_DT_U8", "Unsigned 8Bit", 0x0205),
        new TextForConstantWithValue("DORBETEC_DT_U16", "Unsigned 16Bit", 0x0406),
        new TextForConstantWithValue("DORBETEC_DT_U32", "Unsigned 32Bit", 0x0807),
        new TextForConstantWithValue("DORBETEC_DT_F32", "Float 32Bit", 0x0808),
        new TextForConstantWithValue("DORBETEC_DT_F64", "Float 64Bit", 0x100D),

        /* texts */
        new TextForConstantWithValue("DORBETEC_DT_STRING0", "String 0 terminiert", 0x4009),
        new TextForConstantWithValue("DORBETEC_DT_BINARY", "Binary Data", 0x400A),

        /* date and time */
        new TextForConstantWithValue("DORBETEC_DT_DATE", "Datum", 0x080B),
        new TextForConstantWithValue("DORBETEC_DT_TIME_OF_DAY", "Tageszeit", 0x080C)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste; Jeder Datentype in C-Notation
    /// </summary>
    public static string[] DatentypenInC = new string[]
    {
        "bool",     // 0
	    "s8",       // 1    
	    "s16",      // 2   
	    "s32",      // 3   
	    "u8",       // 4   
	    "u16",      // 5   
	    "u32",      // 6   
	    "f32",      // 7   
	    "f64",      // 8   
        "u8*",      // 9   
        "u8*",      // 10  
        "u8*",      // 11  
        "u8*"       // 12  
        
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: Funktionspakete
    /// </summary>
    public static TextForConstantWithValue[] Funktionspakete = new TextForConstantWithValue[]
    {
        new TextForConstantWithValue("DORBETEC_FP_BASIS", "Basis", 1),
        new TextForConstantWithValue("DORBETEC_FP_ASYNCRONMASCHINE", "Asynchron Maschine", 2),
        new TextForConstantWithValue("DORBETEC_FP_AKTIVE_FILTER", "Aktive Filter", 4)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: Speicherorte
    /// </summary>
    public static TextForConstantWithValue[] Speicherort = new TextForConstantWithValue[]
    {
	    // dorbetec_speicherort_flags_t
        new TextForConstantWithValue("DORBETEC_SO_NICHTS", "Ungespeichert", 0),
        new TextForConstantWithValue("DORBETEC_SO_SR", "SR", 0x0010),
        new TextForConstantWithValue("DORBETEC_SO_LT", "LT", 0x0020)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: Passwortebenen
    /// </summary>
    public static TextForConstantWithValue[] Passwortebenen = new TextForConstantWithValue[]{
      new TextForConstantWithValue("DORBETEC_PE_JEDER",        "Jeder",        0),
      new TextForConstantWithValue("DORBETEC_PE_BENUTZER",     "Benutzer",     1),
      new TextForConstantWithValue("DORBETEC_PE_EINRICHTER",   "Einrichter",   3),
      new TextForConstantWithValue("DORBETEC_PE_SERVICE",      "Service",      4),
      new TextForConstantWithValue("DORBETEC_PE_PRODUKTION",   "Produktion",   5),
      new TextForConstantWithValue("DORBETEC_PE_ENTWICKLUNG",  "Entwicklung",  6),
      new TextForConstantWithValue("DORBETEC_PE_DEBUG",        "Debug",        7),


      new TextForConstantWithValue("DORBETEC_SP_BEGRENZUNG",   "[SP]Begrenzung",    (2 << 2) | 1),
      new TextForConstantWithValue("DORBETEC_SP_LAENDERCODE",  "[SP]Ländercode",    (2 << 2) | 2      ),
      new TextForConstantWithValue("DORBETEC_SP_INIT",         "[SP]Init",          0xF )
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: Oszilloskop-Info
    /// </summary>
    public static TextForConstantWithValue[] OszillskopInfo = new TextForConstantWithValue[]
    {
        // dorbetec_osci_info_flags_t 
        new TextForConstantWithValue("DORBETEC_OSC_OSCIFAEHIG", "Oszilloskop-fähig", 0x100)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: Read-Flags
    /// </summary>
    public static TextForConstantWithValue[] Readflag = new TextForConstantWithValue[]
    {
        // dorbetec_read_flags_t
        new TextForConstantWithValue("DORBETEC_RW_READ", "Read-ON", 0x8000)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: Write-Flags
    /// </summary>
    public static TextForConstantWithValue[] Writeflags = new TextForConstantWithValue[]
    {
        // dorbetec_write_flags_t
        new TextForConstantWithValue("DORBETEC_RW_WRITE_PARAMETER", "Write-ON Parametrierung", 0x0001),
        new TextForConstantWithValue("DORBETEC_RW_WRITE_WS", "Write-ON Betrieb+WS", 0x0002),
        new TextForConstantWithValue("DORBETEC_RW_WRITE_WF", "Write-ON Betrieb+WF",  0x0004)
    };

    /// <summary>
    /// Array für die Dorbetec-interne Liste: NoCheck-Flags
    /// </summary>
    public static TextForConstantWithValue[] NoCheckflags = new TextForConstantWithValue[]
    {
        new TextForConstantWithValue("DORBETEC_RW_NOCHECK_PARAMETER", "Check-OFF Parametrierung", 0x0100),
        new TextForConstantWithValue("DORBETEC_RW_NOCHECK_WS", "Check-OFF Betrieb+WS",  0x0200),
        new TextForConstantWithValue("DORBETEC_RW_NOCHECK_WF", "Check-OFF Betrieb+WF", 0x0400)
    };

    // Klassendefinitionen

    public class TextForConstant
    {
        /// <summary>
        /// Stores both strings as given, without checks, so null or empty names are accepted.
        /// TextForConstant carries no value, so in MinMaxStdFunktionen an entry's position (0 to 3)
        /// is the only number that tells the entries apart.
        /// </summary>
        public TextForConstant(string dorbetec_const, string dbtxt)
        {
            DORBETEC_Const = dorbetec_const;
            DB_Text = dbtxt;
        }

        /// <summary>
        /// Constant name, not unique within a table. Three of the four MinMaxStdFunktionen entries
        /// use "NULL", so a search by this name returns index 0 and never reaches the entries at
        /// index 2 or 3.
        /// </summary>
        public string DORBETEC_Const;
        /// <summary>
        /// German display text. In MinMaxStdFunktionen this text, rather than the name, is what
        /// distinguishes the "NULL" entries from one another.
        /// </summary>
        public string DB_Text;
    }

    /// <summary>
    /// Entry type for every table except MinMaxStdFunktionen and DatentypenInC. The meaning of
    /// Konstanten_Wert depends on the table it sits in, and the same number can appear in two
    /// tables with different meanings. For example, 0x100 is the oscilloscope flag in
    /// OszillskopInfo and the parameter no-check flag in NoCheckflags, so a value only makes sense
    /// together with its table.
    /// </summary>
    public class TextForConstantWithValue
    {
        /// <summary>
        /// Stores the three arguments unchanged, with no range check. Negative values such as the
        /// -8 in Dezimale and values above one byte such as 0x8000 in Readflag are kept as plain
        /// ints.
        /// </summary>
        public TextForConstantWithValue(string dorbetec_const, string dbtxt, int wert)
        {
            DORBETEC_Const = dorbetec_const;
            DB_Text = dbtxt;
            Konstanten_Wert = wert;
        }

        /// <summary>
        /// Constant name, searched the same way as in TextForConstant. In each table of this type
        /// the names are distinct, so a name search finds at most one entry.
        /// </summary>
        public string DORBETEC_Const;
        public string DB_Text;
        /// <summary>
        /// Holds values on several scales: small unit codes, powers of ten, level numbers, and
        /// flags. The Write and NoCheck flags are distinct single bits: 0x0001, 0x0002 and 0x0004,
        /// then 0x0100, 0x0200 and 0x0400. OR-ing the parameter write flag with the parameter
        /// no-check flag therefore gives 0x0101, and each part can be recovered with AND. Readflag
        /// 0x8000 and the Speicherort bits 0x0010 and 0x0020 do not overlap any of those six, while
        /// DORBETEC_SO_NICHTS is 0 and so adds no bit when OR-ed in.
        /// </summary>
        public int Konstanten_Wert;
    }
}
