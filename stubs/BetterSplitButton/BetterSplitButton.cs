// Stand-in for the outside split-button control ComponentOwl.BetterSplitButton, written from how
// the samples call it: a button whose main part raises Click and whose arrow part drops down its
// ContextMenuStrip.
using System.Drawing;
using System.Windows.Forms;

namespace ComponentOwl.BetterSplitButton
{
    public class BetterSplitButton : Button
    {
        private const int SplitWidth = 16;

        private bool splitClicked;

        private Rectangle SplitBounds
        {
            get { return new Rectangle(this.Width - SplitWidth, 0, SplitWidth, this.Height); }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A click on the arrow part opens the menu instead of raising Click.
            this.splitClicked = e.Button == MouseButtons.Left && this.ContextMenuStrip != null && this.SplitBounds.Contains(e.Location);

            base.OnMouseUp(e);

            if (this.splitClicked)
            {
                this.splitClicked = false;
                this.ContextMenuStrip.Show(this, new Point(0, this.Height));
            }
        }

        protected override void OnClick(System.EventArgs e)
        {
            if (!this.splitClicked)
                base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle split = this.SplitBounds;
            int x = split.Left + split.Width / 2;
            int y = split.Top + split.Height / 2;

            e.Graphics.DrawLine(SystemPens.ControlDark, split.Left, split.Top + 4, split.Left, split.Bottom - 4);
            e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
        }
    }
}
