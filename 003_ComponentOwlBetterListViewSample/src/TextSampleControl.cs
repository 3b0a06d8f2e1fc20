using System.ComponentModel;
using System.Windows.Forms;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
	/// <summary>
	/// <para>A sample user control which displays text-rendering capabilities
	/// of the BetterListView.</para>
	/// </summary>
	/// <remarks>
	/// <para>This control displays and allows to customize text-rendering capabilities
	/// of the BetterListView.</para>
	/// </remarks>
	[ToolboxItem(false)]
	internal sealed class TextSampleControl : BetterListViewSampleControl
	{
		/// <summary>
		/// <para>Initializes a new instance of this class.</para>
		/// </summary>
		/// <remarks>
		/// <para>Initializes all components and prepares a working environment.</para>
		/// </remarks>
		public TextSampleControl()
		{
			// The content control is built first because its list view is shared: the options
			// control edits it and SetControls receives it, so all three parts act on one list
			// view instance.
			TextSampleContentControl contentControl = new TextSampleContentControl();
			TextOptionsControl optionsControl = new TextOptionsControl(contentControl.ListView);
			base.SetControls(contentControl.ListView, contentControl, optionsControl);
		}
	}
}
