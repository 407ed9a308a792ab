/*
 * Collects the CSS class names the web controls emit, grouped by control in nested classes of
 * public static strings, plus a helper that joins several names into one class attribute. The
 * fields are not readonly, so assigning one changes the class for every control that reads it
 * afterward.
 */
namespace EtiVo.Web
{
	public class EtiVoCss
	{

    /// <summary>
    /// Appends each name followed by a space, so ("A", "B") gives "A B " with a trailing space, and
    /// no arguments gives an empty string.
    /// </summary>
    internal static string BuildCss(params string[] csses)
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();

      foreach (string c in csses)
      {
        sb.Append(c);
        sb.Append(" ");
      }

      return sb.ToString();
    }


		private EtiVoCss()
		{
		}

    public class Panel
    {
      /// <summary>
      /// Base goes on the panel's table; BorderBase is appended to every cell's side-specific
      /// class.
      /// </summary>
      public static string Base = "EtiVoPanelBase";
      public static string BorderBase = "EtiVoPanelBorderBase";
      public Panel()
      {

      }
    }
    public class GenericTable
    {
      /// <summary>
      /// These are the defaults returned by ListBaseControl's virtual class getters; a derived list
      /// can override those getters instead of changing these values.
      /// </summary>
      public static string Table = "EtiVoTable";
      public static string HeaderRow = "EtiVoTableHeaderRow";
      public static string DetailRow = "EtiVoTableDetailRow";
      public static string CellDetail = "EtiVoTableCellDetail";
      public static string CellHeader = "EtiVoTableCellHeader";
      public static string Detail = "EtiVoTableDetail";
      public static string Header = "EtiVoTableHeader";
      public GenericTable()
      {
       
      }
    
    }

    public class ShowTable
    {
      public static string HeaderPrefix = "EtiVoShowTableHeader";
      public static string DetailPrefix = "EtiVoShowTableDetail";
      public static string FooterRow = "EtiVoShowTableFooterRow";
      public static string FooterCell = "EtiVoShowTableFooterCell";
      public ShowTable()
      {
      }
    }

    public class TitleTable
    {
      public static string HeaderPrefix = "EtiVoTitleTableHeader";
      public static string DetailPrefix = "EtiVoTitleTableDetail";
      public TitleTable()
      {
      }
    }


    public class Catalog
    {
      public static string Main = "Main";
      public static string Right = "Right";
      public static string Left = "Left";
      public static string UpperLeft = "UpperLeft" ;
			public static string LowerLeft = "LowerLeft";
      public static string UpperRight = "UpperRight";
      public static string LowerRight = "LowerRight";

      public Catalog()
      {
      }
    }

    public class MainMenu
    {
      private MainMenu()
      {
      }

      public static string Base = "EtiVoMainMenu";
      public static string Table = "EtiVoMainMenuTable";
      public static string Selected = "EtiVoMainMenuSelected";
      public static string Unselected = "EtiVoMainMenuUnselected";      
      /// <summary>
      /// TextCell also serves as a prefix, with the option id appended, to form a class for each
      /// option; Selected and Unselected go on each option's div.
      /// </summary>
      public static string TextCell = "EtiVoMainMenuTextCell";
      public static string Logo = "EtiVoMainMenuLogo";      
      public static string SelectorCell = "EtiVoMainMenuSelectorCell";
      public static string SearchCell = "EtiVoMainMenuSearchCell";
      public static string SearchBox = "EtiVoMainMenuSearchBox";
      public static string SearchArrow = "EtiVoMainMenuSearchArrow";
      public static string SearchDiv = "EtiVoMainMenuSearchDiv";
      public static string Link = "EtiVoMainMenuLink";
    }


	}
}
