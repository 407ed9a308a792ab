// Stand-in for the EtiVo server and its client library. It runs in the site's process: every
// EtiVoServer works on one shared in-memory state, loaded from the XML file named by the
// environment variable ETIVO_DATA. No TiVo is fetched and nothing is encoded. See README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using EtiVo.Lib;

namespace EtiVo.Service.Api
{
	public enum ServiceStatus
	{
		Running,
		Stopped
	}

	public enum DeleteMethod
	{
		ReencodeShow,
		PreventCurrentRecording,
		PreventShowPermanent
	}

	/// <summary>The shape of the data file: a video source with the shows it holds, in queue order.</summary>
	public class SourceData : VideoSourceItem
	{
		[XmlElement("Show")]
		public List<ShowQueueItem> Shows = new List<ShowQueueItem>();
	}

	/// <summary>The shape of the data file.</summary>
	[XmlRoot("EtiVoData")]
	public class EtiVoData
	{
		public StatusResult Status;
		[XmlElement("EncoderSetting")]
		public List<EncoderSettingItem> EncoderSettings = new List<EncoderSettingItem>();
		[XmlElement("VideoSource")]
		public List<SourceData> Sources = new List<SourceData>();
		public bool AutoTiVoOn;
		public bool QueueByDefault;
		[XmlElement("AutoTiVoEntry")]
		public List<AutoTiVoEntry> AutoTiVo = new List<AutoTiVoEntry>();
		[XmlElement("Notification")]
		public List<NotificationItem> Notifications = new List<NotificationItem>();
	}

	public class EtiVoServer : IDisposable
	{
		public const int InvalidQueryNumber = -1;
		const int CodeQueued = 101;
		const int CodeFailed = 1;

		public class ServerException : Exception
		{
			public ServerException(string message) : base(message)
			{
			}
		}

		static readonly object sync = new object();
		static ServiceStatus serviceStatus = ServiceStatus.Running;
		static EtiVoData data;
		// Every show the server knows, in queue order; the source of each by ShowName.
		static List<ShowQueueItem> shows;
		static Dictionary<string, string> sourceOf;
		static DateTime startTime;

		EtiVoServer()
		{
		}

		public static EtiVoServer CreateEtiVoServer(string host, int port, int timeout, string password)
		{
			lock (sync)
			{
				if (serviceStatus == ServiceStatus.Stopped)
				{
					throw new ServerException("The EtiVo service is stopped.");
				}
				if (data == null)
				{
					data = Load();
					shows = new List<ShowQueueItem>();
					sourceOf = new Dictionary<string, string>();
					AddShows(data, s => true);
					startTime = DateTime.Now;
				}
			}
			return new EtiVoServer();
		}

		static EtiVoData Load()
		{
			using (Stream file = File.OpenRead(Environment.GetEnvironmentVariable("ETIVO_DATA")))
			{
				return (EtiVoData)new XmlSerializer(typeof(EtiVoData)).Deserialize(file);
			}
		}

		static void AddShows(EtiVoData from, Func<ShowQueueItem, bool> take)
		{
			foreach (SourceData source in from.Sources)
			{
				foreach (ShowQueueItem item in source.Shows.Where(take))
				{
					shows.Add(item);
					sourceOf[item.ShowName] = source.Name;
				}
			}
		}

		public static ServiceStatus ServiceStatus
		{
			get { return serviceStatus; }
		}

		public static void StartService()
		{
			SetService(ServiceStatus.Running);
		}

		public static void StopService()
		{
			SetService(ServiceStatus.Stopped);
		}

		static void SetService(ServiceStatus status)
		{
			lock (sync)
			{
				if (serviceStatus == status)
				{
					throw new ServerException("The EtiVo service is already " + status + ".");
				}
				serviceStatus = status;
			}
		}

		public void Dispose()
		{
		}

		public void Restart()
		{
			lock (sync)
			{
				startTime = DateTime.Now;
			}
		}

		public StatusResult GetStatus()
		{
			lock (sync)
			{
				StatusResult s = data.Status;
				List<ShowQueueItem> done = With(ShowQueueItem.Status.Complete).ToList();
				s.TotalEncodedShows = done.Count;
				s.SuccessfulEncodings = done.Sum(i => i.VideoFileCollection.Count);
				s.FailedEncodings = With(ShowQueueItem.Status.Failed).Count();
				s.TotalFetchedData = done.Sum(i => i.VideoFileCollection.Sum(v => v.Size));
				s.UpTime = DateTime.Now - startTime;
				return s;
			}
		}

		static IEnumerable<ShowQueueItem> With(params ShowQueueItem.Status[] states)
		{
			return shows.Where(i => states.Contains(i.ItemStatus));
		}

		static ShowQueueItem Find(string showName, params ShowQueueItem.Status[] states)
		{
			return With(states).FirstOrDefault(i => i.ShowName == showName);
		}

		static bool Contains(string value, string text)
		{
			return value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
		}

		static bool OfType(ShowQueueItem item, ShowType type)
		{
			return type == ShowType.Completed || item.ShowType == (type == ShowType.Tv ? ShowType.Episode : type);
		}

		static T ListOf<T>(System.Collections.IEnumerable items) where T : ListResult, new()
		{
			T result = new T();
			foreach (object item in items)
			{
				result.List.Add(item);
			}
			return result;
		}

		static CodeResult Code(bool ok)
		{
			CodeResult result = new CodeResult();
			result.ResultNumber = ok ? CodeQueued : CodeFailed;
			return result;
		}

		// Finished shows

		public QueueListResult GetFinishedList()
		{
			lock (sync)
			{
				return ListOf<QueueListResult>(With(ShowQueueItem.Status.Complete));
			}
		}

		public QueueListResult GetFinishedList(string showName)
		{
			lock (sync)
			{
				return ListOf<QueueListResult>(With(ShowQueueItem.Status.Complete).Where(i => i.ShowName == showName));
			}
		}

		public QueueListResult QueryFinishedList(string title, string episode, int state, string sortBy, bool ascending, int from, int count)
		{
			lock (sync)
			{
				IEnumerable<ShowQueueItem> items = With(ShowQueueItem.Status.Complete).Where(i =>
					(title == null || i.Title == title) && (episode == null || i.Episode == episode)
					&& (state == InvalidQueryNumber || (int)i.ItemStatus == state));
				return ListOf<QueueListResult>(Page(Sort(items, sortBy, ascending), from, count));
			}
		}

		public QueueListResult QueryFinishedList(QueryShowsParams p)
		{
			lock (sync)
			{
				IEnumerable<ShowQueueItem> items = With(ShowQueueItem.Status.Complete).Where(i => OfType(i, p.ShowType));
				return ListOf<QueueListResult>(Page(Sort(items, p.SortBy, false), p.FromIndex, p.Count));
			}
		}

		static IEnumerable<ShowQueueItem> Sort(IEnumerable<ShowQueueItem> items, string sortBy, bool ascending)
		{
			Func<ShowQueueItem, IComparable> key;
			switch (sortBy)
			{
				case "AIRDATE":
					key = i => i.AirDate;
					break;
				case "TITLE":
					key = i => i.Title;
					break;
				default:
					key = i => i.FinishDate;
					break;
			}
			return ascending ? items.OrderBy(key) : items.OrderByDescending(key);
		}

		static IEnumerable<ShowQueueItem> Page(IEnumerable<ShowQueueItem> items, int from, int count)
		{
			if (from != InvalidQueryNumber)
			{
				items = items.Skip(from);
			}
			return count == InvalidQueryNumber ? items : items.Take(count);
		}

		public QueueListResult SearchReadyShows(string text)
		{
			lock (sync)
			{
				return ListOf<QueueListResult>(With(ShowQueueItem.Status.Complete).Where(i =>
					Contains(i.Title, text) || Contains(i.Episode, text) || Contains(i.Description, text)));
			}
		}

		public TitleListResult GetTitles()
		{
			return GetTitles(new GetTitlesParams());
		}

		public TitleListResult GetTitles(GetTitlesParams p)
		{
			lock (sync)
			{
				IEnumerable<TitleItem> titles = With(ShowQueueItem.Status.Complete).Where(i => OfType(i, p.showType))
					.GroupBy(i => i.Title).Select(g => new TitleItem { Title = g.Key, Count = g.Count() });
				Func<TitleItem, IComparable> key = t => t.Title;
				if (p.sortBy == "COUNT")
				{
					key = t => t.Count;
				}
				return ListOf<TitleListResult>(p.Ascending ? titles.OrderBy(key) : titles.OrderByDescending(key));
			}
		}

		// Queue

		public QueueListResult GetQueueList()
		{
			lock (sync)
			{
				return ListOf<QueueListResult>(With(ShowQueueItem.Status.QUEUED, ShowQueueItem.Status.ENCODING));
			}
		}

		public QueueListResult GetCompletedList()
		{
			lock (sync)
			{
				return ListOf<QueueListResult>(With(ShowQueueItem.Status.Complete, ShowQueueItem.Status.Failed));
			}
		}

		public QueueListResult GetNotQueuedList()
		{
			lock (sync)
			{
				return ListOf<QueueListResult>(With(ShowQueueItem.Status.NotQueued));
			}
		}

		public QueueListResult GetNotQueuedList(string videoSource, string text)
		{
			lock (sync)
			{
				string source = videoSource ?? data.Sources[0].Name;
				return ListOf<QueueListResult>(With(ShowQueueItem.Status.NotQueued).Where(i => sourceOf[i.ShowName] == source
					&& (string.IsNullOrEmpty(text) || Contains(i.ShowName, text) || Contains(i.Title, text))));
			}
		}

		public CodeResult Enqueue(string showName)
		{
			return Enqueue(showName, string.Empty);
		}

		public CodeResult Enqueue(string showName, string encoderSetting)
		{
			lock (sync)
			{
				ShowQueueItem item = Find(showName, ShowQueueItem.Status.NotQueued, ShowQueueItem.Status.Failed);
				if (item == null)
				{
					return Code(false);
				}
				shows.Remove(item);
				shows.Add(item);
				item.ItemStatus = ShowQueueItem.Status.QUEUED;
				item.Abortable = true;
				item.PercentComplete = -1;
				item.ExtraInfo = encoderSetting ?? string.Empty;
				item.StartDate = item.LastStatusChange = DateTime.Now.ToString();
				return Code(true);
			}
		}

		public CodeResult BoostPriority(string showName)
		{
			lock (sync)
			{
				ShowQueueItem item = Find(showName, ShowQueueItem.Status.QUEUED, ShowQueueItem.Status.ENCODING);
				if (item != null)
				{
					shows.Remove(item);
					shows.Insert(0, item);
				}
				return Code(item != null);
			}
		}

		public CodeResult Abort(string showName)
		{
			lock (sync)
			{
				ShowQueueItem item = Find(showName, ShowQueueItem.Status.QUEUED, ShowQueueItem.Status.ENCODING);
				if (item != null)
				{
					item.ItemStatus = ShowQueueItem.Status.NotQueued;
					item.Abortable = false;
				}
				return Code(item != null);
			}
		}

		public CodeResult DeleteShow(string showName, DeleteMethod method)
		{
			lock (sync)
			{
				ShowQueueItem item = Find(showName, ShowQueueItem.Status.Complete, ShowQueueItem.Status.Failed);
				if (item != null)
				{
					if (method == DeleteMethod.ReencodeShow)
					{
						item.ItemStatus = ShowQueueItem.Status.NotQueued;
						item.VideoFileCollection.Clear();
					}
					else
					{
						shows.Remove(item);
					}
				}
				return Code(item != null);
			}
		}

		// Sources and settings

		public VideoSourceListResult GetVideoSourceList()
		{
			lock (sync)
			{
				return ListOf<VideoSourceListResult>(data.Sources);
			}
		}

		public EncoderSettingListResult GetEncoderSettingList()
		{
			lock (sync)
			{
				return ListOf<EncoderSettingListResult>(data.EncoderSettings);
			}
		}

		/// <summary>Reads the sources' not-queued shows from the data file again.</summary>
		public void ResetAutoTiVoTimer()
		{
			lock (sync)
			{
				shows.RemoveAll(i => i.ItemStatus == ShowQueueItem.Status.NotQueued);
				HashSet<string> known = new HashSet<string>(shows.Select(i => i.ShowName));
				AddShows(Load(), i => i.ItemStatus == ShowQueueItem.Status.NotQueued && !known.Contains(i.ShowName));
			}
		}

		// AutoTiVo

		public AutoTivoResult GetAutoTivo()
		{
			lock (sync)
			{
				return new AutoTivoResult { On = data.AutoTiVoOn };
			}
		}

		public void SetAutoTivo(bool on)
		{
			SetAutoTiVoInfo(on, null);
		}

		public AutoTiVoInfoResult GetAutoTiVoInfo()
		{
			lock (sync)
			{
				return new AutoTiVoInfoResult { AutoTiVoOn = data.AutoTiVoOn, QueueByDefault = data.QueueByDefault };
			}
		}

		/// <summary>A null argument leaves its value as it is.</summary>
		public void SetAutoTiVoInfo(object on, object queueAll)
		{
			lock (sync)
			{
				data.AutoTiVoOn = (bool)(on ?? data.AutoTiVoOn);
				data.QueueByDefault = (bool)(queueAll ?? data.QueueByDefault);
			}
		}

		public AutoTiVoListResult GetAutoTiVoEntryCollection()
		{
			lock (sync)
			{
				for (int i = 0; i < data.AutoTiVo.Count; i++)
				{
					data.AutoTiVo[i].Index = i;
				}
				return ListOf<AutoTiVoListResult>(data.AutoTiVo);
			}
		}

		public AutoTiVoEntryCreatedResult CreateAutoTiVoEntry()
		{
			lock (sync)
			{
				AutoTiVoEntry entry = new AutoTiVoEntry { Id = Guid.NewGuid().ToString("N") };
				data.AutoTiVo.Add(entry);
				return new AutoTiVoEntryCreatedResult { Id = entry.Id };
			}
		}

		/// <summary>Dates are MM/dd/yyyy, an empty one leaves that end of the range open.</summary>
		public CodeResult SetAutoTiVoEntry(string id, string field, string value)
		{
			lock (sync)
			{
				AutoTiVoEntry entry = data.AutoTiVo.FirstOrDefault(e => e.Id == id);
				if (entry == null)
				{
					return Code(false);
				}
				ShowFilter filter = entry.ShowFilter;
				value = value ?? string.Empty;
				switch (field)
				{
					case "TITLE": filter.Title = value; break;
					case "EPISODENAME": filter.Episode = value; break;
					case "CHANNEL": filter.Channel = value; break;
					case "SOURCENAME": filter.SourceName = value; break;
					case "AIRSTART": SetDate(value, ref filter.AirRange.HasStart, ref filter.AirRange.Start); break;
					case "AIREND": SetDate(value, ref filter.AirRange.HasEnd, ref filter.AirRange.End); break;
					case "COMPLETESTART": SetDate(value, ref filter.CompleteRange.HasStart, ref filter.CompleteRange.Start); break;
					case "COMPLETEEND": SetDate(value, ref filter.CompleteRange.HasEnd, ref filter.CompleteRange.End); break;
					case "ACTIVE": entry.Active = bool.Parse(value); break;
					case "INCLUDE": filter.FilterIn = bool.Parse(value); break;
					case "WMEFILE": entry.WmeFileToUse = value; break;
					case "MOVETO":
						data.AutoTiVo.Remove(entry);
						data.AutoTiVo.Insert(Math.Max(0, Math.Min(int.Parse(value), data.AutoTiVo.Count)), entry);
						break;
					default: return Code(false);
				}
				return Code(true);
			}
		}

		static void SetDate(string value, ref bool has, ref DateTime date)
		{
			has = value.Length > 0;
			if (has)
			{
				date = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		public CodeResult DeleteAutoTiVoEntry(string id)
		{
			lock (sync)
			{
				return Code(data.AutoTiVo.RemoveAll(e => e.Id == id) > 0);
			}
		}

		// Notifications

		public NotificationListResult GetNotificationList()
		{
			lock (sync)
			{
				return ListOf<NotificationListResult>(data.Notifications);
			}
		}

		public NotificationCodeResult CreateNotification()
		{
			lock (sync)
			{
				NotificationItem item = new NotificationItem { Id = Guid.NewGuid().ToString("N") };
				data.Notifications.Add(item);
				return new NotificationCodeResult { Id = item.Id, ResultNumber = CodeQueued };
			}
		}

		/// <summary>The field name is matched ignoring case.</summary>
		public CodeResult SetNotificationValue(string id, string field, string value)
		{
			lock (sync)
			{
				NotificationItem item = data.Notifications.FirstOrDefault(n => n.Id == id);
				if (item == null)
				{
					return Code(false);
				}
				value = value ?? string.Empty;
				switch (field.ToUpperInvariant())
				{
					case "TITLE": item.ShowName = value; break;
					case "EPISODENAME": item.Episode = value; break;
					case "CHANNEL": item.Channel = value; break;
					case "EMAIL": item.Email = value; break;
					case "ACTIVE": item.Active = bool.Parse(value); break;
					case "OPTIONS": item.NotificationOption = (NotificationOption)Enum.Parse(typeof(NotificationOption), value, true); break;
					default: return Code(false);
				}
				return Code(true);
			}
		}

		public CodeResult DeleteNotification(string id)
		{
			lock (sync)
			{
				return Code(data.Notifications.RemoveAll(n => n.Id == id) > 0);
			}
		}
	}
}
