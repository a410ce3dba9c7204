using System;
using System.IO;
using System.Linq;
using Logging;

// Writes a log to the console and to a folder, then reads the encrypted .bin back.
static class Program
{
    static void Main()
    {
        string folder = Path.Combine(Path.GetTempPath(), "LogExample");
        Log.Instance.ToConsole = true;
        Log.Instance.ToLogFile = true;
        Log.Instance.startNewLog(folder);
        Log.Instance.writeLine("first line");
        Log.Instance.writeLine("second line");
        Log.Instance.WriteBinFile();
        string bin = Directory.GetFiles(folder, "*.bin").Max();
        Console.Write("decrypted " + Path.GetFileName(bin) + ":\n" + Log.Instance.DecryptBinaryFile(bin));
    }
}
