// Stand-in for the EtiVo server's client library: the result and item types that the site reads.
// The item types double as the shape of the stand-in's data file (EtiVoData.xml). See README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml.Serialization;
using EtiVo.Lib;

namespace EtiVo.Service.Api
{
	public class Result
	{
	}

	public class CodeResult : Result
	{
		public int ResultNumber;
	}

	public class NotificationCodeResult : CodeResult
	{
		public string Id;
	}

	public class AutoTiVoEntryCreatedResult : Result
	{
		public string Id;
	}

	public class AutoTivoResult : Result
	{
		public bool On;
	}

	public class AutoTiVoInfoResult : Result
	{
		public bool AutoTiVoOn;
		public bool QueueByDefault;
	}

	/// <summary>A list result: the items in List, enumerable over it.</summary>
	public class ListResult : Result, IEnumerable
	{
		public ArrayList List = new ArrayList();

		public IEnumerator GetEnumerator()
		{
			return List.GetEnumerator();
		}
	}

	public class QueueListResult : ListResult { }
	public class TitleListResult : ListResult { }
	public class AutoTiVoListResult : ListResult { }
	public class NotificationListResult : ListResult { }
	public class EncoderSettingListResult : ListResult { }
	public class VideoSourceListResult : ListResult { }

	public class StatusResult : Result
	{
		public bool IsReady;
		public double InitComplete;
		public string InitFailReason = string.Empty;
		[XmlIgnore]
		public Version ServerVersion;
		public bool HasNewVersion;
		public string NewVersion;
		public string NewVersionDescription;
		public string NewVersionLink;
		public string NewVersionHtml;
		[XmlArrayItem(typeof(LocationInfo))]
		public ArrayList LocationList = new ArrayList();
		[XmlIgnore]
		public int SuccessfulEncodings;
		[XmlIgnore]
		public int FailedEncodings;
		[XmlIgnore]
		public int TotalEncodedShows;
		[XmlIgnore]
		public long TotalFetchedData;
		[XmlIgnore]
		public TimeSpan UpTime;

		[XmlElement("ServerVersion")]
		public string ServerVersionText
		{
			get { return ServerVersion.ToString(); }
			set { ServerVersion = new Version(value); }
		}
	}

	public class LocationInfo
	{
		public long Free;
		public string LocationDir;
	}

	public class TitleItem
	{
		public string Title;
		public int Count;
	}

	public class ShowUri
	{
		public string Protocol;
		public string Uri;
	}

	public class VideoFile
	{
		public long Size;
		public string FormatName;
		public string EncoderSettingsDescription;
		public List<ShowUri> ShowUriCollection = new List<ShowUri>();
	}

	public class ShowQueueItem
	{
		public enum Status
		{
			NotQueued,
			QUEUED,
			ENCODING,
			Complete,
			Failed
		}

		public string ShowName;
		public string Title;
		public string Episode = string.Empty;
		public string Description = string.Empty;
		public string Channel = string.Empty;
		public StringCollection Actors = new StringCollection();
		public StringCollection GuestStars = new StringCollection();
		public StringCollection ExecProducers = new StringCollection();
		public ShowType ShowType;
		public int MovieYear;
		public DateTime AirDate;
		public DateTime FinishDate;
		public string StartDate = string.Empty;
		public string LastStatusChange = string.Empty;
		public Status ItemStatus;
		public bool Abortable;
		public int PercentComplete = -1;
		public string EstimatedTime = string.Empty;
		public string ExtraInfo = string.Empty;
		public bool HasExtendedInfo;
		public string RemoteShowDirectory = string.Empty;
		public string PreviewImagePrefix = string.Empty;
		public int PreviewImageCount;
		public bool IsPreviewImagesReady;
		public List<VideoFile> VideoFileCollection = new List<VideoFile>();
	}

	public class VideoSourceItem
	{
		[XmlAttribute]
		public string Name;
		[XmlAttribute]
		public string Type;
		[XmlAttribute]
		public SourceStatus SourceStatus;
		[XmlAttribute]
		public string Progress;
	}

	public class EncoderSettingItem
	{
		[XmlAttribute]
		public string Name;
	}

	public class DateRange
	{
		public bool HasStart;
		public bool HasEnd;
		public DateTime Start;
		public DateTime End;

		public bool HasRange
		{
			get { return HasStart || HasEnd; }
		}
	}

	public class ShowFilter
	{
		public string Title = string.Empty;
		public string Episode = string.Empty;
		public string Channel = string.Empty;
		public string SourceName = string.Empty;
		public bool FilterIn = true;
		public DateRange AirRange = new DateRange();
		public DateRange CompleteRange = new DateRange();
	}

	public class AutoTiVoEntry
	{
		public string Id;
		public int Index;
		public bool Active = true;
		public string WmeFileToUse = string.Empty;
		public ShowFilter ShowFilter = new ShowFilter();
	}

	public enum NotificationOption
	{
		ShowEncoded,
		EncodingFailed,
		Both
	}

	public class NotificationItem
	{
		public string Id;
		public string ShowName = string.Empty;
		public string Episode = string.Empty;
		public string Channel = string.Empty;
		public string Email = string.Empty;
		public bool Active = true;
		public NotificationOption NotificationOption;
	}

	public class QueryShowsParams
	{
		public int FromIndex = EtiVoServer.InvalidQueryNumber;
		public int Count = EtiVoServer.InvalidQueryNumber;
		public string SortBy = "FINISHDATE";
		public ShowType ShowType = ShowType.Completed;
	}

	public class GetTitlesParams
	{
		internal string sortBy = "TITLE";
		internal ShowType showType = ShowType.Completed;
		public bool Ascending = true;

		public void SortBy(string field)
		{
			sortBy = field;
		}

		public void FilterShowType(ShowType type)
		{
			showType = type;
		}
	}
}
