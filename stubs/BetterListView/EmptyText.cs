// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The message drawn while the list holds no items.
using System.Drawing;

namespace ComponentOwl.BetterListView
{
    public class BetterListViewEmptyText
    {
        /// <param name="text">may contain new lines</param>
        /// <param name="font">null = the list's font</param>
        /// <param name="color">Color.Empty = the default grey</param>
        public BetterListViewEmptyText(string text, Font font, Color color)
        {
            this.Text = text ?? string.Empty;
            this.Font = font;
            this.Color = color;
        }

        internal string Text { get; private set; }

        internal Font Font { get; private set; }

        internal Color Color { get; private set; }
    }
}
