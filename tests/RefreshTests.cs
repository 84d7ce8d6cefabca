/*
 * Checks Refresh. In a diagram it reloads the open diagram; in the browser it refreshes the
 * package that holds the selected item, and errors appear in a message box. Refreshed takes the
 * package ids out of the printed RefreshModelView lines.
 */
using System;
using Xunit;

namespace Tests
{
    public class RefreshTests
    {
        [Fact]
        public void RefreshInADiagramReloadsTheCurrentDiagram()
        {
            using (var ea = new Ea())
            {
                // With no diagram open, Refresh prints nothing.
                ea.Click("Diagram", "", "&Refresh");
                Assert.Equal("", ea.Printed());
                ea.Repository.OpenDiagram(2);
                ea.Printed();
                ea.Click("Diagram", "", "&Refresh");
                Assert.Equal("EA: ReloadDiagram 2" + Environment.NewLine, ea.Printed());
            }
        }

        [Fact]
        public void RefreshInTheBrowserRefreshesThePackageOfTheSelectedItem()
        {
            using (var ea = new Ea())
            {
                ea.Click("TreeView", "", "&Refresh");
                Assert.Equal("", ea.Printed());
                // A package refreshes itself, while an element, diagram, method or attribute
                // refreshes the package that holds it. Five browser clicks give five ids, and the
                // final main menu click adds none.
                foreach (object item in new object[]
                {
                    ea.Repository.GetPackageByID(3),
                    ea.Repository.GetElementByID(3),
                    ea.Repository.GetDiagramByID(1),
                    ea.Repository.GetMethodByID(1),
                    ea.Repository.GetAttributeByID(3)
                })
                {
                    ea.Repository.ShowInProjectView(item);
                    ea.Click("TreeView", "", "&Refresh");
                }
                ea.Click("MainMenu", "", "&Refresh");
                Assert.Equal(new[] { "3", "2", "3", "3", "2" }, Refreshed(ea.Printed()));
            }
        }

        [Fact]
        public void AnErrorIsShownToTheUser()
        {
            using (var ea = new Ea())
            {
                ea.Repository.ShowInProjectView(ea.Repository.GetMethodByID(1));
                // With t_object gone, the lookup fails, and the add-in reports the error in a
                // single dialog.
                ea.Repository.Execute("DROP TABLE t_object");
                ea.Answer("OK").Click("TreeView", "", "&Refresh");
                Assert.StartsWith("Error: ", Assert.Single(ea.Dialogs));
                Assert.Contains("t_object", ea.Dialogs[0]);
            }
        }

        /// <summary>
        /// Keeps only lines with the RefreshModelView prefix and cuts it off, leaving the package
        /// id.
        /// </summary>
        private static string[] Refreshed(string printed)
        {
            return Array.ConvertAll(
                Array.FindAll(printed.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries), line => line.StartsWith("EA: RefreshModelView ")),
                line => line.Substring("EA: RefreshModelView ".Length));
        }
    }
}
