// Stand-in for SharePoint lists: a list holds items; an item holds its columns and, in a
// document library, its file, kept on disk.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.SharePoint
{
    public class SPList
    {
        public SPList(string title)
        {
            Items = new List<SPListItem>();
        }

        public List<SPListItem> Items { get; private set; }

        public SPListItem AddItem()
        {
            SPListItem item = new SPListItem();
            Items.Add(item);
            return item;
        }
    }

    public class SPListItem
    {
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        internal SPListItem() { }

        public SPFile File { get; set; }

        public object this[string fieldName]
        {
            get { object value; return fields.TryGetValue(fieldName, out value) ? value : null; }
            set { fields[fieldName] = value; }
        }
    }

    public class SPFile
    {
        public SPFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public Stream OpenBinaryStream()
        {
            return System.IO.File.OpenRead(Path);
        }
    }

    // What SharePoint hands a workflow when it starts on an item.
    public class SPWorkflowActivationProperties
    {
        public Guid WorkflowId { get; set; }
        public SPListItem Item { get; set; }
        public SPList HistoryList { get; set; }
    }
}
