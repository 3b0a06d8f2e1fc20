// Part of the stand-in for the outside list-view library, written from how the samples call it.
// Cell editors: the interface the list talks to, the placement it offers, and the built-in
// text box, combo box and date picker editors (Enter asks to accept, Esc to cancel).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ComponentOwl.BetterListView
{
    /// <summary>
    /// A control that edits one cell. The list calls GetData to load it and SetData to commit;
    /// the control raises RequestAccept (commit and close) or RequestCancel (close only).
    /// Implementations are Controls.
    /// </summary>
    public interface IBetterListViewEmbeddedControl
    {
        /// <summary>
        /// Text form of the edited value (becomes the edit's Label).
        /// </summary>
        string LabelText { get; }

        void GetData(BetterListViewSubItem subItem);

        void SetData(BetterListViewSubItem subItem);

        /// <summary>
        /// Lets the control adjust itself to its placement.
        /// </summary>
        void SetSize(BetterListViewSubItem subItem, BetterListViewEmbeddedControlPlacement placement);

        event EventHandler RequestAccept;

        event EventHandler RequestCancel;
    }

    /// <summary>
    /// Where an editor goes: the cell's text area, the whole cell, and how it sits in the cell.
    /// </summary>
    public class BetterListViewEmbeddedControlPlacement
    {
        /// <param name="boundsText">the text area of the cell (client coordinates)</param>
        /// <param name="boundsCell">the whole cell</param>
        /// <param name="useCellBounds">true: the editor is placed in the cell by 'alignment';
        /// false: it covers the text area</param>
        /// <param name="alignment">alignment of the editor inside the cell</param>
        public BetterListViewEmbeddedControlPlacement(Rectangle boundsText, Rectangle boundsCell, bool useCellBounds, ContentAlignment alignment)
        {
            this.BoundsText = boundsText;
            this.BoundsCell = boundsCell;
            this.UseCellBounds = useCellBounds;
            this.Alignment = alignment;
        }

        public Rectangle BoundsText { get; private set; }

        public Rectangle BoundsCell { get; private set; }

        internal bool UseCellBounds { get; private set; }

        internal ContentAlignment Alignment { get; private set; }
    }

    /// <summary>
    /// Built-in text editor.
    /// </summary>
    public class BetterListViewTextBoxEmbeddedControl : TextBox, IBetterListViewEmbeddedControl
    {
        public event EventHandler RequestAccept;

        public event EventHandler RequestCancel;

        public string LabelText
        {
            get { return this.Text; }
        }

        public void GetData(BetterListViewSubItem subItem)
        {
            this.Text = subItem != null ? subItem.Text : string.Empty;
        }

        public void SetData(BetterListViewSubItem subItem)
        {
            if (subItem != null)
            {
                subItem.Text = this.Text;
            }
        }

        public void SetSize(BetterListViewSubItem subItem, BetterListViewEmbeddedControlPlacement placement)
        {
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return EmbeddedControlKeys.IsEndKey(keyData) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!EmbeddedControlKeys.Process(e, this.RaiseRequestAccept, this.RaiseRequestCancel))
            {
                base.OnKeyDown(e);
            }
        }

        internal void RaiseRequestAccept()
        {
            EventHandler handler = this.RequestAccept;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseRequestCancel()
        {
            EventHandler handler = this.RequestCancel;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Built-in drop-down editor; subclasses override GetData/SetData to use other cell data.
    /// </summary>
    public class BetterListViewComboBoxEmbeddedControl : ComboBox, IBetterListViewEmbeddedControl
    {
        public event EventHandler RequestAccept;

        public event EventHandler RequestCancel;

        public string LabelText
        {
            get { return this.SelectedItem != null ? this.SelectedItem.ToString() : this.Text; }
        }

        /// <summary>
        /// Selects the entry whose text equals the cell text.
        /// </summary>
        public virtual void GetData(BetterListViewSubItem subItem)
        {
            string text = subItem != null ? subItem.Text : string.Empty;
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (string.Equals(this.GetItemText(this.Items[i]), text, StringComparison.CurrentCulture))
                {
                    this.SelectedIndex = i;
                    return;
                }
            }

            if (this.DropDownStyle != ComboBoxStyle.DropDownList)
            {
                this.Text = text;
            }
        }

        /// <summary>
        /// Writes the chosen text to the cell.
        /// </summary>
        public virtual void SetData(BetterListViewSubItem subItem)
        {
            if (subItem != null)
            {
                subItem.Text = this.LabelText;
            }
        }

        public void SetSize(BetterListViewSubItem subItem, BetterListViewEmbeddedControlPlacement placement)
        {
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return EmbeddedControlKeys.IsEndKey(keyData) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!EmbeddedControlKeys.Process(e, this.RaiseRequestAccept, this.RaiseRequestCancel))
            {
                base.OnKeyDown(e);
            }
        }

        internal void RaiseRequestAccept()
        {
            EventHandler handler = this.RequestAccept;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseRequestCancel()
        {
            EventHandler handler = this.RequestCancel;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Built-in date editor: loads the DateTime Key (or parses the text) and writes the short
    /// date text and the DateTime Key back.
    /// </summary>
    public class BetterListViewDateTimePickerEmbeddedControl : DateTimePicker, IBetterListViewEmbeddedControl
    {
        public BetterListViewDateTimePickerEmbeddedControl()
        {
            this.Format = DateTimePickerFormat.Short;
        }

        public event EventHandler RequestAccept;

        public event EventHandler RequestCancel;

        public string LabelText
        {
            get { return this.Value.ToShortDateString(); }
        }

        public void GetData(BetterListViewSubItem subItem)
        {
            DateTime value = DateTime.Today;
            if (subItem != null)
            {
                DateTime parsed;
                if (subItem.Key is DateTime)
                {
                    value = (DateTime)subItem.Key;
                }
                else if (DateTime.TryParse(subItem.Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed))
                {
                    value = parsed;
                }
            }

            if (value < this.MinDate || value > this.MaxDate)
            {
                value = DateTime.Today;
            }

            this.Value = value;
        }

        public void SetData(BetterListViewSubItem subItem)
        {
            if (subItem != null)
            {
                subItem.Text = this.LabelText;
                subItem.Key = this.Value.Date;
            }
        }

        public void SetSize(BetterListViewSubItem subItem, BetterListViewEmbeddedControlPlacement placement)
        {
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return EmbeddedControlKeys.IsEndKey(keyData) || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!EmbeddedControlKeys.Process(e, this.RaiseRequestAccept, this.RaiseRequestCancel))
            {
                base.OnKeyDown(e);
            }
        }

        internal void RaiseRequestAccept()
        {
            EventHandler handler = this.RequestAccept;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        internal void RaiseRequestCancel()
        {
            EventHandler handler = this.RequestCancel;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Enter and Esc of the stock editors: Enter asks to accept, Esc to cancel.
    /// </summary>
    internal static class EmbeddedControlKeys
    {
        internal static bool IsEndKey(Keys keyData)
        {
            return keyData == Keys.Enter || keyData == Keys.Escape;
        }

        internal static bool Process(KeyEventArgs e, Action accept, Action cancel)
        {
            if (!IsEndKey(e.KeyData))
            {
                return false;
            }

            e.Handled = true;
            e.SuppressKeyPress = true;
            if (e.KeyData == Keys.Enter)
            {
                accept();
            }
            else
            {
                cancel();
            }

            return true;
        }
    }
}
