/*
 * Holds a single shared constant, the command name of the portal test function.
 */
namespace PMUvis.GlobalResources
{
    internal static class Constants
    {
        internal const string TestFunction = "DORBETEC.PORTAL_Testfunktion";
    }
}
