/*
 * A folder tree built on the list control. Its roots are a desktop item, holding four special
 * folders, and one item per drive; child directories are read from disk only when an item is
 * selected, expanded or walked through. Setting SelectedDirectory walks the tree one path segment
 * at a time through Drill, first from the desktop's folders and then from the drive roots, and
 * selects the default drive when nothing ends up selected. The isUpdating flag is set around bulk
 * changes so the selection, expand and collapse handlers skip their own loading and events.
 * RefreshTree rebuilds the roots and replays the old expansion state; Renew compares expanded
 * items with the disk and rebuilds the whole tree on any difference or error.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ComponentOwl.BetterListView;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ComponentOwl.BetterListViewSamplesExplorer {
  internal sealed class FolderListView : BetterListView.BetterListView {
    /// <summary>
    /// AddStrip cuts this embedded image into 16-pixel-wide images, and UpdateItemIcon uses the
    /// FolderIcon values as indexes into them, so the order of images in the strip must follow
    /// those values.
    /// </summary>
    private const string PathImageList = "ComponentOwl.BetterListViewSamplesExplorer.Controls.FileExplorerSampleControl.Resources.Strip.FolderView.png";
    private PathChangedDelegate directoryChanged;
    /// <summary>
    /// True while the tree is rebuilt or walked in code; the overridden handlers return early then,
    /// so they neither load folders nor raise DirectoryChanged.
    /// </summary>
    private bool isUpdating;
    /// <summary>
    /// Chooses whether Drill first walks from the desktop's folders (true) or only from the drive
    /// roots (false); it is taken from the last selected item, so RefreshTree re-drills the
    /// selection by the same route.
    /// </summary>
    private bool lastVirtual;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public FolderListViewItem SelectedFolderListViewItem {
      get {
        return this.SelectedItems.Count != 0 ? (FolderListViewItem) this.SelectedItems[0] : null;
      }
      set {
        this.BeginUpdate();
        this.SelectedItems.Clear();
        value.Selected = true;
        this.EndUpdate();
      }
    }
    /// <summary>
    /// With check boxes on, this lists every checked item at any depth, parents before their
    /// children; without them it is the selected path alone, or an empty list.
    /// </summary>
    public ReadOnlyCollection<string> SelectedDirectories {
      get {
        List<string> directories = new List<string>();
        if (this.CheckBoxes != BetterListViewCheckBoxes.None) {
          this.GetSelectedDirectories(this.Items, ref directories);
        }
        else if (!string.IsNullOrEmpty(this.SelectedDirectory)) {
          directories.Add(this.SelectedDirectory);
        }
        return directories.AsReadOnly();
      }
    }
    public string SelectedDirectory {
      get {
        FolderListViewItem item = this.SelectedFolderListViewItem;
        return item != null ? item.FullPath : null;
      }
      // First tries the desktop route; if Drill fails, it retries from the drive roots. Drill
      // succeeds at once when the path is already selected, and the event below is still raised
      // whenever an item is selected afterwards.
      set {
        this.isUpdating = true;
        this.BeginUpdate();
        this.lastVirtual = true;
        if (!this.Drill(value)) {
          this.lastVirtual = false;
          this.Drill(value);
        }
        this.EndUpdate();
        this.isUpdating = false;

        FolderListViewItem item = this.SelectedFolderListViewItem;
        if (item != null && this.directoryChanged != null) {
          this.directoryChanged(item.FullPath);
        }
      }
    }

    /// <summary>
    /// The desktop item plus one item per logical drive; a mismatch with Items.Count means the
    /// drive list has changed.
    /// </summary>
    private int RootItemCount {
      get { return Directory.GetLogicalDrives().Length + 1; }
    }

    private string DefaultDrivePath {
      // The root of the assembly location: a location on drive C gives "C:\", on Unix "/".
      get { return Path.GetPathRoot(Assembly.GetAssembly(this.GetType()).Location); }
    }

    public event PathChangedDelegate DirectoryChanged {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        this.directoryChanged += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        this.directoryChanged -= value;
      }
    }

    public FolderListView() {
      // In the designer the constructor stops here, so no images or items are loaded at design
      // time.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        return;
      base.BeginUpdate();

      this.HideSelection = false;
      this.LayoutItemsDetails.ElementInnerPadding = new Padding(1);
      this.LayoutItemsDetails.ImagePadding = new Padding(0);
      this.MultiSelect = false;

      ImageList imageList = new ImageList();
      imageList.ColorDepth = ColorDepth.Depth32Bit;
      imageList.ImageSize = new Size(16, 16);
      this.ImageList = imageList;
      this.ImageList.Images.AddStrip(Image.FromStream(Assembly.GetAssembly(this.GetType()).GetManifestResourceStream(PathImageList)));
      this.EndUpdate(true);

      // Nothing is selected yet, so this builds the roots and then selects the default drive.
      this.RefreshTree();
    }

    public void Renew() {
      // A changed drive count always needs a full rebuild. Otherwise each expanded root is
      // compared with the disk, and Renew returns true once it has rebuilt the tree.
      if (this.Items.Count != this.RootItemCount) {
        this.RefreshTree();
        return;
      }

      // A full rebuild replaces the roots, so the walk stops there.
      foreach (FolderListViewItem root in this.Items) {
        if (root.IsExpanded && this.Renew(root)) {
          return;
        }
      }
    }
    /// <summary>
    /// Keeps the selected path and the old roots, builds new roots, replays the old expansion onto
    /// roots whose text matches exactly, then selects the old path again. For example, if drive
    /// "E:\" was removed, its old root finds no match, the old path under it cannot be walked, and
    /// the default drive is selected if nothing is selected then.
    /// </summary>
    public void RefreshTree() {
      this.isUpdating = true;
      this.BeginUpdate();

      string selectedPath = string.Empty;
      FolderListViewItem item = this.SelectedFolderListViewItem;
      if (item != null) {
        selectedPath = item.FullPath;
      }
      // The old roots are copied before RecreateRootItems clears Items, because their children
      // hold the expansion state that is replayed below.
      FolderListViewItem[] oldItems = null;
      if (this.Items.Count != 0) {
        oldItems = new FolderListViewItem[this.Items.Count];
        for (int i = 0; i < oldItems.Length; i++) {
          oldItems[i] = (FolderListViewItem) this.Items[i];
        }
      }

      this.RecreateRootItems(true);

      if (oldItems != null) {
        foreach (FolderListViewItem root in this.Items) {
          for (int i = 0; i < oldItems.Length; i++) {
            if (string.Equals(root.Text, oldItems[i].Text, StringComparison.Ordinal)) {
              this.RefreshTree(oldItems[i], root);
            }
          }
        }
      }

      if (selectedPath.Length != 0) {
        this.Drill(selectedPath, false);
      }
      else {
        this.SelectDefaultDrive();
      }

      this.EndUpdate();
      this.isUpdating = false;
    }

    protected override void OnDoubleClick(EventArgs e) {
      base.OnDoubleClick(e);

      // Toggles only items whose children are already loaded; the mouse position is turned into
      // client coordinates to find the item under the cursor.
      BetterListViewItem item = this.GetItemAt(this.PointToClient(Control.MousePosition));
      if (item != null && item.ChildItems.Count != 0) {
        item.IsExpanded = !item.IsExpanded;
      }
    }
    protected override void OnSelectedItemsChanged(BetterListViewSelectedItemsChangedEventArgs eventArgs) {
      base.OnSelectedItemsChanged(eventArgs);

      // Selections made in code during a rebuild or walk are ignored here.
      if (this.isUpdating || eventArgs.SelectedItemsNew.Count == 0)
        return;

      FolderListViewItem item = (FolderListViewItem) eventArgs.SelectedItemsNew[0];
      string path = item.FullPath;
      // The drive is taken from the first character of the path, so every item path is expected to
      // start with a drive letter, or with the root "/" on Unix.
      DriveInfo info = new DriveInfo(path[0].ToString());
      // A drive without media, such as an empty disc drive, is not ready; the user is told, and no
      // folders are read and no event is raised.
      if (!info.IsReady) {
        MessageBox.Show("Drive is not ready.", "Change Directory", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return;
      }

      this.lastVirtual = item.IsVirtual;

      bool invoke = true;
      // A drive or desktop root reads its folders when it is selected while collapsed or still
      // empty. If the read fails with an access or IO error, AddDirectories returns false and the
      // event is not raised.
      if (this.IsRootItem(item)) {
        if (item.ChildItems.Count == 0 || !item.IsExpanded) {
          base.BeginUpdate();
          this.UpdateItemIcon(item);
          invoke = this.AddDirectories(item);
          base.EndUpdate();
        }
      }
      if (invoke && this.directoryChanged != null) {
        // Only these four user actions raise the event; other selection changes, such as arrow
        // keys, do not, and selections made in code raise it through the SelectedDirectory setter.
        if (eventArgs.SelectionChangeMode == BetterListViewSelectionChangeMode.LeftMouseClick ||
            eventArgs.SelectionChangeMode == BetterListViewSelectionChangeMode.SpaceKey ||
            eventArgs.SelectionChangeMode == BetterListViewSelectionChangeMode.EnterKey ||
            eventArgs.SelectionChangeMode == BetterListViewSelectionChangeMode.CheckBoxClick) {
          this.directoryChanged(item.FullPath);
        }
      }
    }
    protected override void OnItemExpand(BetterListViewItemExpandEventArgs eventArgs) {
      base.OnItemExpand(eventArgs);
      if (this.isUpdating)
        return;
      FolderListViewItem item = (FolderListViewItem) eventArgs.Item;
      base.BeginUpdate();
      bool reloaded = false;
      // The children are read again when their count differs from the disk, for example 2 loaded
      // and 3 on disk, or, below, when any loaded child no longer exists.
      if (item.ChildItems.Count != Directory.GetDirectories(item.FullPath).Length) {
        this.UpdateItemIcon(item);
        this.AddDirectories(item);
        reloaded = true;
      }
      if (!reloaded) {
        foreach (FolderListViewItem child in item.ChildItems) {
          if (!Directory.Exists(child.FullPath)) {
            this.UpdateItemIcon(item);
            this.AddDirectories(item);
            break; 
          }
        }
      }
      // Each child's own subfolders are loaded too, so they are present before the user expands
      // that child.
      foreach (FolderListViewItem child in item.ChildItems) {
        this.UpdateItemIcon(child);
        this.AddDirectories(child);
      }

      base.EndUpdate();
    }
    protected override void OnItemCollapse(BetterListViewItemCollapseEventArgs eventArgs) {
      base.OnItemCollapse(eventArgs);
      if (this.isUpdating)
        return;

      base.BeginUpdate();
      // Children that are collapsed drop their loaded subfolders, which OnItemExpand reads again
      // the next time their parent opens; expanded children keep theirs.
      foreach (FolderListViewItem child in eventArgs.Item.ChildItems) {
        if (child.ChildItems.Count != 0 && !child.IsExpanded) {
          child.ChildItems.Clear();
        }
      }
      base.EndUpdate();
    }
    protected override void OnMouseDown(MouseEventArgs mea) {
      // Makes sure an item is selected before the base class handles the click.
      if (this.SelectedFolderListViewItem == null) {
        this.SelectDefaultDrive();
      }
      base.OnMouseDown(mea);
      this.Focus();
    }

    private void GetSelectedDirectories(BetterListViewItemCollection items, ref List<string> directories) {
      if (items == null || items.Count == 0) {
        return;
      }
      // Walks the tree depth first, adding a checked item before its descendants.
      foreach (FolderListViewItem item in items) {
        if (item.Checked) {
          directories.Add(item.FullPath);
        }
        this.GetSelectedDirectories(item.ChildItems, ref directories);
      }
    }

    /// <summary>
    /// Returns true only after calling RefreshTree, which replaces every item, so callers must stop
    /// walking the old collections at once. A missing folder, a changed child count, or an access
    /// or IO error all lead to a rebuild; collapsed items and items without loaded children are not
    /// checked further.
    /// </summary>
    private bool Renew(FolderListViewItem item) {
      this.UpdateItemIcon(item);
      try {
        if (!Directory.Exists(item.FullPath)) {
          this.RefreshTree();
          return true;
        }
        if (item.ChildItems.Count != Directory.GetDirectories(item.FullPath).Length) {
          this.RefreshTree();
          return true;
        }
        if (item.ChildItems.Count == 0 || !item.IsExpanded)
          return false;

        foreach (FolderListViewItem child in item.ChildItems) {
          if (this.Renew(child)) {
            return true;
          }
        }
      }
      catch (UnauthorizedAccessException) {
        this.RefreshTree();
        return true;
      }
      catch (IOException) {
        this.RefreshTree();
        return true;
      }
      return false;
    }

    private bool Drill(string path) {
      FolderListViewItem item = this.SelectedFolderListViewItem;
      // Succeeds without any work when the path is already the selected one.
      return (item != null && item.FullPath == path) || this.Drill(path, true);
    }
    /// <summary>
    /// Returns true when the path was selected. With refresh set, the walk runs inside isUpdating
    /// and an update block, and RefreshTree then rebuilds the tree and selects the path again; an
    /// empty path only falls back to the default drive.
    /// </summary>
    private bool Drill(string path, bool refresh) {
      if (string.IsNullOrEmpty(path)) {
        if (this.SelectedFolderListViewItem == null) {
          this.SelectDefaultDrive();
        }
        return false;
      }

      if (refresh) {
        this.isUpdating = true;
        base.BeginUpdate();
      }

      #region Virtual
      bool selected = false;
      // The containers are the desktop item and its four special folders. The first one whose
      // normalized path occurs in the target is used: equal lengths select it, or else that many
      // leading characters are cut from the target and the rest is walked. For example, container
      // path P and target P plus "\Trips\Rome" leave "\Trips\Rome", walked as "Trips" then "Rome".
      if (this.lastVirtual) {
        path = IOUtils.NormalizePath(path, true, false);

        List<FolderListViewItem> containers = new List<FolderListViewItem>();
        containers.Add((FolderListViewItem) this.Items[0]);
        foreach (FolderListViewItem item in this.Items[0].ChildItems) {
          containers.Add(item);
        }

        BetterListViewItemCollection items = null;
        foreach (FolderListViewItem item in containers) {
          string itemPath = IOUtils.NormalizePath(item.FullPath, true, false);
          if (path.IndexOf(itemPath) >= 0) {
            if (path.Length == itemPath.Length) {
              this.SelectedFolderListViewItem = item;
              selected = true;
              break;
            }
            else {
              if (item.ChildItems.Count == 0) {
                this.AddDirectories(item);
              }
              items = item.ChildItems;
              path = path.Remove(0, itemPath.Length);
              break;
            }
          }
        }
        // No container matched, so this returns false; the SelectedDirectory setter then retries
        // from the drive roots.
        if (!selected && items == null) {
          if (refresh) {
            this.EndUpdate();
            this.isUpdating = false;
          }
          if (this.SelectedFolderListViewItem == null) {
            this.SelectDefaultDrive();
          }
          return false;
        }

        if (path.Length != 0 && items != null) {
          // Empty segments are dropped below, so doubled or leading separators do not count as
          // names.
          string[] splitted = path.Split(new char[] { Path.PathSeparator, Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
          List<string> list = new List<string>();
          foreach (string text in splitted) {
            if (text.Length != 0) {
              list.Add(text);
            }
          }
          splitted = list.ToArray();

          for (int i = 0; i < splitted.Length; i++) {
            int index = -1;
            // Names are compared without case, and the loop does not stop at a match, so if two
            // children differ only in case the last one is used.
            for (int j = 0; j < items.Count; j++) {
              if (string.Equals(items[j].Text.ToUpperInvariant(), splitted[i].ToUpperInvariant(), StringComparison.Ordinal)) {
                index = j;
              }
            }
            if (index == -1) {
              if (refresh) {
                this.EndUpdate();
                this.isUpdating = false;
              }
              if (this.SelectedFolderListViewItem == null) {
                this.SelectDefaultDrive();
              }
              return false;
            }

            // The last segment is selected; each earlier one has its folders loaded if needed and
            // is expanded, so the chosen item ends up visible.
            if (i == splitted.Length - 1) {
              this.SelectedFolderListViewItem = (FolderListViewItem) items[index];
              selected = true;
            }
            else {
              if (items[index].ChildItems.Count == 0) {
                this.AddDirectories((FolderListViewItem) items[index]);
              }
              items[index].IsExpanded = true;
              items = items[index].ChildItems;
            }
          }
        }
      }
      #endregion Virtual

      #region Non-Virtual
      if (!selected) {
        // The volume separator is split out too, so "C:\Users" becomes "C" and "Users" and the
        // first segment is matched by drive letter. A Unix path keeps its root "/" as the first
        // segment, so "/home" becomes "/" and "home".
        string[] splitted = path.Split(new char[] { Path.PathSeparator, Path.VolumeSeparatorChar, Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });
        List<string> list = new List<string>();
        if (Path.DirectorySeparatorChar == '/' && path.StartsWith("/")) list.Add("/");
        foreach (string text in splitted) {
          if (text.Length != 0) {
            list.Add(text);
          }
        }
        splitted = list.ToArray();

        // The roots are rebuilt only if the drive count changed, and the walk starts from them.
        this.RecreateRootItems(false);
        BetterListViewItemCollection items = this.Items;

        for (int i = 0; i < splitted.Length; i++) {
          int index = -1;
          if (i == 0) {
            for (int j = 0; j < items.Count; j++) {
              // Roots are matched on their first character only, which for drive roots is the
              // drive letter; a Unix root must match "/" whole, as mount points also start with it.
              char firstChar = items[j].Text[0];
              if (string.Equals(firstChar.ToString().ToUpperInvariant(), splitted[i][0].ToString().ToUpperInvariant(), StringComparison.Ordinal) && (firstChar != '/' || items[j].Text == splitted[i])) {
                index = j;
                break;
              }
            }
          }
          else {
            for (int j = 0; j < items.Count; j++) {
              if (string.Equals(items[j].Text.ToUpperInvariant(), splitted[i].ToUpperInvariant(), StringComparison.Ordinal)) {
                index = j;
                break;
              }
            }
          }
          if (index == -1) {
            if (refresh) {
              this.EndUpdate();
              this.isUpdating = false;
            }
            if (this.SelectedFolderListViewItem == null) {
              this.SelectDefaultDrive();
            }
            return false;
          }

          // The last segment is selected, and each earlier one is loaded if needed and expanded,
          // as in the desktop walk.
          if (i == splitted.Length - 1) {
            this.SelectedFolderListViewItem = (FolderListViewItem) items[index];
          }
          else {
            if (items[index].ChildItems.Count == 0) {
              this.AddDirectories((FolderListViewItem) items[index]);
            }
            items[index].IsExpanded = true;
            items = items[index].ChildItems;
          }
        }
      }
      #endregion Non-Virtual

      // With refresh, RefreshTree rebuilds the tree and selects the path again; without it, the
      // result depends on whether anything ended up selected.
      if (refresh) {
        this.RefreshTree();
        this.EndUpdate();
        this.isUpdating = false;
      }
      else if (this.SelectedFolderListViewItem == null) {
        this.SelectDefaultDrive();
        return false;
      }
      return true;
    }
    /// <summary>
    /// Matches a root's text with the root of the assembly's path, ignoring case; for example,
    /// "C:\" matches the drive item named "C:\". If no root matches, nothing is selected.
    /// </summary>
    private void SelectDefaultDrive() {
      foreach (FolderListViewItem root in this.Items) {
        if (string.Equals(root.Text.ToUpperInvariant(), this.DefaultDrivePath.ToUpperInvariant(), StringComparison.Ordinal)) {
          if (root.ChildItems.Count == 0) {
            this.AddDirectories(root);
          }
          this.SelectedFolderListViewItem = root;
          break;
        }
      }
    }

    private bool IsRootItem(FolderListViewItem item) {
      // A root is recognised by its icon, not by its position: RecreateRootItems gives drive and
      // desktop items these icons, while folders read from disk get the directory icons.
      return item.Icon == FolderIcon.RemovableDisk1 ||
          item.Icon == FolderIcon.RemovableDisk2 ||
          item.Icon == FolderIcon.LocalDisk ||
          item.Icon == FolderIcon.NetworkDrive ||
          item.Icon == FolderIcon.CompactDisk ||
          item.Icon == FolderIcon.RamDisk ||
          item.Icon == FolderIcon.Desktop;
    }
    private void RecreateRootItems(bool forced) {
      // Without forced, the roots are kept unless the drive count changed.
      if (!forced && this.RootItemCount == this.Items.Count)
        return;
      this.Items.Clear();
      // The desktop is always the first root, which the desktop walk in Drill reads as Items[0].
      FolderListViewItem desktop = new FolderListViewItem(Environment.SpecialFolder.DesktopDirectory, FolderIcon.Desktop);
      desktop.ChildItems.AddRange(new FolderListViewItem[]{
        new FolderListViewItem(Environment.SpecialFolder.Favorites, FolderIcon.Favorites),
        new FolderListViewItem(Environment.SpecialFolder.MyMusic, FolderIcon.MyMusic),
        new FolderListViewItem(Environment.SpecialFolder.MyPictures, FolderIcon.MyPictures),
        new FolderListViewItem(Environment.SpecialFolder.Personal, FolderIcon.Personal)
      });
      this.Items.Add(desktop);

      DriveInfo[] drives = DriveInfo.GetDrives();
      foreach (DriveInfo drive in drives) {
        FolderIcon icon;
        switch (drive.DriveType) {
          case DriveType.Removable:
            // A removable drive whose name contains "A" gets the first removable icon: "A:\" gives
            // RemovableDisk1, and "E:\" gives RemovableDisk2.
            icon = (drive.Name.ToUpperInvariant().IndexOf("A") >= 0) ? FolderIcon.RemovableDisk1 : FolderIcon.RemovableDisk2;
            break;
          case DriveType.Network:
            icon = FolderIcon.NetworkDrive;
            break;
          case DriveType.CDRom:
            icon = FolderIcon.CompactDisk;
            break;
          case DriveType.Ram:
            icon = FolderIcon.RamDisk;
            break;
          default:
            icon = FolderIcon.LocalDisk;
            break;
        }
        this.Items.Add(new FolderListViewItem(drive.Name, icon, icon));
      }
    }
    private void RefreshTree(FolderListViewItem oldItem, FolderListViewItem newItem) {
      // A root that never loaded children is left unloaded in the new tree.
      if (oldItem != null && this.IsRootItem(oldItem) && oldItem.ChildItems.Count == 0)
        return;
      this.UpdateItemIcon(newItem);
      this.AddDirectories(newItem);
      if (oldItem != null && oldItem.ChildItems.Count != 0 && oldItem.IsExpanded && newItem.ChildItems.Count != 0) {
        List<FolderListViewItem> oldItems = new List<FolderListViewItem>();
        foreach (FolderListViewItem item in oldItem.ChildItems) {
          oldItems.Add(item);
        }

        int index;
        // Each new child is looked up among the old children with BinarySearch under the items'
        // default ordering; a match replays that old child's state recursively, and a new folder
        // only has its own subfolders loaded.
        foreach (FolderListViewItem child in newItem.ChildItems) {
          index = oldItems.BinarySearch(child);
          if (index >= 0 && index < oldItems.Count) {
            this.RefreshTree(oldItems[index], child);
          }
          else {
            this.AddDirectories(child);
          }
        }

        if (oldItem.IsExpanded) {
          newItem.IsExpanded = true;
        }
      }
    }
    private bool AddDirectories(FolderListViewItem item) {
      // The desktop item keeps its four special folders and is never read from disk.
      if (item.IsSpecialNode && item.SpecialFolder == Environment.SpecialFolder.DesktopDirectory) {
        return true;
      }
      System.Collections.ArrayList childrenList = new System.Collections.ArrayList();
      // The children are cleared before the read, so on an access or IO error the item is left
      // with no children and false is returned.
      item.ChildItems.Clear();
      string[] paths;
      try {
        paths = Directory.GetDirectories(item.FullPath);
      }
      catch (UnauthorizedAccessException) {
        return false;
      }
      catch (IOException) {
        return false;
      }
      // The folder paths are sorted, so children are added in sorted order with the closed and
      // open folder icons.
      Array.Sort(paths);

      foreach (string path in paths) {
        int index = childrenList.BinarySearch(Path.GetFileName(path));
        if (index >= 0 && index < childrenList.Count) {
          item.ChildItems.Add((FolderListViewItem) childrenList[index]);
        }
        else {
          FolderListViewItem child = new FolderListViewItem(Path.GetFileName(path), FolderIcon.DirectoryClosed, FolderIcon.DirectoryOpened);
          item.ChildItems.Add(child);
          this.UpdateItemIcon(child);
        }
      }

      return true;
    }
    private void UpdateItemIcon(FolderListViewItem node) {
      // Roots and special folders keep the image they were given; other folders show their
      // expanded icon while open and their normal icon otherwise.
      if (this.IsRootItem(node) || node.IsSpecialNode)
        return;
      node.ImageIndex = (int) (node.IsExpanded ? node.IconExpanded : node.Icon);
    }
  }
}
