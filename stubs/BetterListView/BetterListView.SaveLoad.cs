// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, save/load part: content to and from XML or binary, and Clear().
// Both formats carry the same tree: content > columns/groups/items > item > subItem/item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        private const string ContentRoot = "content";

        // Binary content starts with this marker and a format version.
        private static readonly byte[] ContentMagic = Encoding.ASCII.GetBytes("LISTVIEWCONTENT");
        private const int ContentVersion = 1;

        /// <summary>
        /// Writes the columns, groups and items; the writer stays open (the caller closes it).
        /// </summary>
        public void SaveContentXml(XmlWriter writer)
        {
            if (writer.WriteState == WriteState.Start)
            {
                writer.WriteStartDocument();
            }

            this.SaveContentNode().WriteXml(writer);
            writer.Flush();
        }

        public void SaveContentXml(string path)
        {
            using (XmlTextWriter writer = new XmlTextWriter(path, Encoding.UTF8))
            {
                writer.Formatting = Formatting.Indented;
                this.SaveContentXml(writer);
            }
        }

        /// <summary>
        /// Writes the content as bytes of this list's own format; the stream stays open.
        /// </summary>
        public void SaveContentBinary(Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, Encoding.UTF8, true))
            {
                writer.Write(ContentMagic);
                writer.Write(ContentVersion);
                this.SaveContentNode().WriteBinary(writer);
            }
        }

        public void SaveContentBinary(string path)
        {
            using (FileStream stream = File.Create(path))
            {
                this.SaveContentBinary(stream);
            }
        }

        /// <summary>
        /// Replaces the content with the one read; data that is not list content throws and
        /// leaves the list as it was.
        /// </summary>
        public void LoadContentXml(XmlReader reader)
        {
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != ContentRoot)
            {
                throw new InvalidDataException("The XML data is not list content.");
            }

            this.LoadContentNode(ContentNode.ReadXml(reader));
        }

        public void LoadContentXml(string path)
        {
            using (XmlReader reader = XmlReader.Create(path, new XmlReaderSettings { IgnoreWhitespace = true }))
            {
                this.LoadContentXml(reader);
            }
        }

        public void LoadContentBinary(Stream stream)
        {
            using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8, true))
            {
                byte[] magic = reader.ReadBytes(ContentMagic.Length);
                if (!magic.SequenceEqual(ContentMagic) ||
                    reader.ReadInt32() != ContentVersion)
                {
                    throw new InvalidDataException("The binary data is not list content.");
                }

                this.LoadContentNode(ContentNode.ReadBinary(reader));
            }
        }

        public void LoadContentBinary(string path)
        {
            using (FileStream stream = File.OpenRead(path))
            {
                this.LoadContentBinary(stream);
            }
        }

        /// <summary>
        /// Removes all items, groups and columns.
        /// </summary>
        public void Clear()
        {
            this.BeginUpdateInternal();
            try
            {
                this.Items.Clear();
                this.Groups.Clear();
                this.Columns.Clear();
                this.SortList.Clear();
            }
            finally
            {
                this.EndUpdateInternal();
            }
        }

        #region Content tree

        private ContentNode SaveContentNode()
        {
            ContentNode root = new ContentNode(ContentRoot);

            ContentNode columns = root.Add("columns");
            foreach (BetterListViewColumnHeader column in this.Columns)
            {
                columns.Add("column")
                    .Set("text", column.Text)
                    .Set("width", column.Width)
                    .Set("font", column.FontOwn);
            }

            ContentNode groups = root.Add("groups");
            foreach (BetterListViewGroup group in this.Groups)
            {
                groups.Add("group")
                    .Set("header", group.Header)
                    .Set("font", group.FontOwn)
                    .Set("foreColor", group.ForeColor);
            }

            ContentNode items = root.Add("items");
            foreach (BetterListViewItem item in this.Items)
            {
                SaveItem(items, item);
            }

            return root;
        }

        private static void SaveItem(ContentNode parent, BetterListViewItem item)
        {
            ContentNode node = parent.Add("item")
                .Set("group", item.Group != null ? (object)item.Group.Index : null)
                .Set("font", item.FontOwn)
                .Set("foreColor", item.ForeColorOwn)
                .Set("useItemStyleForSubItems", item.UseItemStyleForSubItems)
                .Set("selectable", item.Selectable)
                .Set("allowShowExpandButton", item.AllowShowExpandButton);

            foreach (BetterListViewSubItem subItem in item.SubItems)
            {
                node.Add("subItem")
                    .Set("text", subItem.Text)
                    .Set("font", subItem.FontOwn)
                    .Set("foreColor", subItem.ForeColorOwn)
                    .Set("alignHorizontal", subItem.AlignHorizontal);
            }

            if (item.ChildItemsOrNull != null)
            {
                foreach (BetterListViewItem child in item.ChildItemsOrNull)
                {
                    SaveItem(node, child);
                }
            }
        }

        private void LoadContentNode(ContentNode root)
        {
            this.BeginUpdateInternal();
            try
            {
                this.Clear();

                foreach (ContentNode node in root.Child("columns").Children)
                {
                    BetterListViewColumnHeader column = new BetterListViewColumnHeader(node.Get("text", string.Empty), node.Get("width", BetterListViewColumnHeader.DefaultWidth));
                    column.Font = node.Get<Font>("font", null);
                    this.Columns.Add(column);
                }

                foreach (ContentNode node in root.Child("groups").Children)
                {
                    BetterListViewGroup group = new BetterListViewGroup(node.Get("header", string.Empty));
                    group.Font = node.Get<Font>("font", null);
                    group.ForeColor = node.Get("foreColor", Color.Empty);
                    this.Groups.Add(group);
                }

                foreach (ContentNode node in root.Child("items").Children)
                {
                    BetterListViewItem item = this.Items.Add(LoadItem(node));
                    int groupIndex = node.Get("group", -1);
                    if (groupIndex >= 0)
                    {
                        item.Group = this.Groups[groupIndex];
                    }
                }
            }
            finally
            {
                this.EndUpdateInternal();
            }
        }

        private static BetterListViewItem LoadItem(ContentNode node)
        {
            BetterListViewItem item = new BetterListViewItem();
            item.Font = node.Get<Font>("font", null);
            item.ForeColor = node.Get("foreColor", Color.Empty);
            item.UseItemStyleForSubItems = node.Get("useItemStyleForSubItems", true);
            item.Selectable = node.Get("selectable", true);
            item.AllowShowExpandButton = node.Get("allowShowExpandButton", true);

            int cellIndex = 0;
            foreach (ContentNode child in node.Children)
            {
                if (child.Name == "item")
                {
                    item.ChildItems.Add(LoadItem(child));
                    continue;
                }

                // SubItems[0] is the item's own cell and always exists.
                BetterListViewSubItem subItem = cellIndex++ == 0 ? item.SubItems[0] : new BetterListViewSubItem();
                subItem.Text = child.Get("text", string.Empty);
                subItem.Font = child.Get<Font>("font", null);
                subItem.ForeColor = child.Get("foreColor", Color.Empty);
                subItem.AlignHorizontal = child.Get("alignHorizontal", TextAlignmentHorizontal.Left);
                if (subItem.Item == null)
                {
                    item.SubItems.Add(subItem);
                }
            }

            return item;
        }

        /// <summary>
        /// One element of saved content: a name, attributes (values as invariant converter
        /// strings) and child elements.
        /// </summary>
        private sealed class ContentNode
        {
            private readonly List<KeyValuePair<string, string>> attributes = new List<KeyValuePair<string, string>>();

            public ContentNode(string name)
            {
                this.Name = name;
                this.Children = new List<ContentNode>();
            }

            public string Name { get; private set; }

            public List<ContentNode> Children { get; private set; }

            public ContentNode Add(string name)
            {
                ContentNode child = new ContentNode(name);
                this.Children.Add(child);
                return child;
            }

            /// <summary>
            /// The first child with the given name, or an empty node.
            /// </summary>
            public ContentNode Child(string name)
            {
                return this.Children.Find(child => child.Name == name) ?? new ContentNode(name);
            }

            /// <summary>
            /// Stores a value; null and Color.Empty (nothing set) are left out.
            /// </summary>
            public ContentNode Set(string name, object value)
            {
                if (value != null && !(value is Color && ((Color)value).IsEmpty))
                {
                    string text = TypeDescriptor.GetConverter(value).ConvertToInvariantString(value);
                    this.attributes.Add(new KeyValuePair<string, string>(name, text));
                }

                return this;
            }

            public T Get<T>(string name, T fallback)
            {
                foreach (KeyValuePair<string, string> attribute in this.attributes)
                {
                    if (attribute.Key == name)
                    {
                        return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(attribute.Value);
                    }
                }

                return fallback;
            }

            public void WriteXml(XmlWriter writer)
            {
                writer.WriteStartElement(this.Name);
                foreach (KeyValuePair<string, string> attribute in this.attributes)
                {
                    writer.WriteAttributeString(attribute.Key, attribute.Value);
                }

                foreach (ContentNode child in this.Children)
                {
                    child.WriteXml(writer);
                }

                writer.WriteEndElement();
            }

            /// <summary>
            /// Reads the element the reader is on, with its descendants, and moves past it.
            /// </summary>
            public static ContentNode ReadXml(XmlReader reader)
            {
                ContentNode node = new ContentNode(reader.LocalName);
                bool isEmpty = reader.IsEmptyElement;
                while (reader.MoveToNextAttribute())
                {
                    node.attributes.Add(new KeyValuePair<string, string>(reader.LocalName, reader.Value));
                }

                reader.MoveToElement();
                reader.Read();
                if (isEmpty)
                {
                    return node;
                }

                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        node.Children.Add(ReadXml(reader));
                    }
                    else if (!reader.Read())
                    {
                        throw new XmlException("Unexpected end of the content.");
                    }
                }

                reader.Read();
                return node;
            }

            public void WriteBinary(BinaryWriter writer)
            {
                writer.Write(this.Name);
                writer.Write(this.attributes.Count);
                foreach (KeyValuePair<string, string> attribute in this.attributes)
                {
                    writer.Write(attribute.Key);
                    writer.Write(attribute.Value);
                }

                writer.Write(this.Children.Count);
                foreach (ContentNode child in this.Children)
                {
                    child.WriteBinary(writer);
                }
            }

            public static ContentNode ReadBinary(BinaryReader reader)
            {
                ContentNode node = new ContentNode(reader.ReadString());
                for (int i = reader.ReadInt32(); i > 0; i--)
                {
                    node.attributes.Add(new KeyValuePair<string, string>(reader.ReadString(), reader.ReadString()));
                }

                for (int i = reader.ReadInt32(); i > 0; i--)
                {
                    node.Children.Add(ReadBinary(reader));
                }

                return node;
            }
        }

        #endregion
    }
}
