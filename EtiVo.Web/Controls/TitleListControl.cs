using System;
using System.Collections.Generic;

using EtiVo.Service.Api;
using EtiVo.Web.Controls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web;

namespace EtiVo.Web.Controls
{
    /// <summary>
    /// Displays TitlesListResult as a table.
    /// </summary>
    [ToolboxData("<{0}:TitleListControl runat=server></{0}:TitleListControl>")]
    public class TitleListControl : ListBaseControl
    {
        TitleListResult m_titles;

        static readonly int[] Columns = new int[] {
            (int)ShowTitlesColumn.Title,
            (int)ShowTitlesColumn.Count
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public TitleListControl()
        {
        }

        /// <summary>
        /// Get all avaialbe title columns ids.
        /// </summary>
        protected override int[] AvailableColumns
        {
            get
            {
                return TitleListControl.Columns;
            }
        }

        /// <summary>
        /// Gets or sets if Title Column is visible
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool TitleVisible
        {
            get
            {
                return IsColumnVisible((int)ShowTitlesColumn.Title);
            }
            set
            {
                SetVisibleColumn((int)ShowTitlesColumn.Title, value);
            }
        }

        /// <summary>
        /// Gets or sets if Count Column is present.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool CountVisible
        {
            get
            {
                return IsColumnVisible((int)ShowTitlesColumn.Count);
            }
            set
            {
                SetVisibleColumn((int)ShowTitlesColumn.Count, value);
            }
        }

        /// <summary>
        /// Required.Gets or sets TitlesListResult
        /// </summary>
        public TitleListResult TitleListResult
        {
            get
            {
                return m_titles;
            }
            set
            {
                m_titles = value;
            }
        }

        /// <summary>
        /// Centralized css naming manipulation. Returns the style unchanged by default.
        /// </summary>
        protected virtual string GetCssStyleFor(String style)
        {
            return style;
        }

        /// <summary>
        /// Must override. Return enumeration of list items. All items must be TitleItem.
        /// </summary>
        protected override System.Collections.IEnumerable ListItems
        {
            get
            {
                // Must hold TitleItem objects; null means the base gets no items.
                return m_titles;
            }
        }

        /// <summary>
        /// Must override. Gets css class for detail label.
        /// </summary>
        protected override string GetClassForDetailLabel(int id)
        {
            ShowTitlesColumn column = (ShowTitlesColumn)id;
            // Unlike the show table there is no postfix, and the generic class is added without
            // GetCssStyleFor.
            String result = GetCssStyleFor(EtiVoCss.TitleTable.DetailPrefix + column.ToString()) + " " +
                GetCssStyleFor(EtiVoCss.TitleTable.DetailPrefix) + " " +
                EtiVoCss.GenericTable.Detail;
            return result;
        }

        /// <summary>
        /// Must override.Fills in details of the label.
        /// </summary>
        protected override void FillDetailLabel(Label label, int columnId, Object itemObject)
        {
            TitleItem item = (TitleItem)itemObject;
            ShowTitlesColumn column = (ShowTitlesColumn)columnId;
            String text = null;

            switch (column)
            {
                case ShowTitlesColumn.Title:
                    text = item.Title;
                    break;

                case ShowTitlesColumn.Count:
                    // Count is formatted with the current culture.
                    text = item.Count.ToString();
                    break;

                default:
                    break;
            }

            if (text != null)
            {
                label.Text = HttpUtility.HtmlEncode(text);
                label.ToolTip = text;
            }
        }

        /// <summary>
        /// Must override. Gets css class for header label.
        /// </summary>
        protected override string GetClassForHeaderLabel(int id)
        {
            ShowTitlesColumn column = (ShowTitlesColumn)id;
            String result = GetCssStyleFor(EtiVoCss.TitleTable.HeaderPrefix + column.ToString()) + " " +
                GetCssStyleFor(EtiVoCss.TitleTable.HeaderPrefix) + " " +
                EtiVoCss.GenericTable.Header;
            return result;
        }

        /// <summary>
        /// Must override.Fills in details of the label.
        /// </summary>
        protected override void FillHeaderLabel(Label label, int columnId)
        {
            ShowTitlesColumn column = (ShowTitlesColumn) columnId;
            label.Text = HttpUtility.HtmlEncode(column.ToString());
        }
    }
}
