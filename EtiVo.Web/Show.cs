namespace EtiVo.Web
{
	/// <summary>
	/// Represents a show that has been downloaded
	/// </summary>
	public class Show
	{
		/// <summary>
		/// All fields stay null until set.
		/// </summary>
		private string m_name;
		private string m_episodeName;
		/// <summary>
		/// The date is kept as a string and never parsed.
		/// </summary>
		private string m_date;
		private string m_channel;
		private string m_wmvFileName;
		private string m_xmlFileName;

		/// <summary>
		/// Constructor
		/// </summary>
		public Show()
		{
		}

		/// <summary>
		/// Program name
		/// </summary>
		public string Name
		{
			get
			{
				return m_name;
			}
			set
			{
				m_name = value;
			}
		}

		/// <summary>
		/// Episode Name
		/// </summary>
		public string EpisodeName
		{
			get
			{
				return m_episodeName;
			}
			set
			{
				m_episodeName = value;
			}
		}

		/// <summary>
		/// Date of show
		/// </summary>
		public string Date
		{
			get
			{
				return m_date;
			}
			set
			{
				m_date = value;
			}
		}

		/// <summary>
		/// Channel
		/// </summary>
		public string Channel
		{
			get
			{
				return m_channel;
			}
			set
			{
				m_channel = value;
			}
		}

		/// <summary>
		/// Name of WMV (computer-playable) file
		/// </summary>
		public string WmvFileName
		{
			get
			{
				return m_wmvFileName;
			}
			set
			{
				m_wmvFileName = value;
			}
		}

		/// <summary>
		/// Name of XML file
		/// </summary>
		public string XmlFileName
		{
			get
			{
				return m_xmlFileName;
			}
			set
			{
				m_xmlFileName = value;
			}
		}
	}
}
