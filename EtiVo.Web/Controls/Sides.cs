using System;

namespace EtiVo.Web.Controls
{
    /// <summary>
    /// Defines rounding sides used on the skin.
    /// </summary>
    [Flags]
    public enum Sides
    {
        None = 0,
        TopLeft = 1, 
        Top = 2,
        TopRight = 4,
        Left = 8,
        Middle = 16,
        Right = 32,
        BottomLeft = 64,
        Bottom = 128,
        BottomRight = 256,
        /// <summary>
        /// Flag values are powers of two so sides combine with |; AllCorners is 1+4+64+256 = 325.
        /// </summary>
        AllCorners = TopLeft | TopRight | BottomLeft | BottomRight
    }
}
