/*
 * Passes the shared Branding title and about texts through one internal class, and also exposes
 * Constants.TestFunction as the portal test command name and its response.
 */
namespace PMUvis
{
    using GlobalResources;

    internal static class BrandingResources
    {
        internal static string ConfigurationTitle
        {
            get
            {
                return Branding.ConfigurationTitle;
            }
        }

        internal static string ConnectTitle
        {
            get
            {
                return Branding.ConnectTitle;
            }
        }

        internal static string AboutTitle
        {
            get
            {
                return Branding.AboutTitle;
            }
        }

        internal static string AboutCopyright
        {
            get
            {
                return Branding.AboutCopyright;
            }
        }
        /// <summary>
        /// Both test properties return the same Constants.TestFunction value, so the command name
        /// and the expected response are always equal.
        /// </summary>
        internal static string PortalTestCommandName
        {
            get
            {
                return Constants.TestFunction;
            }
        }

        internal static string PortalTestCommandResponse
        {
            get
            {
                return Constants.TestFunction;
            }
        }
    }
}
