namespace EtiVo.Web
{
	/// <summary>
	/// Summary description for ShowList.
	/// </summary>
	public class ShowList
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ShowList()
		{
		}

		/// <summary>
		/// ReadList has an empty body, so calling it reads nothing and changes no state.
		/// </summary>
		public void ReadList()
		{
		}
	}
}
