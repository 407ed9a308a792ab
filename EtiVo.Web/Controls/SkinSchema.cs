using System;

namespace EtiVo.Web.Controls
{
    /// <summary>
    /// Contains TagNames and and Attribute names for xml skin files.
    /// </summary>
    public class SkinSchema
    {
        /// <summary>
        /// Tag names
        /// </summary>
        public class Elements
        {
            /// <summary>
            /// Tag name for the root element - or to be more exact, most significant element in the skin xml.
            /// </summary>
            public const String Top = "Skin";
            /// <summary>
            /// Tag name for the CssList element. Used to group list of
            /// css file names used by the rest of the skin elements.
            /// </summary>
            public const String CssList = "CssList";
            /// <summary>
            /// Tag name for the Css element. Used to specify a css file used by the skin.
            /// </summary>
            public const String Css = "Css";
            /// <summary>
            /// Tag name for the Panel element. A Panel element defines a UI widget theme.
            /// </summary>
            public const String Panel = "Panel";
            /// <summary>
            /// Tag name for the ImageList element. Used to group list of images to render on the skin.
            /// </summary>
            public const String ImageList = "ImageList";
            /// <summary>
            /// Tag name for the Image element. Defines an image to render as a part of the skin.
            /// </summary>
            public const String Image = "Image";
            /// <summary>
            /// You can never create instances of this class.
            /// </summary>
            private Elements() { }
        }

        /// <summary>
        /// Attribute names.
        /// </summary>
        public class Attributes
        {
            /// <summary>
            /// Attribute name that contains a URL to an image.
            /// </summary>
            public const string Src = "src";
            /// <summary>
            /// Attribute name that contains a unique identifier for the element.
            /// </summary>
            public const String Id = "id";
            /// <summary>
            /// Attribute name that contains a hyperlink.
            /// </summary>
            public const String HRef = "href";
            /// <summary>
            /// You can never create instances of this class.
            /// </summary>
            private Attributes() { }
        }

        /// <summary>
        /// You can never create instances of this class.
        /// </summary>
        private SkinSchema() { }
    }
}
