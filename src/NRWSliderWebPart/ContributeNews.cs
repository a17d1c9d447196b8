/*
 * Saves one news model as a new item in a SharePoint list: the utility finds the list by site URL
 * and list name, each model property is copied into a field, and Update stores the item.
 */
using Microsoft.SharePoint;
using NRWSliderWebPart.Model;

namespace NRWSliderWebPart
{
    public interface IContributeNews
    {
        void InsertNew(NRWNew nNew, string url, string listName);
    }

    public class ContributeNews : IContributeNews
    {
        NRWUtility utility = new NRWUtility();

        public void InsertNew(NRWNew nNew, string url, string listName)
        {
            SPListItem item = utility.GetSPList(url, listName).AddItem();
            item["Title"] = nNew.Title;
            item["ShortDescription"] = nNew.ShortDescription;
            item["NewUrl"] = nNew.NewUrl;
            // Image and Thumbnail go into fields named NewImage and NewThumbImage, the same names
            // that ConvertToModel reads back.
            item["NewImage"] = nNew.Image;
            item["NewThumbImage"] = nNew.Thumbnail;
            item.Update();
        }
    }
}
