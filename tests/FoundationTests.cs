/*
 * Checks two foundation pieces against the sample model. One is the menu items the add-in lists
 * for each location and submenu; the other is the full paths that EaPath builds with a chosen
 * delimiter.
 */
using SELDAZO.EAAddin.SpyUtilities;
using Xunit;

namespace Tests
{
    public class FoundationTests
    {
        [Fact]
        public void EaShowsEachPluginsItemsWhereItsMenuLocationPutsThem()
        {
            using (var ea = new Ea())
            {
                // Advanced search appears in the main menu only. The dash-marked TraceTools
                // submenu holds its two commands.
                Assert.Equal(new[] { "&AdvancedSearch", "&Refresh", "-TraceTools" }, ea.Addin.EA_GetMenuItems(ea.Repository, "MainMenu", ""));
                Assert.Equal(new[] { "&Refresh", "-TraceTools" }, ea.Addin.EA_GetMenuItems(ea.Repository, "TreeView", ""));
                Assert.Equal(new[] { "&Refresh", "-TraceTools" }, ea.Addin.EA_GetMenuItems(ea.Repository, "Diagram", ""));
                Assert.Equal(new[] { "RemoveVersionControl", "ResetStyles" }, ea.Addin.EA_GetMenuItems(ea.Repository, "Diagram", "-TraceTools"));
            }
        }

        [Fact]
        public void EaPathRunsFromTheRootModelDownToWhatHoldsTheItem()
        {
            using (var ea = new Ea())
            {
                var path = new EaPath(ea.Repository) { PathDelimiter = "/" };
                // Zero ids give an empty path. (0, 3) gives package 3 with the packages above it,
                // joined by "/".
                Assert.Equal("", path.GetElementFullPath(0, 0));
                Assert.Equal("Model/Domain/Orders", path.GetElementFullPath(0, 3));
                // Address is nested in the class Customer of the package Domain.
                Assert.Equal("Model/Domain/Customer", path.GetElementFullPath(3, 2));
                Assert.Equal("Model/Domain/Customer/Address", path.GetElementFullPath(ea.Repository.GetElementByID(4)));
            }
        }
    }
}
