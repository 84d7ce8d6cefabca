/*
 * Drives the advanced search view end to end through its own Windows Forms controls, against the
 * sample model that Ea loads. The tests check result lists, selected paths, status texts, printed
 * repository calls and answered dialogs. Tests that need a model open an Ea in a using block, so
 * forms are closed and console output is restored afterwards. Most tests start from View.Fresh, so
 * display mode, delimiter and field values kept by an earlier test don't leak in. The last three
 * tests call PathAlternate.ByPath, Path.ByPath and SearchResultItem.PathEquals directly instead of
 * going through the view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch.SearchTypes;
using Xunit;

namespace Tests
{
    public class AdvancedSearchTests
    {
        /// <summary>
        /// The search view as Main menu > &amp;AdvancedSearch opens it, driven through its own controls.
        /// The user settings are set back to their defaults first, through the view's own menus.
        /// </summary>
        private sealed class View
        {
            /// <summary>
            /// The AdvancedSearchTab inside the opened form; every control lookup below searches
            /// beneath it.
            /// </summary>
            public readonly AdvancedSearchTab Tab;

            /// <summary>
            /// Clicking the menu item lets the add-in open the view. The last open form with that
            /// caption is taken because an earlier view may still be open, and the cast fails if
            /// that form's first control is not the tab.
            /// </summary>
            public View(Ea ea)
            {
                ea.Click("MainMenu", "", "&AdvancedSearch");
                Tab = (AdvancedSearchTab)Application.OpenForms.Cast<Form>().Last(form => form.Text == "EnarSpy AdvSearch").Controls[0];
            }

            /// <summary>
            /// Resets the settings that the view keeps between openings: diagram display, backslash
            /// delimiter and every search field emptied. It then runs one search with nothing
            /// entered.
            /// </summary>
            public static View Fresh(Ea ea)
            {
                var view = new View(ea);
                view.Menu("tsmiDiagram");
                view.Menu("tsmiDelimiterBackslash");
                foreach (string box in new[] { "tbId", "tbGuid", "tbPath", "tbName", "cbType" })
                    view.Set(box, "");
                view.Search();
                return view;
            }

            /// <summary>
            /// Searches the whole control tree of the tab; Single throws when the name is missing
            /// or found twice, so a renamed control fails the test at once.
            /// </summary>
            public T Find<T>(string name) where T : Control
            {
                return (T)Tab.Controls.Find(name, true).Single();
            }

            /// <summary>
            /// Only Text is set, so this serves the text boxes and the cbType combo box alike.
            /// </summary>
            public void Set(string box, string text)
            {
                Find<Control>(box).Text = text;
            }

            /// <summary>
            /// Looks for the item in each drop-down of the status strip. DropDownItems gives null
            /// where the item is absent, Single demands exactly one drop-down holds it, and
            /// PerformClick runs the same handler as a user click.
            /// </summary>
            public void Menu(string item)
            {
                Find<StatusStrip>("statusStrip1").Items.OfType<ToolStripDropDownItem>()
                    .Select(menu => menu.DropDownItems[item]).Single(found => found != null).PerformClick();
            }

            /// <summary>
            /// Text of the lStatus label, which the tests check after searches and double-clicks.
            /// </summary>
            public string Status
            {
                get { return Find<StatusStrip>("statusStrip1").Items["lStatus"].Text; }
            }

            /// <summary>
            /// Clicks the search button and returns the rows in list order as their display
            /// strings, such as "Order (EA.Element) -&gt; match: id".
            /// </summary>
            public List<string> Search()
            {
                Find<Button>("btnSearch").PerformClick();
                return Find<ListBox>("lbResults").Items.Cast<object>().Select(item => item.ToString()).ToList();
            }

            /// <summary>
            /// FindStringExact returns -1 when no row has exactly this text, which clears the
            /// selection. The returned text is what the selection change put into tbSelectedPath.
            /// </summary>
            public string Select(string result)
            {
                ListBox results = Find<ListBox>("lbResults");
                results.SelectedIndex = results.FindStringExact(result);
                return Find<TextBox>("tbSelectedPath").Text;
            }

            /// <summary>
            /// ListBox has no public way to raise a double-click, so the protected
            /// Control.OnDoubleClick is invoked by reflection after the row is selected, and the
            /// handler acts on that selection.
            /// </summary>
            public void DoubleClick(string result)
            {
                Select(result);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Find<ListBox>("lbResults"), new object[] { EventArgs.Empty });
            }
        }

        /// <summary>
        /// A second view opened over a fresh one must come up as a diagram tab, share the Ea
        /// repository and list the element type names.
        /// </summary>
        [Fact]
        public void TheMenuOpensTheViewAsADiagramWithTheRepositoryAndTheElementTypes()
        {
            using (var ea = new Ea())
            {
                View.Fresh(ea);
                // Discards what the fresh view printed, so only the second opening is checked.
                ea.Printed();
                var view = new View(ea);
                Assert.Contains("EA: AddTab 'EnarSpy AdvSearch' shows AdvancedSearchTab", ea.Printed());
                Assert.Same(ea.Repository, view.Tab.Repository);
                List<string> types = view.Find<ComboBox>("cbType").Items.Cast<string>().ToList();
                // cbType lists the ElementTypes enum names in alphabetical order.
                Assert.Equal(Enum.GetNames(typeof(SELDAZO.EAAddin.Foundation.Types.ElementTypes)).OrderBy(name => name), types);
            }
        }

        /// <summary>
        /// Ids are counted per table, so id 1 matches one item of each of six kinds. Text that is
        /// not a number gives an empty list rather than an error.
        /// </summary>
        [Fact]
        public void SearchByIdGivesOneRowForEachKindThatHoldsTheNumber()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbId", "1");
                Assert.Equal(new[]
                {
                    "number (EA.Attribute) -> match: id",
                    "lines (EA.Connector) -> match: id",
                    "Order Overview (EA.Diagram) -> match: id",
                    "Order (EA.Element) -> match: id",
                    "total (EA.Method) -> match: id",
                    "Model (EA.Package) -> match: id"
                }, view.Search());
                view.Set("tbId", "x1");
                Assert.Empty(view.Search());
            }
        }

        [Fact]
        public void SearchByGuid()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbGuid", "{40000000-0000-0000-0000-000000000002}");
                Assert.Equal(new[] { "places (EA.Connector) -> match: guid" }, view.Search());
            }
        }

        /// <summary>
        /// A path matches only the full path of an item joined with the current delimiter. After
        /// switching to the point delimiter, the backslash path finds nothing.
        /// </summary>
        [Fact]
        public void SearchByPathWithTheChosenDelimiter()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbPath", @"Model\Domain\Orders\Order");
                Assert.Equal(new[] { "Order (EA.Element) -> match: path" }, view.Search());
                view.Set("tbPath", "Model");
                Assert.Equal(new[] { "Model (EA.Package) -> match: path" }, view.Search());
                // A root package's path is its bare name, with no delimiter.
                Assert.Equal("Model", view.Select("Model (EA.Package) -> match: path"));
                view.Menu("tsmiDelimiterPoint");
                view.Set("tbPath", "Model.Domain.Orders.OrderLine.quantity");
                Assert.Equal(new[] { "quantity (EA.Attribute) -> match: path" }, view.Search());
                view.Set("tbPath", @"Model\Domain\Orders\Order");
                Assert.Empty(view.Search());
            }
        }

        /// <summary>
        /// The same name yields one row per matching item, element before package and attribute
        /// before method.
        /// </summary>
        [Fact]
        public void SearchByNameFindsEveryKind()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbName", "Orders");
                Assert.Equal(new[] { "Orders (EA.Element) -> match: name", "Orders (EA.Package) -> match: name" }, view.Search());
                view.Set("tbName", "name");
                Assert.Equal(new[] { "name (EA.Attribute) -> match: name", "name (EA.Method) -> match: name" }, view.Search());
            }
        }

        /// <summary>
        /// Choosing Connector in cbTypes refills cbType with connector types, so Class drops out.
        /// The type text still matches any kind: Logical finds two diagrams, int two attributes and
        /// Actor one element.
        /// </summary>
        [Fact]
        public void TheKindBoxRefillsTheTypesAndTheSearchFindsThatTypeText()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Find<ComboBox>("cbTypes").SelectedItem = "Connector";
                ComboBox types = view.Find<ComboBox>("cbType");
                Assert.Contains("Aggregation", types.Items.Cast<string>());
                Assert.DoesNotContain("Class", types.Items.Cast<string>());
                types.Text = "Aggregation";
                Assert.Equal(new[] { "lines (EA.Connector) -> match: type" }, view.Search());
                types.Text = "Logical";
                Assert.Equal(new[] { "Order Overview (EA.Diagram) -> match: type", "Domain Model (EA.Diagram) -> match: type" }, view.Search());
                types.Text = "int";
                Assert.Equal(new[] { "number (EA.Attribute) -> match: type", "quantity (EA.Attribute) -> match: type" }, view.Search());
                types.Text = "Actor";
                Assert.Equal(new[] { "Clerk (EA.Element) -> match: type" }, view.Search());
            }
        }

        /// <summary>
        /// Fields holding a quote or a double dash are skipped with a message box while the id is
        /// still searched. Three OK answers are queued for the path, name and type messages, and
        /// the type message reads the same as the name one.
        /// </summary>
        [Fact]
        public void AQuoteOrADoubleDashIsNotSearchedButTheOtherFieldsAre()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbId", "3");
                view.Set("tbPath", "Model'");
                view.Set("tbName", "Order--");
                view.Set("cbType", "Class'");
                ea.Answer("OK", "OK", "OK");
                Assert.Equal(new[]
                {
                    "name (EA.Attribute) -> match: id",
                    "Customer Parts (EA.Diagram) -> match: id",
                    "Customer (EA.Element) -> match: id",
                    "Orders (EA.Package) -> match: id"
                }, view.Search());
                Assert.Equal(new[]
                {
                    "Advanced Search: Please enter a path to search for",
                    "Advanced Search: Please enter a name to search for",
                    "Advanced Search: Please enter a name to search for"
                }, ea.Dialogs);
                // The status names all four fields, the three skipped ones included.
                Assert.Equal("IDPathNameType", view.Status);
            }
        }

        /// <summary>
        /// The path box shows the chain that holds the item plus its name. Attributes sit under
        /// their element, and connector 1 under the diagram Order Overview.
        /// </summary>
        [Fact]
        public void SelectingAResultShowsItsFullPath()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbId", "3");
                view.Search();
                Assert.Equal(@"Model\Domain\Orders", view.Select("Orders (EA.Package) -> match: id"));
                Assert.Equal(@"Model\Domain\Customer\Customer Parts", view.Select("Customer Parts (EA.Diagram) -> match: id"));
                Assert.Equal(@"Model\Domain\Customer\name", view.Select("name (EA.Attribute) -> match: id"));
                view.Set("tbId", "1");
                view.Search();
                Assert.Equal("Model", view.Select("Model (EA.Package) -> match: id"));
                Assert.Equal(@"Model\Domain\Orders\Order Overview\lines", view.Select("lines (EA.Connector) -> match: id"));
                // A delimiter change applies to the next selection without a new search.
                view.Menu("tsmiDelimiterPoint");
                Assert.Equal("Model.Domain.Orders.Order", view.Select("Order (EA.Element) -> match: id"));
            }
        }

        /// <summary>
        /// Elements, packages and diagrams are shown in the project browser. A method shows its
        /// parent element Order, and a connector opens its diagram; the status names each of these
        /// last two actions.
        /// </summary>
        [Fact]
        public void DoubleClickingAResultGoesToIt()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbId", "1");
                view.Search();
                // Drops the output of the search so only the double-click calls are compared.
                ea.Printed();
                view.DoubleClick("Order (EA.Element) -> match: id");
                view.DoubleClick("Model (EA.Package) -> match: id");
                view.DoubleClick("Order Overview (EA.Diagram) -> match: id");
                view.DoubleClick("total (EA.Method) -> match: id");
                Assert.Equal("Show Parent", view.Status);
                view.DoubleClick("lines (EA.Connector) -> match: id");
                Assert.Equal("Show In Diagram", view.Status);
                Assert.Equal(string.Join(Environment.NewLine,
                    "EA: ShowInProjectView otElement 'Order'",
                    "EA: ShowInProjectView otPackage 'Model'",
                    "EA: ShowInProjectView otDiagram 'Order Overview'",
                    "EA: ShowInProjectView otElement 'Order'",
                    "EA: OpenDiagram 1 'Order Overview'", ""), ea.Printed());
            }
        }

        /// <summary>
        /// Connector 2 has no diagram. Each double-click brings a message: on Yes its source
        /// element Customer is shown in the browser, on No nothing is printed.
        /// </summary>
        [Fact]
        public void AConnectorWithoutDiagramShowsItsSourceWhenTheUserAgrees()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Set("tbId", "2");
                view.Search();
                ea.Printed();
                ea.Answer("Yes", "No");
                view.DoubleClick("places (EA.Connector) -> match: id");
                Assert.Equal("Show In Treeview", view.Status);
                Assert.Equal("EA: ShowInProjectView otElement 'Customer'" + Environment.NewLine, ea.Printed());
                view.DoubleClick("places (EA.Connector) -> match: id");
                Assert.Equal("Show Connector", view.Status);
                Assert.Equal("", ea.Printed());
                Assert.Equal(new[] { "Advanced Search: Cannot determine the diagram id", "Advanced Search: Cannot determine the diagram id" }, ea.Dialogs);
            }
        }

        /// <summary>
        /// Display mode, delimiter and field values outlive closing the view. The reopened view is
        /// a window, keeps id 2 and name Order, and builds paths with points.
        /// </summary>
        [Fact]
        public void TheDisplayTheDelimiterAndTheLastValuesAreKeptForNextTime()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Menu("tsmiTab");
                view.Menu("tsmiDelimiterPoint");
                view.Set("tbId", "2");
                view.Set("tbName", "Order");
                view.Search();
                view.Tab.ParentForm.Close();
                ea.Printed();

                view = new View(ea);
                Assert.Contains("EA: AddWindow 'EnarSpy AdvSearch'", ea.Printed());
                Assert.Equal("2", view.Find<TextBox>("tbId").Text);
                Assert.Equal("Order", view.Find<TextBox>("tbName").Text);
                view.Search();
                Assert.Equal("Model.Domain.Orders.Order", view.Select("Order (EA.Element) -> match: name"));
                // Shown as a window, the view has no open tab, so IsTabOpen gives 0.
                Assert.Equal(0, ea.Repository.IsTabOpen("EnarSpy AdvSearch"));
            }
        }

        /// <summary>
        /// ShowDiagram adds the tab once and later only activates it, even after another diagram
        /// has taken the front. Once the form is closed, it throws.
        /// </summary>
        [Fact]
        public void ShowDiagramBringsTheViewToTheFrontWhenItIsOpen()
        {
            using (var ea = new Ea())
            {
                View view = View.Fresh(ea);
                view.Tab.ShowDiagram();
                Assert.Equal(2, ea.Repository.IsTabOpen("EnarSpy AdvSearch"));
                // Opening diagram 2 moves the view out of front, so the next ShowDiagram must
                // activate it.
                ea.Repository.OpenDiagram(2);
                ea.Printed();
                view.Tab.ShowDiagram();
                Assert.Equal("EA: ActivateTab 'EnarSpy AdvSearch'" + Environment.NewLine, ea.Printed());
                Assert.Equal(2, ea.Repository.IsTabOpen("EnarSpy AdvSearch"));
                view.Tab.ParentForm.Close();
                Assert.Equal("No diagram found with the provided name.", Assert.Throws<ApplicationException>(() => view.Tab.ShowDiagram()).Message);
            }
        }

        /// <summary>
        /// PathAlternate.ByPath returns an item of any kind only for its exact full path. A skipped
        /// package, a trailing delimiter or a wrong root gives null.
        /// </summary>
        [Fact]
        public void APathMatchesAnItemOfEachKindOnlyWhenItIsItsFullPath()
        {
            using (var ea = new Ea())
            {
                View.Fresh(ea);
                char[] delimiter = { '\\' };
                Func<string, string> find = path =>
                {
                    SearchResultItem item = PathAlternate.ByPath(ea.Repository, path, delimiter);
                    return item == null ? null : item.ToString();
                };
                Assert.Equal("Orders (EA.Package) -> match: path", find(@"Model\Domain\Orders"));
                Assert.Equal("Address (EA.Element) -> match: path", find(@"Model\Domain\Customer\Address"));
                Assert.Equal("Customer Parts (EA.Diagram) -> match: path", find(@"Model\Domain\Customer\Customer Parts"));
                Assert.Equal("total (EA.Method) -> match: path", find(@"Model\Domain\Orders\Order\total"));
                Assert.Equal("quantity (EA.Attribute) -> match: path", find(@"Model\Domain\Orders\OrderLine\quantity"));
                Assert.Null(find(@"Model\Orders\Order"));
                Assert.Null(find(@"Model\Domain\"));
                Assert.Null(find(@"Other\Domain"));
            }
        }

        /// <summary>
        /// The older Path.ByPath walks packages and diagrams one segment at a time. For an unknown
        /// last segment it returns the deepest package found, marked level -1, not null.
        /// </summary>
        [Fact]
        public void TheOldPathSearchWalksDownToThePackageOrDiagramOfTheLastSegment()
        {
            using (var ea = new Ea())
            {
                Func<string, string> find = path => Path.ByPath(ea.Repository, path, new[] { '\\' }).ToString();
                Assert.Equal("Orders (EA.Package) -> match: path, exact", find(@"Model\Domain\Orders"));
                Assert.Equal("Domain Model (EA.Diagram) -> match: path, exact", find(@"Model\Domain\Domain Model"));
                Assert.Equal("Domain (EA.Package) -> match: path, level -1", find(@"Model\Domain\Nothing"));
            }
        }

        /// <summary>
        /// PathEquals joins Path and Name with the delimiter and compares case by case. A search
        /// text with a leading delimiter, as in ".Model.Domain.Order", still matches, while empty
        /// or null text never matches.
        /// </summary>
        [Fact]
        public void PathEqualsComparesTheFullPathExactlyButForOneLeadingDot()
        {
            var item = new SearchResultItem { Name = "Order", Path = new List<string> { "Model", "Domain" } };
            Assert.True(item.PathEquals(@"Model\Domain\Order", @"\"));
            Assert.True(item.PathEquals(".Model.Domain.Order", "."));
            Assert.False(item.PathEquals(@"model\domain\order", @"\"));
            Assert.False(item.PathEquals("", @"\"));
            Assert.False(item.PathEquals(null, @"\"));
        }
    }
}
