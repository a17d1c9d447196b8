/*
 * Plain data for one news entry. ID is set only when an item is read back from the list.
 */
namespace NRWSliderWebPart.Model
{
    public class NRWNew
    {
        public int ID { get; set; }
        public string Title { get; set; }
        public string ShortDescription { get; set; }
        public string NewUrl { get; set; }
        public string Image { get; set; }
        public string Thumbnail { get; set; }
    }
}
