/*
 * NUnit fixtures that run the news list code against a live SharePoint site given by Url.
 * TestNRWNewsBase creates a list from the "News List" template once per fixture, adds two items
 * and keeps matching NRWNew models for the tests to compare against. It deletes the list again at
 * fixture teardown. Each derived fixture inherits this setup and teardown, so it gets its own
 * fresh copy of the same-named list.
 */
using NUnit.Framework;
using NRWSliderWebPart;
using Microsoft.SharePoint;
using System;
using System.Linq;
using System.IO;
using System.Web.UI;
using NRWSliderWebPart.Model;
namespace NRWTest
{
    [TestFixture]
    public class TestNRWNewsBase
    {
        //Using for testing 
        public string Url = "http://portal.example/sites/NRWDemo";
        /// <summary>
        /// The template is looked up by its display name in web.ListTemplates, so a template with
        /// this exact name must exist on the site.
        /// </summary>
        private string _listTemplate = "News List";
        private string _listName = "NRWNewsTest";
        
        public string ListTestName { get { return _listName; } }
        /// <summary>
        /// New1 and New2 hold the values written to the first and second seeded items; they are set
        /// only by CreateList, so they are null until fixture setup has run.
        /// </summary>
        public NRWNew New1 { get { return _new1; } }
        public NRWNew New2 { get { return _new2; } }
        private NRWNew _new1;
        private NRWNew _new2;
        
        
        [TestFixtureSetUp]
        public void Init()
        {
            CreateList();
        }
        [TestFixtureTearDown]
        public void Finish()
        {
            DeleteList();
        }
        public void CreateList()
        {
            
            using (SPSite site = new SPSite(Url))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPListTemplate template = web.ListTemplates[_listTemplate];
                    // The list is then fetched back by title, which is the name passed here, not
                    // the description in the second argument.
                    web.Lists.Add(_listName, "NRWNews List Test", template);
                    SPList list = web.Lists[_listName];
                    //Add the records
                    for (int i = 1; i <= 2; i++)
                    {
                        string Title = "New " + i;
                        string ShortDescription = "New " + i + " short description";
                        string NewUrl = "http://NRWnew"+i;
                        string Image = "http://pictures.example/pictures/new" + i + ".png";
                        string Thumb = "http://pictures.example/pictures/new" + i + "thumb.png";

                        // The column names below must match the fields defined by the template,
                        // and nothing is stored until Update is called.
                        SPListItem item = list.AddItem();
                        item["Title"] = Title;
                        item["ShortDescription"] = ShortDescription;
                        item["NewUrl"] = NewUrl;
                        item["NewImage"] = Image;
                        item["NewThumbImage"] = Thumb;
                        item.Update();
                        // Setting ID = i relies on a new list numbering its items 1 and 2 in
                        // insertion order, because the tests later pass this ID to GetItemById.
                        NRWNew nNew = new NRWNew()
                        {
                            ID = i,
                            ShortDescription = ShortDescription,
                            Title = Title,
                            NewUrl = NewUrl,
                            Image = Image,
                            Thumbnail = Thumb,

                        };
                        // Loop pass 1 fills _new1 and pass 2 fills _new2; no other value of i
                        // reaches this switch.
                        switch (i)
                        {
                            case 1:
                                {
                                    _new1 = nNew;
                                    break;
                                }
                            case 2:
                                {
                                    _new2 = nNew;
                                    break;
                                }
                        }

                    }
                }
            }
        }
        public void DeleteList()
        {
            using (SPSite site = new SPSite(Url))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPList list = web.Lists[_listName];
                    // The list is deleted by its ID, looked up by title just above, so it must
                    // still exist when teardown runs.
                    web.Lists.Delete(list.ID);
                }
            }
        }
    }

    [TestFixture]
    public class ContributeTest : TestNRWNewsBase
    {
		/// <summary>
		/// These fields are initialized when the fixture object is constructed, before the
		/// inherited fixture setup creates the list.
		/// </summary>
		IContributeNews contribute = new ContributeNews();
        IRetrieveNews retrieve = new RetrieveNews();
    
        [Test]
        public void InsertNewTest_Success()
        {
            // i = 3 continues the numbering after the two seeded items, giving the title "New 3".
            int i = 3;
            NRWNew nNew = new NRWNew()
            {
                Title = "New "+i,
    
                ShortDescription ="Description " + i,
                NewUrl = "http://news.example/newurl"+i,
                Image = "http://news.example/newpicture"+i,
                Thumbnail = "http://news.example/newthumbpicture"+i,
            };

            //Add new. Test passes when no exception is thrown
            contribute.InsertNew(nNew, Url, ListTestName);
        }
    }
    [TestFixture]
    public class RetrieveTest : TestNRWNewsBase
    {
        IRetrieveNews retrieve;
        NRWUtility utility;
        /// <summary>
        /// This runs after the inherited Init, so the list already exists when the helpers are
        /// created.
        /// </summary>
        [TestFixtureSetUp]
        public void Setup()
        {
            
            retrieve = new RetrieveNews();
            utility = new NRWUtility();
    
        }

        [Test]
        public void GetSPList_Success()
        {
            SPList list = utility.GetSPList(this.Url, this.ListTestName);
            Assert.AreEqual(this.ListTestName, list.Title, "Sorry, List names are different");
        }
        [Test]
        public void GetSPList_UnSuccess()
        {
            // Assert.Throws checks for exactly System.Exception; a subclass thrown for the unknown
            // list name would fail the test.
            Assert.Throws<Exception>(() => utility.GetSPList(this.Url, "asdas"));
        }
        [Test]
        public void GetListItem_Success()
        {

            SPList list = utility.GetSPList(this.Url, this.ListTestName);
            
            // New1.ID is 1, the first item added to the fresh list.
            var item = list.GetItemById( this.New1.ID);
            Assert.AreEqual(this.New1.Title, item["Title"].ToString(), "Sorry, Result is fail");
        }
        [Test]
        public void ConvertToModel_Success()
        {
            SPList list = utility.GetSPList(this.Url, this.ListTestName);

            var item = list.GetItemById(this.New1.ID);
            var model = utility.ConvertToModel(item);
            Assert.AreEqual(this.New1.Title, model.Title, "Sorry, Result is fail");
        }
   
        [Test]
        public void GetDetailsNew_Success()
        {
            NRWNew nNew = retrieve.GetDetailsNew(this.New1.ID, Url, ListTestName);

            Assert.AreEqual(this.New1.Title, nNew.Title, "Title of both new is different");

        }
        [Test]
        public void GetTopNews_Success()
        {
            // The list holds only the two seeded items, so asking for two must return both of
            // them.
            int expected = 2;
            var ret = retrieve.GetTopNews(expected, Url, ListTestName);
            Assert.AreEqual(expected, ret.Count(), "Result is different!");
        }
    }
    [TestFixture]
    public class SliderTest : TestNRWNewsBase
    {
        [Test]
        public void RenderTopNews_Success()
        {
            NRWNew nNew = new NRWNew()
            {
                Title = "New 3",
                ShortDescription = "Description 3",
                NewUrl = "http://news.example/newurl3",
                Image = "http://news.example/newpicture3",
                Thumbnail = "http://news.example/newthumbpicture3",
            };
            // With this insert the list holds three items, so the newest two are New 3 and New 2.
            new ContributeNews().InsertNew(nNew, Url, ListTestName);

            NRWSlider slider = new NRWSlider() { Url = Url, ListName = ListTestName, NewsCount = 2 };
            StringWriter markup = new StringWriter();
            slider.RenderControl(new HtmlTextWriter(markup));
            string html = markup.ToString();
            // Every field of the new item and New2's title must appear in the rendered markup.
            foreach (string value in new[] { nNew.Title, nNew.ShortDescription, nNew.NewUrl, nNew.Image, nNew.Thumbnail, New2.Title })
                StringAssert.Contains(value, html, "Sorry, a value of the newest news is missing");
            // With NewsCount = 2, the oldest item, New1, must be left out.
            Assert.IsFalse(html.Contains(New1.Title), "Sorry, an older new is shown");
            // Comparing first positions checks that the newest item is rendered first.
            Assert.Less(html.IndexOf(nNew.Title), html.IndexOf(New2.Title), "Sorry, the newest new is not first");
            // The same model is changed and inserted again, so only NewUrl differs from the item
            // added above.
            nNew.NewUrl = "javascript:alert(3)";
            new ContributeNews().InsertNew(nNew, Url, ListTestName);
            // This second render appends to the same StringWriter, so the check below covers the
            // output of both renders.
            slider.RenderControl(new HtmlTextWriter(markup));
            StringAssert.DoesNotContain("javascript", markup.ToString(), "Sorry, a script url is linked");
        }
    }
}
