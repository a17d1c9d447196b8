// Stand-in for SharePoint's server object model, which needs a SharePoint farm: sites, lists
// and items kept in memory while the process runs, with only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        static readonly Dictionary<string, SPWeb> webs = new Dictionary<string, SPWeb>();
        readonly SPWeb _web;

        /// <summary>
        /// An unknown URL quietly creates an empty web in this stub, whereas SharePoint's SPSite
        /// constructor throws when no site exists at the URL.
        /// </summary>
        public SPSite(string url)
        {
            if (!webs.TryGetValue(url, out _web))
                webs[url] = _web = new SPWeb();
        }
        public SPWeb OpenWeb() { return _web; }
        /// <summary>
        /// Dispose does nothing in this stub, unlike SharePoint, where it releases the site's
        /// resources.
        /// </summary>
        public void Dispose() { }
    }

    public class SPWeb : IDisposable
    {
        public SPListTemplateCollection ListTemplates { get; } = new SPListTemplateCollection();
        public SPListCollection Lists { get; } = new SPListCollection();
        public void Dispose() { }
    }

    public class SPListTemplate { }

    public class SPListTemplateCollection
    {
        public SPListTemplate this[string name] { get { return new SPListTemplate(); } }
    }

    public class SPListCollection
    {
        readonly List<SPList> _lists = new List<SPList>();

        public Guid Add(string title, string description, SPListTemplate template)
        {
            SPList list = new SPList() { ID = Guid.NewGuid(), Title = title };
            _lists.Add(list);
            return list.ID;
        }
        public SPList this[string title]
        {
            get { return TryGetList(title) ?? throw new ArgumentException("No list " + title); }
        }
        public SPList TryGetList(string title) { return _lists.Find(list => list.Title == title); }
        public void Delete(Guid id) { _lists.RemoveAll(list => list.ID == id); }
    }

    public class SPList
    {
        public Guid ID { get; internal set; }
        public string Title { get; internal set; }
        internal readonly List<SPListItem> ItemList = new List<SPListItem>();
        public IEnumerable Items { get { return ItemList; } }

        public SPListItem AddItem() { return new SPListItem(this); }
        public SPListItem GetItemById(int id)
        {
            return ItemList.Find(item => item.ID == id) ?? throw new ArgumentException("No item " + id);
        }
    }

    public class SPListItem
    {
        readonly SPList _list;
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        internal SPListItem(SPList list) { _list = list; }
        public int ID { get; private set; }
        public object this[string field]
        {
            get { _values.TryGetValue(field, out object value); return value; }
            set { _values[field] = value; }
        }
        //Items are never deleted here, so the next ID follows the count
        public void Update()
        {
            if (ID != 0)
                return;
            ID = _list.ItemList.Count + 1;
            _list.ItemList.Add(this);
        }
    }
}
