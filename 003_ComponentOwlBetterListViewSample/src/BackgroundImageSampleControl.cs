/*
 * Builds the background image sample: a BetterListView with an embedded picture as its background
 * and recipe ingredients as items. It is paired with a BackgroundImageOptionsControl that edits
 * the same list instance.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ComponentOwl.BetterListView;
using ComponentOwl.Samples;

namespace ComponentOwl.BetterListViewSamplesExplorer
{
    [ToolboxItem(false)]
    internal sealed class BackgroundImageSampleControl : BetterListViewSampleControl
    {
        private const string PathImage = "ComponentOwl.BetterListViewSamplesExplorer.Controls.BackgroundImageSampleControl.Resources.background.png";

        public BackgroundImageSampleControl()
        {
            var listView = new BetterListView.BetterListView();

            listView.BeginUpdate();

            // GetManifestResourceStream returns null if no resource has exactly this name. The
            // stream is left open because an image loaded with Image.FromStream needs its stream
            // for the image's lifetime.
            Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(PathImage);
            listView.BackgroundImage = Image.FromStream(stream, false, true);
            // The SmallIcon assignment further down replaces this View before EndUpdate.
            listView.View = BetterListViewView.List;

            listView.Items.Add("groundnut oil");
            listView.Items.Add("1 tsp mustard seeds");
            listView.Items.Add("20 curry leaves ");
            listView.Items.Add("6 shallots, finely sliced");
            listView.Items.Add("4 garlic cloves, finely sliced");
            listView.Items.Add("1 x 2.5cm piece of ginger, finely sliced");
            listView.Items.Add("1 green chilli, finely sliced");
            listView.Items.Add("1 tbsp chilli powder");
            listView.Items.Add("1 tsp turmeric");
            listView.Items.Add("750g firm white fish cut into chunks");
            listView.Items.Add("1 x 400ml tin coconut milk");
            listView.Items.Add("1 x 400g tin of chopped tomatoes");
            listView.Items.Add("chopped coriander, basmati rice and naan bread");
            listView.AutoSizeItemsInDetailsView = true;

            listView.Font = WinFormsUtils.CreateFont(12);

            listView.View = BetterListViewView.SmallIcon;

            listView.EndUpdate();

            // The options control is built after EndUpdate and receives this same list. Its
            // constructor therefore applies its own default alignment, layout and opacity on top
            // of the list.
            SetControls(listView, null, new BackgroundImageOptionsControl(listView));
        }
    }
}
