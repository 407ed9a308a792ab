/*
 * Builds filter form pieces out of HTML controls: rows with a caption and one or two named text
 * inputs, select options, and a full filter table. The table covers title, episode, channel, air
 * date range and completion date range, plus an include/exclude choice. Titles for the title
 * select are fetched from the server that is passed in. FilterControl is a user control that only
 * wires up an empty Load handler.
 */
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EtiVo.Web
{
    public class FilterAdder
    {
        /// <summary>
        /// One-input form of the row builder.
        /// </summary>
        static private HtmlTableCell AddRow(HtmlTable table, string caption, string controlName)
        {
            return AddRow (table, caption, controlName, null);
        }

        /// <summary>
        /// Adds a two-cell row to the table: the caption, then a cell holding a text input named
        /// controlName. When control2Name is non-null, that cell also gets a "-" separator and a
        /// second input for a range. Returns the input cell so callers can append more controls to
        /// it.
        /// </summary>
        static private HtmlTableCell AddRow(HtmlTable table, string caption, string controlName, string control2Name)
        {
            HtmlTableRow row = new HtmlTableRow();
            HtmlTableCell cell = new HtmlTableCell();
            cell.InnerText = caption;
            row.Cells.Add(cell);

            cell = new HtmlTableCell();
            HtmlInputText input1 = new HtmlInputText();
            input1.Name = controlName;
            cell.Controls.Add(input1);

            if (control2Name != null)
            {
                HtmlGenericControl middle = new HtmlGenericControl("SPAN");
                middle.InnerText = "-";
                cell.Controls.Add(middle);

                input1 = new HtmlInputText();
                input1.Name = control2Name;
                cell.Controls.Add(input1);
            }

            row.Cells.Add(cell);
            table.Rows.Add(row);
            return cell;
        }

        /// <summary>
        /// The option is built as a generic element with inner text and a VALUE attribute.
        /// </summary>
        static private void AddOption(HtmlSelect select, string text, string value)
        {
            HtmlGenericControl option = new HtmlGenericControl("OPTION");
            option.InnerText = text;
            option.Attributes["VALUE"] = value;
            select.Controls.Add(option);
        }

        static private void AddFilterFields(HtmlGenericControl container, EtiVo.Service.Api.EtiVoServer server)
        {
            HtmlTable table = new HtmlTable();

            // The title row gets a text input and, after a line break, a select listing every
            // server title; the select sets ID, not Name, to the same key as the text input.
            HtmlTableCell tabCell = AddRow(table, "Title", QueryStrings.FilterTitle);
            HtmlSelect selectName = new HtmlSelect();
            selectName.ID = QueryStrings.FilterTitle;
            EtiVo.Service.Api.TitleListResult titleResult = (EtiVo.Service.Api.TitleListResult) server.GetTitles();
            foreach (EtiVo.Service.Api.TitleItem item in titleResult.List)
            {
                AddOption(selectName, item.Title, item.Title);
            }
            tabCell.Controls.Add(new System.Web.UI.LiteralControl("<br>"));
            tabCell.Controls.Add(selectName);

            AddRow(table, "Episode", QueryStrings.FilterEpisode);
            AddRow(table, "Channel", QueryStrings.FilterChannel);
            // Each range puts its start and end inputs in a single cell.
            AddRow(table, "AirDate", QueryStrings.FilterAirDateStart, QueryStrings.FilterAirDateEnd);
            AddRow(table, "CompleteDate", QueryStrings.FilterCompleteDateStart, QueryStrings.FilterCompleteDateEnd);
            {
                HtmlTableRow row = new HtmlTableRow();
                table.Rows.Add(row);

                tabCell = new HtmlTableCell();
                tabCell.InnerText = "Inclusion Filter:";
                row.Cells.Add(tabCell);

                tabCell = new HtmlTableCell();
                selectName = new HtmlSelect();
                selectName.Name = QueryStrings.FilterInclude;
                AddOption(selectName, "Include shows that fit", bool.TrueString);
                AddOption(selectName, "Exclude shows that fit", bool.FalseString);
                tabCell.Controls.Add(selectName);
                row.Cells.Add(tabCell);
            }
            container.Controls.Add(table);
        }
    }

    /// <summary>
    /// A user control whose only wiring is the empty Load handler.
    /// </summary>
    public class FilterControl : System.Web.UI.UserControl
    {
	    private void Page_Load(object sender, System.EventArgs e)
	    {
	    }
        #region Web Form Designer generated code

        override protected void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
