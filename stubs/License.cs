// Stand-in for the maker's licence check, which no registry serves here: it refuses every licence it is given.
namespace Aspose.Pdf
{
	using System;

	public class License
	{
		public void SetLicense(string licenseFile)
		{
			throw new InvalidOperationException("The licence stand-in accepts no licence: " + licenseFile);
		}
	}
}
