/*
 * Shared string keys and values; Settings names the cookie that SessionUserBase reads personal
 * settings from, and the others name option values and setting keys.
 */
namespace EtiVo.Web
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		public const string ListPreviewImage="lpi";
		public const string Settings="EtiVoSettings";

		public const string None = "None";
		public const string Small = "Small";
		public const string Medium = "Medium";
		public const string Large = "Large";

		public const string DisplayRecentlyEncoded="DispRecent";
		public const string DisplayPopularTVShows="DispTV";
		public const string DisplayMovies="DispMovies";
		public const string RecentShowCount="RecentShowCount";

		private Constants()
		{
		}
	}
}
