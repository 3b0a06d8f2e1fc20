using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    /// <summary>
    /// Content save/load control to be used in Sample Explorer application.
    /// </summary>
    [ToolboxItem(false)]
    internal sealed class SaveLoadSampleContentControl : UserControl
    {
        #region Constant fields

        /// <summary>
        /// Path to the load icon.
        /// </summary>
        private const string PathIconLoad = "ComponentOwl.BetterListViewSamplesExplorer.Controls.SaveLoadSampleControl.Resources.icon-load.png";

        /// <summary>
        /// Path to the save icon.
        /// </summary>
        private const string PathIconSave = "ComponentOwl.BetterListViewSamplesExplorer.Controls.SaveLoadSampleControl.Resources.icon-save.png";

        /// <summary>
        /// Path to the timer icon.
        /// </summary>
        private const string PathIconTimer = "ComponentOwl.BetterListViewSamplesExplorer.Controls.SaveLoadSampleControl.Resources.icon-timer.png";

        /// <summary>
        /// Default file name.
        /// </summary>
        private const string Filename = "BetterListView-content";

        /// <summary>
        /// Binary filename extension.
        /// </summary>
        private const string ExtensionBinary = ".dat";

        /// <summary>
        /// Xml filename extension.
        /// </summary>
        private const string ExtensionXml = ".xml";

        /// <summary>
        /// Available extension file filter.
        /// </summary>
        private const string Filter = "Better ListView Content - XML format (*.xml)|*.xml" +
                                      "|Better ListView Content - binary format (*.dat)|*.dat";

        /// <summary>
        /// Title to put on a save dialog window.
        /// </summary>
        private const string CaptionSave = "Save Better ListView Content";

        /// <summary>
        /// Title to put on a load dialog window.
        /// </summary>
        private const string CaptionLoad = "Load Better ListView Content";

        #endregion Constant fields

        #region Private fields

        /// <summary>
        /// Format of the content currently stored in memory.
        /// </summary>
        private ContentFormat currentContentFormat;

        /// <summary>
        /// The content currently stored in memory.
        /// It is either a byte[] for binary format,
        /// string for xml format or null if nothing is stored.
        /// </summary>
        private object currentContent;

        #endregion Private fields

        #region Designer fields

        private IContainer components;
        private BetterListView.BetterListView listView;
        private TextBox textBoxContent;
        private BetterSplitButton.BetterSplitButton splitButtonSave;
        private ContextMenuStrip contextMenuStripSave;
        private ToolStripMenuItem toolStripMenuItemSaveXml;
        private ToolStripMenuItem toolStripMenuItemSaveBinary;
        private Label label1;
        private Label label2;
        private BetterSplitButton.BetterSplitButton splitButtonLoad;
        private ContextMenuStrip contextMenuStripLoad;
        private ToolStripMenuItem toolStripMenuItemSaveFile;
        private ToolStripMenuItem toolStripMenuItemLoadFile;
        private ToolStripMenuItem toolStripMenuItemLoadControl;

        #endregion Designer fields

        #region Public properties

        /// <summary>
        /// Gets the result <see cref='BetterListView'/> instance.
        /// </summary>
        public BetterListView.BetterListView ListView
        {
            get { return this.listView; }
        }

        #endregion Public properties

        #region Constructors and destructor

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="SaveLoadSampleContentControl"/> class.
        /// </summary>
        public SaveLoadSampleContentControl()
        {
            this.InitializeComponent();

            // do nothing else if it is a design time
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
            {
                return;
            }

            // 1. load images
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource names must match the embedded resource paths exactly; a wrong name
            // makes GetManifestResourceStream return null and Image.FromStream fail.
            this.toolStripMenuItemLoadFile.Image = Image.FromStream(assembly.GetManifestResourceStream(PathIconLoad));
            this.toolStripMenuItemSaveFile.Image = Image.FromStream(assembly.GetManifestResourceStream(PathIconSave));

            // 2. fill the listView
            this.listView.BeginUpdate();

            this.listView.Columns.AddRange(new[]
            {
                new BetterListViewColumnHeader("Variety", 200),
                new BetterListViewColumnHeader("Area", 96)
            });
            Font font = WinFormsUtils.CreateFont();
            foreach (BetterListViewColumnHeader column in this.listView.Columns)
            {
                column.Font = font;
            }

            this.listView.Groups.AddRange(new[]
            {
                new BetterListViewGroup("White Wine"),
                new BetterListViewGroup("Red Wine"),
                new BetterListViewGroup("Pink Wine")
            });

            // Each item holds two texts: the variety name and the area share shown in the second
            // column.
            this.listView.Items.AddRange(new[]
            {
                new BetterListViewItem(new[] { "Chardonnay", "5.1%" }),
                new BetterListViewItem(new[] { "Sauvignon Blanc", "3.0%" }),
                new BetterListViewItem(new[] { "Riesling", "0.4%" }),
                new BetterListViewItem(new[] { "Merlot", "13.6%" }),
                new BetterListViewItem(new[] { "Pinot Noir", "3.4%" }),
                new BetterListViewItem(new[] { "Alicante Bouschet", "0.7%" }),
                new BetterListViewItem(new[] { "Gewürztraminer", "0.4%" })
            });

            // One font and one colour instance are shared by all items.
            Color color = Color.DarkSlateGray;
            Font subItemFont = WinFormsUtils.CreateFont(10f);
            Font italicFont = WinFormsUtils.CreateFont(FontStyle.Italic);
            foreach (BetterListViewItem item in this.listView.Items)
            {
                item.Font = subItemFont;
                // Turned off so the right alignment, colour and italic font set on the second
                // sub-item are applied instead of the item's style.
                item.UseItemStyleForSubItems = false;
                // Index 1 is the "Area" sub-item; every item above has two texts, so this index
                // always exists.
                BetterListViewSubItem subItem = item.SubItems[1];
                subItem.AlignHorizontal = TextAlignmentHorizontal.Right;
                subItem.ForeColor = color;
                subItem.Font = italicFont;
            }

            // hide the expand button of the second item
            this.listView.Items[1].AllowShowExpandButton = false;

            // add a child item
            BetterListViewItem childItem = new BetterListViewItem();
            childItem.Selectable = false;
            childItem.Text = "Recommended wine";
            childItem.Font = WinFormsUtils.CreateFont(8.0f, FontStyle.Bold | FontStyle.Italic);
            childItem.ForeColor = Color.DimGray;
            // The second item (Sauvignon Blanc) gets a non-selectable child; its expand button was
            // hidden just above.
            this.listView.Items[1].ChildItems.Add(childItem);

            // organize items to groups
            this.listView.Groups[0].Items.AddRange(new[]
            {
                this.listView.Items[0],
                this.listView.Items[1],
                this.listView.Items[2]
            });

            this.listView.Groups[1].Items.AddRange(new[]
            {
                this.listView.Items[3],
                this.listView.Items[4],
                this.listView.Items[5]
            });

            this.listView.Groups[2].Items.AddRange(new[]
            {
                this.listView.Items[6]
            });

            // some view settings
            this.listView.FullRowSelect = true;
            this.listView.ShowGroups = true;
            this.listView.View = BetterListViewView.Details;
            this.listView.EndUpdate();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components owned by the container are released here; base.Dispose
            // handles the child controls.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion Constructors and destructor

        #region Private methods

        /// <summary>
        /// Occurs when a split button receives a click.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="eventArgs">
        /// The <see cref="EventArgs"/>instance
        /// containing the event data.
        /// </param>
        private void SplitButtonSaveOnClick(object sender, EventArgs eventArgs)
        {
            this.SaveContent(ContentFormat.Xml);
        }

        /// <summary>
        /// Occurs when a split button receives a click.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="eventArgs">
        /// The <see cref="EventArgs"/>instance
        /// containing the event data.
        /// </param>
        private void SplitButtonLoadOnClick(object sender, EventArgs eventArgs)
        {
            this.LoadContent();
        }

        /// <summary>
        /// Occurs when a format menu item is chosen.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="eventArgs">
        /// The <see cref="EventArgs"/>instance
        /// containing the event data.
        /// </param>
        private void ToolStripMenuItemSaveXmlOnClick(object sender, EventArgs eventArgs)
        {
            this.SaveContent(ContentFormat.Xml);
        }

        /// <summary>
        /// Occurs when a format menu item is chosen.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="eventArgs">
        /// The <see cref="EventArgs"/>instance
        /// containing the event data.
        /// </param>
        private void ToolStripMenuItemSaveBinaryOnClick(object sender, EventArgs eventArgs)
        {
            this.SaveContent(ContentFormat.Binary);
        }

        /// <summary>
        /// Occurs when a save to file menu item is chosen.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="eventArgs">
        /// The <see cref="EventArgs"/>instance
        /// containing the event data.
        /// </param>
        private void ToolStripMenuItemSaveFileOnClick(object sender, EventArgs eventArgs)
        {
            this.SaveContentFile();
        }

        /// <summary>
        /// Occurs when a load to control format menu item is chosen.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="eventArgs">
        /// The <see cref="EventArgs"/>instance
        /// containing the event data.
        /// </param>
        private void ToolStripMenuItemLoadControlOnClick(object sender, EventArgs eventArgs)
        {
            this.LoadContent();
        }

        /// <summary>
        /// Occurs when a load from file menu item is chosen.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="eventArgs">
        /// The <see cref="EventArgs"/>instance
        /// containing the event data.
        /// </param>
        private void ToolStripMenuItemLoadFileOnClick(object sender, EventArgs eventArgs)
        {
            this.LoadContentFile();
        }

        /// <summary>
        /// Gets a string presentation of bytes array.
        /// </summary>
        /// <param name="bytes">
        /// Bytes array.
        /// </param>
        /// <returns>
        /// Hexadecimal string presentation.
        /// </returns>
        private static string GetHexString(byte[] bytes)
        {
            // BitConverter gives "0A-FF-10"; with the dashes removed and lower-cased this becomes
            // "0aff10", two characters per byte.
            return BitConverter.ToString(bytes).Replace("-", String.Empty).ToLower();
        }

        /// <summary>
        /// Normalizes a string for comparison purposes.
        /// </summary>
        /// <param name="value">
        /// String to normalize.
        /// </param>
        /// <returns>
        /// Normalized string.
        /// </returns>
        private static string NormalizeString(string value)
        {
            // Extensions are compared after trimming and invariant upper-casing, so ".XML", ".Xml
            // " and ".xml" all match ExtensionXml.
            return value.Trim().ToUpperInvariant();
        }

        /// <summary>
        /// Saves the <see cref="BetterListView"/> content to the buffer.
        /// </summary>
        /// <param name="contentFormat">
        /// Format of the saved content.
        /// </param>
        private void SaveContent(ContentFormat contentFormat)
        {
            // An empty list (no columns, items or groups) is saved only after the user confirms.
            if (!this.CheckSaveContent())
            {
                return;
            }

            // If saving throws, the exception leaves this method before the cursor is restored to
            // Default.
            this.Cursor = Cursors.WaitCursor;

            switch (contentFormat)
            {
                case ContentFormat.Xml:

                    // Save the content to memory using an XML writer
                    MemoryStream memoryStreamXml = new MemoryStream();
                    XmlTextWriter xtw = new XmlTextWriter(memoryStreamXml, Encoding.UTF8);
                    xtw.Formatting = Formatting.Indented;
                    this.listView.SaveContentXml(xtw);
                    // The writer is closed before ToArray so its buffered output is flushed into
                    // the memory stream; reading earlier could give a cut-off document.
                    xtw.Close();

                    // Read the content to the text box
                    string textXml = Encoding.UTF8.GetString(memoryStreamXml.ToArray());
                    memoryStreamXml.Close();
                    memoryStreamXml.Dispose();

                    // Update the text box and flags
                    this.textBoxContent.Text = textXml;
                    this.currentContentFormat = ContentFormat.Xml;
                    // The stored object's type must match currentContentFormat, because
                    // LoadContent casts it to string for Xml and to byte[] for Binary.
                    this.currentContent = textXml;
                    break;

                case ContentFormat.Binary:

                    // Save the content to memory as a stream
                    MemoryStream memoryStreamBinary = new MemoryStream();
                    this.listView.SaveContentBinary(memoryStreamBinary);

                    // Read it back into a byte array to show it in the text box
                    byte[] bytesBinary = memoryStreamBinary.ToArray();
                    memoryStreamBinary.Close();
                    memoryStreamBinary.Dispose();

                    // Update the text box and flags
                    this.textBoxContent.Text = GetHexString(bytesBinary);
                    this.currentContentFormat = ContentFormat.Binary;
                    // Kept as the raw bytes and not as the hex text, so LoadContent can feed them
                    // back to the list unchanged.
                    this.currentContent = bytesBinary;
                    break;

                default:
                    // Only Xml and Binary can be saved; any other value is a programming error and
                    // aborts the save.
                    throw new ApplicationException(String.Format("Unknown content format: '{0}'.",
                                                                 contentFormat));
            }

            // Saving moves the content out of the list: once the buffer and text box hold it, the
            // list is emptied, so "Load from control" has something visible to restore.
            this.listView.Clear();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Saves the <see cref='BetterListView'/> content to a file.
        /// </summary>
        private void SaveContentFile()
        {
            if (!this.CheckSaveContent())
            {
                return;
            }

            this.Cursor = Cursors.WaitCursor;

            // create a dialog and configure it
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            dialog.DefaultExt = ExtensionXml;
            dialog.DereferenceLinks = true;
            dialog.FileName = Filename;
            dialog.Filter = Filter;
            // FilterIndex is one-based, so 0 ends up selecting the first entry, the XML filter.
            dialog.FilterIndex = 0;
            dialog.InitialDirectory = Application.StartupPath;
            // Lets a name such as "a.b.xml" be treated as having the ".xml" extension.
            dialog.SupportMultiDottedExtensions = true;
            dialog.Title = CaptionSave;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                string extension = Path.GetExtension(path);
                bool success = false;

                // block updates to the listView while saving
                this.listView.BeginUpdate();

                // The file format follows the extension the user typed, not the filter they
                // picked; other extensions are refused without writing.
                try
                {
                    // Save the listView to the file in binary format
                    if (NormalizeString(extension).Equals(NormalizeString(ExtensionBinary), StringComparison.Ordinal))
                    {
                        this.listView.SaveContentBinary(path);
                        success = true;
                    }

                    // Save the listView to the file in xml format
                    else if (NormalizeString(extension).Equals(NormalizeString(ExtensionXml), StringComparison.Ordinal))
                    {
                        this.listView.SaveContentXml(path);
                        success = true;
                    }
                    else
                    {
                        MessageBox.Show("Unsupported extension.",
                                        CaptionSave, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(String.Format("An error occured during saving: '{0}'.",
                                                  ex.Message),
                                    CaptionSave, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The list is cleared only when the file was actually written, so a failed save
                // keeps its content.
                if (success)
                {
                    this.listView.Clear();

                    // unblock updates to the listView
                    this.listView.EndUpdate();

                    MessageBox.Show(String.Format("Content has been successfully saved to:{0}'{1}'.",
                                                  Environment.NewLine, path),
                                    CaptionSave, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // unblock updates to the listView
                    this.listView.EndUpdate();
                }
            }

            dialog.Dispose();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Loads the content that was saved in the form of XML string or a binary data.
        /// </summary>
        private void LoadContent()
        {
            switch (this.currentContentFormat)
            {
                case ContentFormat.Xml:

                    this.Cursor = Cursors.WaitCursor;

                    // store the XML string in a memory stream
                    MemoryStream memoryStreamXml = new MemoryStream(Encoding.UTF8.GetBytes((string)this.currentContent));
                    XmlTextReader reader = new XmlTextReader(memoryStreamXml);
                    // With no resolver, external entities and DTDs referenced from the stored text
                    // are not fetched while reading it back.
                    reader.XmlResolver = null;
                    // Whitespace nodes are skipped, so the indentation written by SaveContent
                    // (Formatting.Indented) does not reach the list as content.
                    reader.WhitespaceHandling = WhitespaceHandling.None;

                    // load the content from the XML string
                    this.listView.LoadContentXml(reader);
                    reader.Close();
                    memoryStreamXml.Close();
                    memoryStreamXml.Dispose();

                    // clear the text box and flags
                    this.textBoxContent.Text = String.Empty;
                    // After a successful load the buffer is emptied, so a second load without a
                    // new save shows the "no content" message.
                    this.currentContentFormat = ContentFormat.Undefined;
                    this.currentContent = null;

                    this.Cursor = Cursors.Default;
                    break;

                case ContentFormat.Binary:

                    this.Cursor = Cursors.WaitCursor;

                    // store the byte[] array in a memory stream
                    MemoryStream memoryStreamByte = new MemoryStream((byte[])this.currentContent);

                    // load the content from the byte[] array
                    this.listView.LoadContentBinary(memoryStreamByte);

                    // clear the text box and flags
                    this.textBoxContent.Text = String.Empty;
                    this.currentContentFormat = ContentFormat.Undefined;
                    this.currentContent = null;

                    this.Cursor = Cursors.Default;
                    break;

                // Undefined is also the field's default value, so this branch covers loading
                // before anything was saved.
                case ContentFormat.Undefined:
                    MessageBox.Show("There is no content to load." +
                                    Environment.NewLine + "Please save the content first" +
                                    Environment.NewLine + "using button at the bottom of the form.",
                                    "Load Content", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    break;

                default:
                    // Reaching here means currentContentFormat holds a value this switch does not
                    // know.
                    throw new ApplicationException(String.Format("Unknown content format:" +
                                                                 "{0}'{1}'.",
                                                                 Environment.NewLine,
                                                                 this.currentContentFormat));
            }
        }

        /// <summary>
        /// Load the <see cref='BetterListView'/> content from a file.
        /// </summary>
        private void LoadContentFile()
        {
            // create a dialog and configure it
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.AddExtension = true;
            // The dialog refuses non-existent paths, so the loaders below get only an existing
            // file, though it may still be unreadable or of the wrong format.
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.DefaultExt = ExtensionXml;
            dialog.DereferenceLinks = true;
            dialog.FileName = Filename;
            dialog.Filter = Filter;
            dialog.FilterIndex = 0;
            dialog.InitialDirectory = Application.StartupPath;
            dialog.Multiselect = false;
            dialog.SupportMultiDottedExtensions = true;
            dialog.Title = CaptionLoad;

            // load the content
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string path = dialog.FileName;
                string extension = Path.GetExtension(path);
                bool success = false;
                // The extension decides whether the file is read as binary or XML; a mismatching
                // content surfaces as an error in the catch block below.
                try
                {
                    // Load the listView from the file in binary format
                    if (NormalizeString(extension).Equals(NormalizeString(ExtensionBinary), StringComparison.Ordinal))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.listView.LoadContentBinary(path);
                        this.Cursor = Cursors.Default;
                        success = true;
                    }

                    // Load the listView from the file in xml format
                    else if (NormalizeString(extension).Equals(NormalizeString(ExtensionXml), StringComparison.Ordinal))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.listView.LoadContentXml(path);
                        this.Cursor = Cursors.Default;
                        success = true;
                    }
                    else
                    {
                        MessageBox.Show("Unsupported extension.",
                                        CaptionLoad, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    // The cursor is reset here too because an exception skips the reset that
                    // follows a successful load.
                    this.Cursor = Cursors.Default;
                    MessageBox.Show(String.Format("An error occured during loading content:{0}'{1}'.",
                                                  Environment.NewLine, ex.Message),
                                    CaptionLoad, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // ask to delete
                if (success)
                {
                    DialogResult result = MessageBox.Show(String.Format("Content has been successfully loaded from:" +
                                                                        "{0}'{1}'.{0}{0}Delete the source file?",
                                                                        Environment.NewLine, path),
                                                          CaptionLoad, MessageBoxButtons.YesNo,
                                                          MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                    // delete the file
                    if (result == DialogResult.Yes)
                    {
                        // Only the listed file-system errors are turned into a warning; other
                        // exceptions from File.Delete propagate.
                        try
                        {
                            File.Delete(path);
                        }
                        catch (DirectoryNotFoundException)
                        {
                            ShowDeleteError(CaptionLoad);
                        }
                        catch (IOException)
                        {
                            ShowDeleteError(CaptionLoad);
                        }
                        catch (NotSupportedException)
                        {
                            ShowDeleteError(CaptionLoad);
                        }
                        catch (UnauthorizedAccessException)
                        {
                            ShowDeleteError(CaptionLoad);
                        }
                    }
                }
            }

            dialog.Dispose();
        }

        /// <summary>
        /// Shows a file remove error information.
        /// </summary>
        /// <param name="caption">
        /// A caption text to show above a message box.
        /// </param>
        private void ShowDeleteError(string caption)
        {
            MessageBox.Show(String.Format("Unable to remove the source file.{0}"
                                          + "Please remove the file manually.", Environment.NewLine),
                            caption,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Checks if list view has content before save procedure starts.
        /// </summary>
        private bool CheckSaveContent()
        {
            // Any one of columns, items or groups is enough to count the list as having content.
            if ((this.listView.Columns.Count > 0) ||
                (this.listView.Items.Count > 0) ||
                (this.listView.Groups.Count > 0))
            {
                return true;
            }
            else
            {
                // ask user if list is empty
                DialogResult result = MessageBox.Show("The list has no content in it." +
                                                      Environment.NewLine + "Save anyway?",
                                                      "Save Content",
                                                      MessageBoxButtons.YesNo,
                                                      MessageBoxIcon.Question);
                return result == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Creates and lays out the child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.listView = new BetterListView.BetterListView();
            this.textBoxContent = new TextBox();
            this.splitButtonSave = new BetterSplitButton.BetterSplitButton();
            this.contextMenuStripSave = new ContextMenuStrip(this.components);
            this.toolStripMenuItemSaveXml = new ToolStripMenuItem();
            this.toolStripMenuItemSaveBinary = new ToolStripMenuItem();
            this.toolStripMenuItemSaveFile = new ToolStripMenuItem();
            this.label1 = new Label();
            this.label2 = new Label();
            this.splitButtonLoad = new BetterSplitButton.BetterSplitButton();
            this.contextMenuStripLoad = new ContextMenuStrip(this.components);
            this.toolStripMenuItemLoadControl = new ToolStripMenuItem();
            this.toolStripMenuItemLoadFile = new ToolStripMenuItem();
            ((ISupportInitialize)this.listView).BeginInit();
            this.contextMenuStripSave.SuspendLayout();
            this.contextMenuStripLoad.SuspendLayout();
            this.SuspendLayout();

            // listView
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.listView.Location = new Point(0, 24);
            this.listView.Name = "listView";
            this.listView.Size = new Size(320, 272);
            this.listView.TabIndex = 0;

            // textBoxContent
            this.textBoxContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBoxContent.BackColor = SystemColors.Window;
            this.textBoxContent.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.textBoxContent.Location = new Point(336, 24);
            this.textBoxContent.Multiline = true;
            this.textBoxContent.Name = "textBoxContent";
            this.textBoxContent.ReadOnly = true;
            this.textBoxContent.ScrollBars = ScrollBars.Vertical;
            this.textBoxContent.Size = new Size(320, 272);
            this.textBoxContent.TabIndex = 1;

            // splitButtonSave
            this.splitButtonSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.splitButtonSave.ContextMenuStrip = this.contextMenuStripSave;
            this.splitButtonSave.Location = new Point(0, 312);
            this.splitButtonSave.Name = "splitButtonSave";
            this.splitButtonSave.Size = new Size(160, 48);
            this.splitButtonSave.TabIndex = 5;
            this.splitButtonSave.Text = "Save";
            this.splitButtonSave.Click += this.SplitButtonSaveOnClick;

            // contextMenuStripSave
            this.contextMenuStripSave.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripMenuItemSaveXml,
                this.toolStripMenuItemSaveBinary,
                this.toolStripMenuItemSaveFile
            });
            this.contextMenuStripSave.Name = "contextMenuStrip1";
            this.contextMenuStripSave.Size = new Size(153, 92);

            // toolStripMenuItemSaveXml
            this.toolStripMenuItemSaveXml.Name = "toolStripMenuItemSaveXml";
            this.toolStripMenuItemSaveXml.Size = new Size(152, 22);
            this.toolStripMenuItemSaveXml.Text = "Save to XML";
            this.toolStripMenuItemSaveXml.Click += this.ToolStripMenuItemSaveXmlOnClick;

            // toolStripMenuItemSaveBinary
            this.toolStripMenuItemSaveBinary.Name = "toolStripMenuItemSaveBinary";
            this.toolStripMenuItemSaveBinary.Size = new Size(152, 22);
            this.toolStripMenuItemSaveBinary.Text = "Save to binary";
            this.toolStripMenuItemSaveBinary.Click += this.ToolStripMenuItemSaveBinaryOnClick;

            // toolStripMenuItemSaveFile
            this.toolStripMenuItemSaveFile.Name = "toolStripMenuItemSaveFile";
            this.toolStripMenuItemSaveFile.Size = new Size(152, 22);
            this.toolStripMenuItemSaveFile.Text = "Save to file...";
            this.toolStripMenuItemSaveFile.Click += this.ToolStripMenuItemSaveFileOnClick;

            // label1
            this.label1.Location = new Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(320, 23);
            this.label1.TabIndex = 9;
            this.label1.Text = "Better ListView with some content:";

            // label2
            this.label2.Location = new Point(336, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(320, 23);
            this.label2.TabIndex = 10;
            this.label2.Text = "Stored content data:";

            // splitButtonLoad
            this.splitButtonLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.splitButtonLoad.ContextMenuStrip = this.contextMenuStripLoad;
            this.splitButtonLoad.Location = new Point(176, 312);
            this.splitButtonLoad.Name = "splitButtonLoad";
            this.splitButtonLoad.Size = new Size(144, 48);
            this.splitButtonLoad.TabIndex = 11;
            this.splitButtonLoad.Text = "Load";
            this.splitButtonLoad.Click += this.SplitButtonLoadOnClick;

            // contextMenuStripLoad
            this.contextMenuStripLoad.Items.AddRange(new ToolStripItem[]
            {
                this.toolStripMenuItemLoadControl,
                this.toolStripMenuItemLoadFile
            });
            this.contextMenuStripLoad.Name = "contextMenuStripLoad";
            this.contextMenuStripLoad.Size = new Size(159, 70);

            // toolStripMenuItemLoadControl
            this.toolStripMenuItemLoadControl.Name = "toolStripMenuItemLoadControl";
            this.toolStripMenuItemLoadControl.Size = new Size(158, 22);
            this.toolStripMenuItemLoadControl.Text = "Load from control";
            this.toolStripMenuItemLoadControl.Click += this.ToolStripMenuItemLoadControlOnClick;

            // toolStripMenuItemLoadFile
            this.toolStripMenuItemLoadFile.Name = "toolStripMenuItemLoadFile";
            this.toolStripMenuItemLoadFile.Size = new Size(158, 22);
            this.toolStripMenuItemLoadFile.Text = "Load from file...";
            this.toolStripMenuItemLoadFile.Click += this.ToolStripMenuItemLoadFileOnClick;

            // SaveLoadSampleContentControl
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.splitButtonLoad);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.splitButtonSave);
            this.Controls.Add(this.textBoxContent);
            this.Controls.Add(this.listView);
            this.Name = "SaveLoadSampleContentControl";
            this.Size = new Size(656, 360);
            ((ISupportInitialize)this.listView).EndInit();
            this.contextMenuStripSave.ResumeLayout(false);
            this.contextMenuStripLoad.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Private methods
    }
}
