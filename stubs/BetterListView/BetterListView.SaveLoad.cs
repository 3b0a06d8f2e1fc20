// Part of the stand-in for the outside list-view library, written from how the samples call it.
// The list-view control, save/load part: content to and from XML or binary, and Clear().
// Saving and loading are still placeholders.
using System;
using System.IO;
using System.Xml;

namespace ComponentOwl.BetterListView
{
    public partial class BetterListView
    {
        public void SaveContentXml(XmlWriter writer)
        {
            throw new NotImplementedException("Saving content is not implemented yet.");
        }

        public void SaveContentXml(string path)
        {
            throw new NotImplementedException("Saving content is not implemented yet.");
        }

        public void SaveContentBinary(Stream stream)
        {
            throw new NotImplementedException("Saving content is not implemented yet.");
        }

        public void SaveContentBinary(string path)
        {
            throw new NotImplementedException("Saving content is not implemented yet.");
        }

        public void LoadContentXml(XmlReader reader)
        {
            throw new NotImplementedException("Loading content is not implemented yet.");
        }

        public void LoadContentXml(string path)
        {
            throw new NotImplementedException("Loading content is not implemented yet.");
        }

        public void LoadContentBinary(Stream stream)
        {
            throw new NotImplementedException("Loading content is not implemented yet.");
        }

        public void LoadContentBinary(string path)
        {
            throw new NotImplementedException("Loading content is not implemented yet.");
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
    }
}
