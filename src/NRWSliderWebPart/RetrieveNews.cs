/*
 * Reads news entries back from a list as models, either one by item ID or the newest few. Both
 * paths open the list through NRWUtility and map items with ConvertToModel.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SharePoint;
using NRWSliderWebPart.Model;

namespace NRWSliderWebPart
{
    public interface IRetrieveNews
    {
        NRWNew GetDetailsNew(int id, string url, string listName);
        IEnumerable<NRWNew> GetTopNews(int count, string url, string listName);
    }

    public class RetrieveNews : IRetrieveNews
    {
        NRWUtility utility = new NRWUtility();

        public NRWNew GetDetailsNew(int id, string url, string listName)
        {
            return utility.ConvertToModel(utility.GetSPList(url, listName).GetItemById(id));
        }

        public IEnumerable<NRWNew> GetTopNews(int count, string url, string listName)
        {
            // Newest means highest item ID. All items are sorted in memory and at most count are
            // taken, and ToList runs the query at once. Example: with IDs 1 to 5 and count 3, it
            // returns 5, 4, 3; a count of 0 or less gives an empty list.
            return utility.GetSPList(url, listName).Items.Cast<SPListItem>()
                .OrderByDescending(item => item.ID).Take(count).Select(utility.ConvertToModel).ToList();
        }
    }
}
