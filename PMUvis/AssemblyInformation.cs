using System;
using System.Reflection;


namespace PMUvis
{
	public static class AssemblyInformation
	{
		private static string productName;
		private static string companyName;
		private static string productVersion;
		private static string copyright;

		public static string ProductName
		{
			get
			{
				// A null field means the value has not been read yet, so reflection runs only
				// until a non-null value is cached.
				if(productName == null)
				{
					productName = typeof(AssemblyInformation).Assembly.GetAttribute<AssemblyProductAttribute>().Product;
				}
				return productName;
			}
		}
		public static string CompanyName
		{
			get
			{
				if(companyName == null)
				{
					companyName = typeof(AssemblyInformation).Assembly.GetAttribute<AssemblyCompanyAttribute>().Company;
				}
				return companyName;
			}
		}
		public static string ProductVersion
		{
			get
			{
				if(productVersion == null)
				{
					productVersion = typeof(AssemblyInformation).Assembly.GetAttribute<AssemblyFileVersionAttribute>().Version;
				}
				return productVersion;
			}
		}
		public static string Copyright
		{
			get
			{
				if(copyright == null)
				{
					copyright = typeof(AssemblyInformation).Assembly.GetAttribute<AssemblyCopyrightAttribute>().Copyright;
				}
				return copyright;
			}
		}

		/// <summary>
		/// Returns the single attribute of type T on the given assembly, or throws.
		/// </summary>
		private static T GetAttribute<T>(this Assembly asm) where T : Attribute
		{
			if(asm == null)
			{
				throw new NullReferenceException("Cannot determine assembly");
			}

			var attribs = asm.GetCustomAttributes(typeof(T), false);

			// Zero matches fail here as well as two or more, so a property throws if its attribute
			// is absent.
			if(attribs.Length != 1)
			{
				throw new ArgumentException(string.Format("The assembly has multiple attributes of this type: {0}", typeof(T).ToString()));
			}
			return (T)attribs[0];
		}
	}
}
