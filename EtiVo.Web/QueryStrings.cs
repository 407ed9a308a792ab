/*
 * Holds the query-string keys, and a few fixed values, that the pages use both to build links and
 * to read requests. This lets a link and the page that reads it agree on a single name.
 */
namespace EtiVo.Web
{
	/// <summary>
	/// List all the querystring values that the pages will use/accept.
	/// </summary>
	public class QueryStrings
	{
		public const string ShowName = "ShowName";
		
		public const string AutoTivo = "AutoTivo";
		public const string AutoTivoOn = "true";
		public const string AutoTivoOff = "false";

		public const string Record = "record";

		/// <summary>
		/// Notification links carry their id under "nid", as built by NotificationList's edit and
		/// delete links.
		/// </summary>
		public const string NotificationId = "nid";
		public const string Episode = "episode";
		public const string Channel = "channel";
		public const string Email = "email";
		public const string Active = "active";

		public const string NotificationOptions = "notificationOptions";

		public const string Message = "msg";

		/// <summary>
		/// GroupedReadyShows reads its ordering field from this key and passes it to the ready-show
		/// table without parsing it.
		/// </summary>
		public const string Sort = "sort";
		public const string ReturnPage = "returnpage";

		public const string StartService = "StartService";
		public const string StopService = "StopService";
		public const string Operation = "operation";
		public const string RefreshRate = "refreshrate";

		/// <summary>
		/// MovieViewer reads this key and HTML-encodes the value before it is written into the
		/// markup.
		/// </summary>
		public const string Url = "url";

        public const string Title = "Title";
        public const string Id = "id";

		public const string FilterTitle = "filtertitle";
		public const string FilterEpisode = "filterepisode";
		public const string FilterChannel = "filterchannel";
		public const string FilterAirDateStart = "filterairstart";
		public const string FilterAirDateEnd = "filterairend";
		public const string FilterCompleteDateStart = "filtercompstart";
		public const string FilterCompleteDateEnd = "filtercompend";
		public const string FilterInclude = "filterinclude";

        public const string FilterSourceName = "sourcename";

		/// <summary>
		/// The private constructor keeps the class from being instantiated, so it serves only as a
		/// holder for constants.
		/// </summary>
		private QueryStrings()
		{}

		public const string DeleteShows = "deleteShows";
		public const string DeleteShowsPerm = "deleteShowsPerm";
		public const string DeleteShowsSpec = "deleteShowsSpec";
		public const string QueueAllByDefault = "queueall";
		public const string EncodeShows = "encodeShows";

		public const string WmeFile = "wmefile";

		public const string RecentCount = "recentCount";

		public const string ResetAutoTiVo = "resetautotivo";

		public const string Search = "search";

		/// <summary>
		/// MoveAutoTiVo reads the entry under Id and its target under MoveTo, then passes both to
		/// the server as a MOVETO setting.
		/// </summary>
		public const string MoveTo = "MoveTo";

        public const string VideoSource = "VideoSource";
        public const string VideoSourceAlt = "VideoSourceAlt";

		public const string Ban = "ban";

		public const string ClearFailed = "clearfailed";

        public const string Abort = "abort";
	}
}
