/*
 * Web part that renders the newest entries of a configured list as an HTML list. Render fetches up
 * to NewsCount entries through RetrieveNews and writes one encoded list element per entry. With
 * NewsCount at 0 it writes only an empty ul.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using NRWSliderWebPart.Model;

namespace NRWSliderWebPart
{
    public class NRWSlider : WebPart
    {
        [WebBrowsable(true), Personalizable(PersonalizationScope.Shared)]
        public string Url { get; set; }
        [WebBrowsable(true), Personalizable(PersonalizationScope.Shared)]
        public string ListName { get; set; }
        [WebBrowsable(true), Personalizable(PersonalizationScope.Shared)]
        public int NewsCount { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            IRetrieveNews retrieve = new RetrieveNews();
            writer.WriteLine("<ul>");
            // Every value is HTML-encoded. The link keeps NewUrl only if it starts with http: or
            // https: in any case, or has no colon before its first slash, question mark or hash.
            // So "page.aspx?a=b:c" is kept, while "javascript:x" becomes "#".
            foreach (NRWNew nNew in retrieve.GetTopNews(NewsCount, Url, ListName))
                writer.WriteLine("<li><a href=\"{0}\"><img src=\"{1}\" />{2}</a><p>{3}</p><img src=\"{4}\" /></li>",
                    Array.ConvertAll(new[] { Regex.IsMatch(nNew.NewUrl ?? "", "(?i)^(https?:|[^:]*([/?#]|$))") ? nNew.NewUrl : "#",
                    nNew.Image, nNew.Title, nNew.ShortDescription, nNew.Thumbnail },
                    HttpUtility.HtmlEncode));
            writer.WriteLine("</ul>");
        }
    }
}
