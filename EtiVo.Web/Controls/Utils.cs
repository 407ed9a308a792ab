/*
 * Static helpers that apply width and height strings to a web control, skipping any size string
 * that is null or empty.
 */
using System;
using System.Web.UI.WebControls;

namespace EtiVo.Web.Controls
{
    /// <summary>
    /// Usefull functions
    /// </summary>
    class Utils
    {
        private Utils() { }

        /// <summary>
        /// Set control size
        /// </summary>
        internal static void SetSize(WebControl c, String width, String height)
        {
            // A null or empty string leaves the control's current size as it is instead of being
            // parsed into a Unit.
            if (!IsNullOrEmpty(width))
                c.Width = new Unit(width);
            if (!IsNullOrEmpty(height))
                c.Height = new Unit(height);
        }

        internal static bool IsNullOrEmpty(String st)
        {
            return st == null || st.Length == 0;
        }
    }
}
