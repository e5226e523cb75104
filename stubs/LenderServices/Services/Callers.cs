// Stand-in for the lender's services: the calling user's name as the AuthHeader of a request gives it (until the user
// directory's own check of the caller's token is there to call).
using System.Linq;

namespace LenderServices.Services
{
	internal static class Callers
	{
		public static string UserName(SoapRequest request)
		{
			string name = request.HeaderElement("AuthHeader")?.Elements().FirstOrDefault(e => e.Name.LocalName == "UserName")?.Value;
			return string.IsNullOrEmpty(name) || name.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) >= 0 || name.Contains("..") ? null : name;
		}
	}
}
