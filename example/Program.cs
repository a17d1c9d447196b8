// The example does SharePoint's part on the in-memory stand-in: it makes a news list, contributes each
// line of standard input, then renders the NRWSlider web part, as README.md says.
using System;
using System.Web.UI;
using Microsoft.SharePoint;
using NRWSliderWebPart;
using NRWSliderWebPart.Model;

namespace NRWSliderExample
{
    class Program
    {
        static void Main(string[] args)
        {
            string url = "http://localhost/sites/NRWExample";
            string listName = "NRWNews";
            // The same url and listName must be passed to InsertNew and the slider, since every
            // lookup opens the list by them again.
            SPWeb web = new SPSite(url).OpenWeb();
            web.Lists.Add(listName, "NRWNews List", web.ListTemplates["News List"]);
            IContributeNews contribute = new ContributeNews();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Each line needs at least five tab-separated fields, or values[4] throws
                // IndexOutOfRangeException; any extra fields are ignored.
                string[] values = line.Split('\t');
                contribute.InsertNew(new NRWNew() { Title = values[0], ShortDescription = values[1],
                    NewUrl = values[2], Image = values[3], Thumbnail = values[4] }, url, listName);
            }
            // args[0] must be an integer; no argument throws IndexOutOfRangeException.
            NRWSlider slider = new NRWSlider() { Url = url, ListName = listName, NewsCount = int.Parse(args[0]) };
            slider.RenderControl(new HtmlTextWriter(Console.Out));
        }
    }
}
