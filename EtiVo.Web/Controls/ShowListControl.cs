using System;
using System.Collections.Generic;

using EtiVo.Service.Api;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;
using EtiVo.Lib;
using System.Globalization;

namespace EtiVo.Web.Controls
{
    /// <summary>
    /// Displays ShowListResult as a table.
    /// </summary>
    [ToolboxData("<{0}:ShowListControl runat=server></{0}:ShowListControl>")]
    public class ShowListControl : ListBaseControl, IPostBackEventHandler
    {
        /// <summary>
        /// Month first and culture independent format, e.g. 03-07-2006 for 7 March 2006.
        /// </summary>
        const string DateFormat = "MM-dd-yyyy";

        QueueListResult m_shows;
        QueryShowsParams m_params;
        string m_cssPostfix;
        /// <summary>
        /// The current page start is kept in ViewState under this key so paging survives postbacks.
        /// </summary>
        const string TopItemKey = "TopItem";
        private const String NextPageMessage = "NextPage";
        private const String PrevPageMessage = "PrevPage";
        private int m_pageSize = 5;
        private bool m_paging = false;

        LinkButton m_prevButton;
        LinkButton m_nextButton;

        static readonly int[] Columns = new int[] {
            (int)ShowColumn.Title,
            (int)ShowColumn.Episode,
            (int)ShowColumn.Description,
            (int)ShowColumn.Aired,
            (int)ShowColumn.Size,
            (int)ShowColumn.Completed,
            (int)ShowColumn.Links,
        };

        /// <summary>
        /// Constructor
        /// </summary>
        public ShowListControl()
        {
        }

        /// <summary>
        /// Get all avaialbe show columns ids.
        /// </summary>
        protected override int[] AvailableColumns
        {
            get
            {
                return ShowListControl.Columns;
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
                return IsColumnVisible((int)ShowColumn.Title);
            }
            set
            {
                SetVisibleColumn((int)ShowColumn.Title, value);
            }
        }

        /// <summary>
        /// Gets or sets if Episode Column is visible
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool EpisodeVisible
        {
            get
            {
                return IsColumnVisible((int)ShowColumn.Episode);
            }
            set
            {
                SetVisibleColumn((int)ShowColumn.Episode, value);
            }
        }

        /// <summary>
        /// Gets or sets if Aired Column is visible
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool AiredVisible
        {
            get
            {
                return IsColumnVisible((int)ShowColumn.Aired);
            }
            set
            {
                SetVisibleColumn((int)ShowColumn.Aired, value);
            }
        }

        /// <summary>
        /// Gets or sets if Size Column is visible
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool SizeVisible
        {
            get
            {
                return IsColumnVisible((int)ShowColumn.Size);
            }
            set
            {
                SetVisibleColumn((int)ShowColumn.Size, value);
            }
        }

        /// <summary>
        /// Gets or sets if Completed Column is visible
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool CompletedVisible
        {
            get
            {
                return IsColumnVisible((int)ShowColumn.Completed);
            }
            set
            {
                SetVisibleColumn((int)ShowColumn.Completed, value);
            }
        }

        /// <summary>
        /// Gets or sets if Links Column is visible
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool LinksVisible
        {
            get
            {
                return IsColumnVisible((int)ShowColumn.Links);
            }
            set
            {
                SetVisibleColumn((int)ShowColumn.Links, value);
            }
        }

        /// <summary>
        /// Gets or sets if Description Column is visible
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public bool DescriptionVisible
        {
            get
            {
                return IsColumnVisible((int)ShowColumn.Description);
            }
            set
            {
                SetVisibleColumn((int)ShowColumn.Description, value);
            }
        }

        /// <summary>
        /// Gets or sets number of items to display.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public int PageSize
        {
            get { return m_pageSize; }
            set { m_pageSize = value; }
        }

        /// <summary>
        /// Gets or sets String that represents ShowListControl css theme.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        public String CssPostfix
        {
            get { return m_cssPostfix; }
            set { m_cssPostfix = value; }
        }

        /// <summary>
        /// Gets or sets if paging enabled.
        /// </summary>
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.DefaultValue(false)]
        public bool PagingEnabled
        {
            get { return m_paging; }
            set { m_paging = value; }
        }

        /// <summary>
        /// Index of the first item shown; 0 when nothing has been stored yet.
        /// </summary>
        int TopIndex
        {
            get
            {
                Object top = ViewState[TopItemKey];
                if (top == null)
                    return 0;
                return (int)top;
            }
            set
            {
                ViewState[TopItemKey] = value;
            }
        }

        /// <summary>
        /// Event. Handles the Load event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Required.Gets or sets QueueListResult
        /// </summary>
        public QueueListResult QueueListResult
        {
            get
            {
                // The query runs lazily once per request and the result is cached in m_shows; an
                // assigned result skips the query entirely.
                if (m_shows == null && QueryShowsParams != null)
                {
                    if (PagingEnabled)
                    {
                        // Paging overwrites FromIndex and Count on the shared parameters object,
                        // so the caller's values are lost when paging is on.
                        QueryShowsParams.FromIndex = TopIndex;
                        QueryShowsParams.Count = PageSize;
                    }
                    // EtiVoServer is inherited from the base class and is expected to be set when
                    // no result was assigned.
                    m_shows = EtiVoServer.QueryFinishedList(QueryShowsParams);
                }
                return m_shows;
            }
            set
            {
                m_shows = value;
            }
        }


        /// <summary>
        /// Required if QueueListResult not provided.Gets or Sets List of queue items query parameters to to the server (if no QueueListResult objet is provided).
        /// </summary>
        public QueryShowsParams QueryShowsParams
        {
            get
            {
                return m_params;
            }
            set
            {
                m_params = value;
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
        /// Must override. Return enumeration of list items. All items must be ShowQueueItem.
        /// </summary>
        protected override System.Collections.IEnumerable ListItems
        {
            get
            {
                return QueueListResult;
            }
        }

        /// <summary>
        /// Must override. Gets css class for detail label.
        /// </summary>
        protected override string GetClassForDetailLabel(int id)
        {
            ShowColumn column = (ShowColumn) id;            
            // Classes run from most to least specific, e.g. for Title: prefix+"Title"+postfix,
            // prefix+"Title", prefix, generic detail; a null CssPostfix adds nothing.
            String result = GetCssStyleFor(EtiVoCss.ShowTable.DetailPrefix + column.ToString() + CssPostfix) + " " +
                GetCssStyleFor(EtiVoCss.ShowTable.DetailPrefix + column.ToString()) + " " +
                GetCssStyleFor(EtiVoCss.ShowTable.DetailPrefix) + " " +
                GetCssStyleFor(EtiVoCss.GenericTable.Detail);
            return result;
        }

        /// <summary>
        /// Must override.Fills in details of the label.
        /// </summary>
        protected override void FillDetailLabel(Label label, int columnId, Object itemObject)
        {
            ShowQueueItem theShow = (ShowQueueItem)itemObject;
            ShowColumn theColumnId = (ShowColumn)columnId;
            String text = null;
            String toolTip = null;

            switch (theColumnId)
            {
                case ShowColumn.Title:
                    text = theShow.Title;
                    break;

                case ShowColumn.Episode:
                    text = theShow.Episode;
                    break;

                case ShowColumn.Aired:
                    text = "[N/A]";
                    // Episodes show the air date, anything else shows the movie year; missing
                    // values stay "[N/A]".
                    if (theShow.ShowType == ShowType.Episode)
                    {
                        if (theShow.AirDate != DateTime.MinValue)
                            text = theShow.AirDate.ToString(DateFormat);
                    }
                    else
                    {
                        if (theShow.MovieYear > 0)
                            text = theShow.MovieYear.ToString(CultureInfo.InvariantCulture);
                    }
                    break;

                case ShowColumn.Completed:
                    if (theShow.FinishDate == DateTime.MinValue)
                        text = "[N/A]";
                    else
                        text = theShow.FinishDate.ToString(DateFormat);
                    break;

                case ShowColumn.Size:
                    if (theShow.VideoFileCollection.Count == 0)
                    {
                        text = "[N/A]";
                        toolTip = "There are no video files available";
                    }
                    else if (theShow.VideoFileCollection.Count > 1)
                    {
                        text = "[Multiple]";
                        toolTip = "There is more than one video file available. Go to the show to see the list.";
                    }
                    else
                    {
                        VideoFile video = theShow.VideoFileCollection[0];
                        // Integer division truncates to whole megabytes, e.g. 5,767,168 bytes
                        // shows "5Mb" and anything under 1 MB shows "0Mb".
                        text = (video.Size / 1024 / 1024) + "Mb";
                    }
                    break;

                case ShowColumn.Description:
                    text = theShow.Description;
                    break;

                default:
                    break;
            }

            // Columns without a case, such as Links, leave the label empty and without a tooltip.
            if (text != null)
            {
                label.Text = HttpUtility.HtmlEncode (text);
                // The tooltip gets the raw text, not the encoded one, because the ToolTip property
                // does its own attribute encoding.
                if (toolTip == null) toolTip = text;
                label.ToolTip = toolTip;
            }
        }

        /// <summary>
        /// Must override. Gets css class for header label.
        /// </summary>
        protected override string GetClassForHeaderLabel(int id)
        {
            ShowColumn column = (ShowColumn)id;
            String result = GetCssStyleFor(EtiVoCss.ShowTable.HeaderPrefix + column.ToString() + CssPostfix) + " " +
                GetCssStyleFor(EtiVoCss.ShowTable.HeaderPrefix + column.ToString()) + " " +
                GetCssStyleFor(EtiVoCss.ShowTable.HeaderPrefix) + " " +
                GetCssStyleFor(EtiVoCss.GenericTable.Header);
            return result;
        }

        /// <summary>
        /// Must override.Fills in details of the label.
        /// </summary>
        protected override void FillHeaderLabel(Label label, int columnId)
        {
            ShowColumn column = (ShowColumn)columnId;

            if (column == ShowColumn.Aired)
            {
                // Aired holds either an air date or a movie year, so its header names both.
                label.Text = "Aired/Year";
                return;
            }
            label.Text = HttpUtility.HtmlEncode(column.ToString());
        }

        /// <summary>
        /// Overrides base implementation if paging is enabled.
        /// </summary>
        /// <param name="table"></param>
        protected override void AddFooter(Table table)
        {
            base.AddFooter(table);

            if (PagingEnabled)
            {
                // add a footer row with the clickable links
                TableRow footerRow = new TableRow();
                table.Rows.Add(footerRow);
                footerRow.CssClass = EtiVoCss.ShowTable.FooterRow;
                TableCell footerCell = new TableCell();
                footerRow.Cells.Add(footerCell);
                footerCell.CssClass = EtiVoCss.ShowTable.FooterCell;
                // The footer cell spans all visible columns so the links sit under the whole
                // table.
                footerCell.ColumnSpan = VisibleColumnCount;

                HtmlGenericControl div = new HtmlGenericControl();
                footerCell.Controls.Add(div);
                div.Attributes["align"] = "right";

                m_prevButton = new LinkButton();
                m_prevButton.Text = "Prev";
                m_prevButton.ID = "PrevButton";
                // Clicks post back to this control with the message as argument, handled by
                // RaisePostBackEvent; the link's own postback is cancelled.
                m_prevButton.Attributes["onclick"] = Page.GetPostBackClientEvent(this, PrevPageMessage) + ";return false;";

                m_nextButton = new LinkButton();
                m_nextButton.Text = "Next";
                m_nextButton.ID = "NextButton";
                m_nextButton.Attributes["onclick"] = Page.GetPostBackClientEvent(this, NextPageMessage) + ";return false;";
                div.Controls.Add(m_prevButton);
                div.Controls.Add(m_nextButton);
            }
        }

        /// <summary>
        /// Implementation of IPostBackEventHandler. On post back event moves the top item index back or forward by one page.
        /// </summary>
        /// <param name="eventArgument"></param>
        public void RaisePostBackEvent(string eventArgument)
        {
            // Unknown arguments leave the index unchanged. Next has no upper bound, so it can move
            // past the last item and give an empty page.
            if (eventArgument == PrevPageMessage)
                TopIndex -= PageSize;
            if (eventArgument == NextPageMessage)
                TopIndex += PageSize;
            // Clamping keeps Prev from going below the first item, e.g. top 3 with page size 5
            // becomes 0.
            if (TopIndex < 0)
                TopIndex = 0;
        }
    }
}
