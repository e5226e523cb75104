// Stand-in for the lender's numbering service (NumbersService.asmx): new application numbers, one after another,
// counted in the work folder (also used for the numbers FormSubmission gives to submitted cases).
using System.IO;
using System.Xml.Linq;

namespace LenderServices.Services
{
	[Service("NumbersService.asmx", "http://numbers.webservice.raldaro.ixvelor.com")]
	public class NumbersService : SoapService
	{
		[Operation("GetNewApplicationNumber")]
		public XElement GetNewApplicationNumber(SoapRequest request)
		{
			return Response(request, E(request, "GetNewApplicationNumberReturn", Counter.Next(Store, "application", 10000000)));
		}
	}

	/// <summary>Numbers counted up in work/Counters/&lt;name&gt;.txt, starting after the given first value.</summary>
	public static class Counter
	{
		private static readonly object Lock = new object();

		public static long Next(Store store, string name, long start)
		{
			lock (Lock)
			{
				string path = store.WorkPath("Counters", name + ".txt");
				long next = (File.Exists(path) ? long.Parse(File.ReadAllText(path).Trim()) : start) + 1;
				File.WriteAllText(path, next.ToString());
				return next;
			}
		}
	}
}
