using System;
using System.Collections;

namespace EtiVo.Web
{
	/// <summary>
	/// The Group contains a Name and a List of things with the same name.
	/// </summary>
	class Group
	{
		public ArrayList List;
		public string Name;
		public Group()
		{
			List = new ArrayList();
			Name = String.Empty;
		}

		public override string ToString()
		{
			return this.Name;
		}

		public override int GetHashCode()
		{
			return Name.GetHashCode();
		}
	}

	/// <summary>
	/// The Groups are sorted by List.Count
	/// </summary>
	public class GroupPopularityComparer : IComparer
	{

		public int Compare(object x, object y)
		{
			Group a = (Group) x;
			Group b = (Group) y;
			// Negated so larger groups sort first: counts 5 and 2 compare as 1, which becomes -1.
			return -1 * Comparer.DefaultInvariant.Compare(a.List.Count, b.List.Count);
		}
	}

	/// <summary>
	/// The Groups are sorted by Group.Name
	/// </summary>
	public class GroupNameComparer : IComparer
	{
		public int Compare(object x, object y)
		{
			Group a = (Group) x;
			Group b = (Group) y;
			// Case is ignored, so "Alien" and "alien" compare equal and their order after Sort is
			// not fixed.
			return CaseInsensitiveComparer.DefaultInvariant.Compare(a.Name, b.Name);
		}
	}
}
