using System;
using System.Xml;

namespace EtiVo.Web
{
    /// <summary>
    /// Represents information about any skin.
    /// </summary>
    public interface ISkinInfo
    {
        /// <summary>
        /// Provides a list of css file names for the skin. Should never return null.
        /// </summary>
        String[] CssNames
        {
            // Callers may iterate the result without a null check.
            get;
        }

        /// <summary>
        /// Provides reference to the top/root xml element that defines the skin and
        /// all it's items.
        /// </summary>
        XmlElement TopElement
        {
            // Root of the skin XML whose tag names are given in SkinSchema.Elements.
            get;
        }

        /// <summary>
        /// Provides an image URL by the image unique string identifier.
        /// </summary>
        /// <param name="id">Image unique identificator.</param>
        /// <returns>Image URL as String.</returns>
        String GetImageById(String id);

        /// <summary>
        /// Provides an image URL by the image unique string identifier. Width and Height
        /// variables are set to the image width and height in pixels.
        /// </summary>
        /// <param name="id">Image unique identificator.</param>
        /// <param name="width">Output: width in pixels.</param>
        /// <param name="height">Output: height in pixels.</param>
        /// <returns>Image URL as string.</returns>
        String GetImageById(String id, out String width, out String height);
    }
}
