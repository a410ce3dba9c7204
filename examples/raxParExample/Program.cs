/*
 * Looks up entries in the Konstanten tables by Konstanten_Wert and prints their DB_Text, plus
 * entries picked by index; First throws InvalidOperationException when no entry matches.
 */
using System;
using System.Linq;

// Prints texts of the Dorbetec constant tables.
static class Program
{
    static void Main()
    {
        int[] units = { 0x15, 0x22, 0x4604 };
        foreach (int unit in units)
            Console.WriteLine("unit 0x" + unit.ToString("X") + " = " + Konstanten.Einheiten.First(e => e.Konstanten_Wert == unit).DB_Text);
        Console.WriteLine("decimal -3 = " + Konstanten.Dezimale.First(d => d.Konstanten_Wert == -3).DB_Text);
        Console.WriteLine("data type 7 = " + Konstanten.DatentypenInC[7]);
        Console.WriteLine("min/max/std 1 = " + Konstanten.MinMaxStdFunktionen[1].DB_Text);
    }
}
