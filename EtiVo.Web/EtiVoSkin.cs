/*
 * Groups the element and attribute names of skin data as public static strings in two nested
 * classes, whose private constructors prevent outside code from creating instances.
 */
namespace EtiVo.Web
{
	public class EtiVoSkin
	{
		private EtiVoSkin()
		{
		}

    public class Elements
    {
      private Elements()
      {
      }
      public static string Top = "Skin";
      public static string MainMenu = "MainMenu";
      public static string Item = "Item";
    }

    public class Attributes
    {
      private Attributes()
      {
      }
      public static string Id = "id";
      public static string Text = "text";
      public static string href = "href";
      public static string Height = "height";
      public static string Width = "width";
    }

	}
}
