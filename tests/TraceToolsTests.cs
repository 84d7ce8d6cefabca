/*
 * Checks the two TraceTools commands by reading tables back with SQL. RemoveVersionControl clears
 * control flags, paths and locks on packages and, after a second question, the VC configuration.
 * ResetStyles empties the object styles of the open diagram. Triggers make chosen updates abort,
 * so that the error dialogs can be checked.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests
{
    public class TraceToolsTests
    {
        /// <summary>
        /// One line per package: id, IsControlled, XMLPath and the PackageFlags in brackets. ifnull
        /// is needed because || with NULL makes the whole line NULL in SQLite.
        /// </summary>
        private const string Packages = "select Package_ID || ' ' || IsControlled || ' ' || ifnull(XMLPath, '') || ' [' || ifnull(PackageFlags, '') || ']' AS Line from t_package order by Package_ID";
        private const string Locks = "select Object_ID || ' ' || Locked AS Line from t_object where Object_Type = 'Package' order by Object_ID";
        /// <summary>
        /// Option is bracketed because it is an SQL keyword.
        /// </summary>
        private const string VcConfig = "select [Option] from t_genopt where AppliesTo = 'VCConfigs'";
        private const string Styles = "select Instance_ID || ' ' || ObjectStyle AS Line from t_diagramobjects order by Instance_ID";

        [Fact]
        public void RemoveVersionControlResetsTheControlledPackagesAndOnYesTheConfiguration()
        {
            using (var ea = new Ea())
            {
                // The first Yes confirms the removal and the second also resets the configuration.
                // The second dialog opens with the count of packages found.
                ea.Answer("Yes", "Yes").Click("Diagram", "-TraceTools", "RemoveVersionControl");
                // No package stays controlled or keeps an XML path; the flags keep only isModel=0
                // where it was present.
                Assert.Equal(new[] { "1 0  []", "2 0  [isModel=0]", "3 0  []", "4 0  [isModel=0]" }, ea.Query(Packages));
                Assert.Equal(new[] { "6 0", "7 0", "8 0" }, ea.Query(Locks));
                Assert.Equal(new[] { "<VCConfigs/>" }, ea.Query(VcConfig));
                Assert.Equal(2, ea.Dialogs.Count);
                Assert.StartsWith("Remove Version Control: Found 2 packages.", ea.Dialogs[1]);
            }
        }

        [Fact]
        public void RemoveVersionControlChangesNothingOnNoAndKeepsTheConfigurationOnTheSecondNo()
        {
            using (var ea = new Ea())
            {
                List<string> packages = ea.Query(Packages);
                // A single No stops before any change.
                ea.Answer("No").Click("MainMenu", "-TraceTools", "RemoveVersionControl");
                Assert.Equal(packages, ea.Query(Packages));

                // Yes then No resets the packages but leaves the VCConfigs option with its
                // entries.
                ea.Answer("Yes", "No").Click("TreeView", "-TraceTools", "RemoveVersionControl");
                Assert.Equal(new[] { "1 0  []", "2 0  [isModel=0]", "3 0  []", "4 0  [isModel=0]" }, ea.Query(Packages));
                Assert.StartsWith("<VCConfigs><VCConfig", Assert.Single(ea.Query(VcConfig)));
            }
        }

        [Fact]
        public void AnErrorNamesThePackageItHappenedIn()
        {
            using (var ea = new Ea())
            {
                // Aborts every PackageFlags update of package 2 only.
                ea.Repository.Execute("CREATE TRIGGER keep BEFORE UPDATE OF PackageFlags ON t_package WHEN OLD.Package_ID = 2 BEGIN SELECT RAISE(ABORT, 'package is locked'); END");
                ea.Answer("Yes", "OK").Click("MainMenu", "-TraceTools", "RemoveVersionControl");
                // The error names the failing package id in brackets.
                Assert.StartsWith("Error: [2] ", ea.Dialogs[1]);
                Assert.Contains("package is locked", ea.Dialogs[1]);
                // Packages are taken from the deepest parent up: package 3 was done before package 2 failed.
                Assert.Equal(new[] { "1 0  []", "2 0  [VCCFG=SVN;CRC=4711;isModel=0]", "3 0  []", "4 0  [isModel=0]" }, ea.Query(Packages));
            }
        }

        [Fact]
        public void AFailedResetOfTheConfigurationIsShown()
        {
            using (var ea = new Ea())
            {
                // Every t_genopt update aborts, so only the configuration reset fails, reported in
                // the third dialog.
                ea.Repository.Execute("CREATE TRIGGER keep BEFORE UPDATE ON t_genopt BEGIN SELECT RAISE(ABORT, 'configuration is locked'); END");
                ea.Answer("Yes", "Yes", "OK").Click("MainMenu", "-TraceTools", "RemoveVersionControl");
                Assert.StartsWith("Error: Abort due to constraint violation", ea.Dialogs[2]);
                Assert.Contains("configuration is locked", ea.Dialogs[2]);
            }
        }

        [Fact]
        public void ResetStylesEmptiesTheStylesOfTheOpenDiagramOnYes()
        {
            using (var ea = new Ea())
            {
                List<string> styles = ea.Query(Styles);
                // With no diagram open, ResetStyles asks nothing.
                ea.Click("Diagram", "-TraceTools", "ResetStyles");
                Assert.Empty(ea.Dialogs);
                ea.Repository.OpenDiagram(1);
                ea.Answer("No").Click("Diagram", "-TraceTools", "ResetStyles");
                Assert.Equal(styles, ea.Query(Styles));

                // Objects 1 and 2 lose their style, while object 3 keeps its own.
                ea.Answer("Yes").Click("Diagram", "-TraceTools", "ResetStyles");
                Assert.Equal(new[] { "1 ", "2 ", "3 DUID=B1;BCol=255;" }, ea.Query(Styles));
                // The question names the open diagram, with \r\n line breaks.
                Assert.Equal("TraceTools: This will remove the style-Info of all objects\r\non diagram 'Order Overview'.\r\nContinue?", ea.Dialogs[1]);
            }
        }
    }
}
