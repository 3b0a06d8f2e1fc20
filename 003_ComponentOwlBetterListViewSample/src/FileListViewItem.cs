/*
 * A list item that carries a file system path and whether it is a folder; the constructor also
 * sets the image and text the control shows for it.
 */
using System.Drawing;
using ComponentOwl.BetterListView;

namespace ComponentOwl.BetterListViewSamplesExplorer {
  internal sealed class FileListViewItem : BetterListViewItem {
    private readonly string path;
    private readonly bool isFolder;

    public string Path {
      get { return path; }
    }
    public bool IsFolder {
      get { return isFolder; }
    }

    public FileListViewItem(Image image, string text, string path, bool isFolder) {
      this.path = path;
      this.isFolder = isFolder;
      this.Image = image;
      this.Text = text;
    }
  }
}
