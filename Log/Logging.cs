/*
 * Keeps one shared logger that sends text to the console and/or a timestamped ".log" file, and
 * always keeps all of it in memory. The constructor calls startNewLog, so a base file name exists
 * before the first write. WriteBinFile encrypts the in-memory text with TripleDES into a matching
 * ".bin" file, and DecryptBinaryFile reverses it with the same key and IV. A single lock object
 * guards both creating the instance and each write.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Logging
{
    public class Log
    {
        private string logFilename;
        /// <summary>
        /// Created lazily by the Instance getter and then shared by every caller.
        /// </summary>
        private static Log instance;
        /// <summary>
        /// Guards both instance creation and write, so concurrent writes don't interleave within
        /// the file or the in-memory text.
        /// </summary>
        private static readonly object sync = new object();

        private bool toConsole;
        private bool toLogFile;
        /// <summary>
        /// Collects every written text whatever the output flags are, and is the source that
        /// WriteBinFile encrypts.
        /// </summary>
        private string logFileInMemory;

        /// <summary>
        /// Used for both encryption and decryption, so a ".bin" file can only be read back with
        /// this same key and the IV below.
        /// </summary>
        private readonly byte[] key = Encoding.ASCII.GetBytes("REPLACE_WITH_24_BYTE_KEY");

        /// <summary>
        /// A TripleDES IV must match its 8-byte block size.
        /// </summary>
        private readonly byte[] iv = Encoding.ASCII.GetBytes("IV_PLACE"); 
        

        public static Log Instance
        {
            get
            {
                // Checking inside the lock means two threads reaching this getter first at the
                // same moment still get one shared instance.
                lock (sync)
                {
                    if (instance == null)
                    {
                        instance = new Log();

                    }
                    return instance;
                }
            }
            
        }


        public bool ToConsole
        {
            get { return toConsole; }
            set { toConsole = value; }
        }
       
        public bool ToLogFile
        {
            get { return toLogFile; }
            set { toLogFile = value; }
        }
                                           
        /// <summary>
        /// Both outputs start off, so writes only reach memory until a caller sets ToConsole or
        /// ToLogFile.
        /// </summary>
        private Log()
        {
            toConsole = false;
            toLogFile = false;
            logFileInMemory = "";
            startNewLog();
        }


        /// <summary>
        /// The ".log" extension is added at each write, and AppendAllText creates the file on its
        /// first write.
        /// </summary>
        public void write(String text)
        {
            lock (sync)
            {
                if (toConsole)
                    Console.Write(text);
                if (toLogFile)
                    System.IO.File.AppendAllText(logFilename + ".log", text);
                logFileInMemory += text;
            }
        }

        /// <summary>
        /// Always ends the line with CRLF, whatever the platform.
        /// </summary>
        public void writeLine(String text)
        {
            write(text + "\r\n");
        }

        /// <summary>
        /// Sets a base path with no extension, to which write and WriteBinFile add ".log" and
        /// ".bin". Fields are zero-padded, so hour 9 becomes "09".
        /// </summary>
        public void startNewLog()
        {
            logFilename = Path.Combine(System.Windows.Forms.Application.StartupPath, "log");

            // Has no effect if the directory already exists.
            System.IO.Directory.CreateDirectory(logFilename);
            logFilename += Path.DirectorySeparatorChar.ToString() + System.DateTime.Now.Year + "." + System.DateTime.Now.Month.ToString("00") + "."
             + System.DateTime.Now.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + "."
             + System.DateTime.Now.Minute.ToString("00") + "." + System.DateTime.Now.Second.ToString("00");
        }

        /// <summary>
        /// The in-memory text is not cleared here, so the next ".bin" file still holds text written
        /// before the switch.
        /// </summary>
        public void startNewLog(String logPath)
        {
            logFilename = logPath;

            System.IO.Directory.CreateDirectory(logFilename);
            logFilename += Path.DirectorySeparatorChar.ToString() + System.DateTime.Now.Year + "." + System.DateTime.Now.Month.ToString("00") + "."
             + System.DateTime.Now.Day.ToString("00") + "_" + System.DateTime.Now.Hour.ToString("00") + "."
             + System.DateTime.Now.Minute.ToString("00") + "." + System.DateTime.Now.Second.ToString("00");
        }

        /// <summary>
        /// Replaces any existing ".bin" file with the whole accumulated text.
        /// </summary>
        public void WriteBinFile()
        {
           
            byte[] binary = this.stringEncryption(logFileInMemory);
            System.IO.File.WriteAllBytes(logFilename + ".bin", binary);
        }

        public string DecryptBinaryFile(String filename)
        {
            try
            {
                byte[] binary = System.IO.File.ReadAllBytes(filename);
                MemoryStream msDecrypt = new MemoryStream(binary); 

            CryptoStream csDecryptStream = new CryptoStream(msDecrypt, new TripleDESCryptoServiceProvider().CreateDecryptor(key, iv), 
                CryptoStreamMode.Read); 
 
                // The ciphertext is never shorter than the plaintext, because padding only adds
                // bytes, so this buffer is large enough.
                byte[] fromEncrypt = new byte[binary.Length];
                int bytesRead = csDecryptStream.Read(fromEncrypt, 0, fromEncrypt.Length);

                // bytesRead limits decoding to the bytes actually produced.
                return new UTF8Encoding().GetString(fromEncrypt, 0, bytesRead); 
            } 
            catch (CryptographicException e) 
            { 
                // On a decryption error the message goes to the console and the caller gets null.
                Console.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Fehler beim Entschlüsseln: {0}", 
                    e.Message)); 
                return null; 
            } 
        }

        private byte[] stringEncryption(string input) 
        { 
            try 
            { 
                MemoryStream msEncrypt = new MemoryStream(); 
  
            CryptoStream csEncryptStream = new CryptoStream(msEncrypt, new TripleDESCryptoServiceProvider().CreateEncryptor(key, iv), 
                CryptoStreamMode.Write); 
 

                byte[] fromStrings = new UTF8Encoding().GetBytes(input);
                csEncryptStream.Write(fromStrings, 0, fromStrings.Length);
                // Writes the last padded block; without it ToArray would lack the final block.
                // Empty input still yields one block of padding.
                csEncryptStream.FlushFinalBlock();
                byte[] toBinary = msEncrypt.ToArray();

                csEncryptStream.Close();
                msEncrypt.Close();

                return toBinary;
            } 
            catch (CryptographicException e) 
            { 
                Console.WriteLine(String.Format(System.Globalization.CultureInfo.CurrentCulture, "Fehler beim Verschlüsseln: {0}", 
                    e.Message)); 
                return null; 
            } 
        } 


    }
}
