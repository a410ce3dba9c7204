/*
 * Fetches localized strings by key for the current thread's culture from the
 * "PROTNET2005.Properties" resources in this assembly, through a ResourceManager created on first
 * use.
 */
using System.Resources;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace ProtocolsNet
{
	internal class Properties
	{
		private static System.Resources.ResourceManager resourceMan;

		// Methods
		public static string GetString(string index)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// ResourceManager.GetString returns null when the key is not found, so callers get
			// null for an unknown index.
			return ResourceMan.GetString(index, culture);
		}

		// Properties
		private static System.Resources.ResourceManager ResourceMan
		{
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("PROTNET2005.Properties", typeof(Properties).Assembly);
                }
                return resourceMan;
            }
        }
    }
}
