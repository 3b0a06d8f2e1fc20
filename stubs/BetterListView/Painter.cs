// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Drawing helpers shared by the list and by callers that need the same measures.
using System;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    public static class Painter
    {
        // Extra room the RoundedShadow border takes on the right and bottom for its shadow.
        internal const int ShadowSize = 2;

        /// <summary>
        /// The room an image border takes around an image: the thickness on every side, plus the
        /// shadow on the right and bottom for RoundedShadow; nothing for None (and Inherit,
        /// which has no border of its own).
        /// </summary>
        public static Padding GetBorderPadding(ImageBorderType imageBorderType, int imageBorderThickness)
        {
            int thickness = Math.Max(0, imageBorderThickness);

            switch (imageBorderType)
            {
                case ImageBorderType.Normal:
                    return new Padding(thickness);

                case ImageBorderType.RoundedShadow:
                    return new Padding(thickness, thickness, thickness + ShadowSize, thickness + ShadowSize);

                default:
                    return Padding.Empty;
            }
        }
    }
}
