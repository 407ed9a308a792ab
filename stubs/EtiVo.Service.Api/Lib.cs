// Stand-in for the EtiVo server's client library (namespace EtiVo.Lib): the shared enums and error
// names that the site uses. See README.md.
using System.Xml;

namespace EtiVo.Lib
{
	public class EtiVoError
	{
	}

	public class SoapErrors
	{
		public static readonly XmlQualifiedName ServiceDown = new XmlQualifiedName("ServiceDown", "urn:etivo:errors");
	}

	/// <summary>Item types are Episode and Movie; as a query filter Tv means episodes and Completed every finished show.</summary>
	public enum ShowType
	{
		Episode,
		Movie,
		MOVIE = Movie,
		Tv,
		Completed
	}

	public enum SourceStatus
	{
		Undefined,
		Initializing,
		Unavailable,
		Ready
	}
}
