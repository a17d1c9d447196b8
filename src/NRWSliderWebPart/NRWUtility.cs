/*
 * Helpers shared by the contribute and retrieve classes: one opens a list by site URL and title,
 * the other maps a list item's fields onto the news model.
 */
using System;
using Microsoft.SharePoint;
using NRWSliderWebPart.Model;

namespace NRWSliderWebPart
{
    public class NRWUtility
    {
        //The site stays open, as the caller keeps the list
        public SPList GetSPList(string url, string listName)
        {
            SPList list = new SPSite(url).OpenWeb().Lists.TryGetList(listName);
            // A missing list becomes an exception naming both the list and the URL, so callers
            // never receive null.
            if (list == null)
                throw new Exception("The list " + listName + " does not exist at " + url);
            return list;
        }

        /// <summary>
        /// Each field is cast to string, so a field holding another type throws
        /// InvalidCastException, while a null field stays null.
        /// </summary>
        public NRWNew ConvertToModel(SPListItem item)
        {
            return new NRWNew()
            {
                ID = item.ID,
                Title = (string)item["Title"],
                ShortDescription = (string)item["ShortDescription"],
                NewUrl = (string)item["NewUrl"],
                Image = (string)item["NewImage"],
                Thumbnail = (string)item["NewThumbImage"],
            };
        }
    }
}
