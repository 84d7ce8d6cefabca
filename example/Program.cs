// Plays EA's part for the add-in, a stand-in for EA and not part of the add-in: it opens a model
// through the EA stand-in, creates the add-in and connects it, can select a model item first as a
// user does in EA's browser, prints the menu EA shows at a location and clicks one of its items.
using System;
using System.Windows.Forms;
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;

namespace Example
{
    internal static class Program
    {
        private const string Usage =
            "usage: Example <model file> [--select <GUID>] <MainMenu|TreeView|Diagram> [<menu item> [<sub item>]]";

        [STAThread]
        private static int Main(string[] args)
        {
            int next = args.Length > 1 && args[1] == "--select" ? 3 : 1;
            if (args.Length <= next)
            {
                Console.WriteLine(Usage);
                return 2;
            }

            var repository = new Repository();
            repository.OpenFile(args[0]);
            var addin = new IntegrationArchitectHost();
            addin.EA_Connect(repository);
            if (next == 3)
                Select(repository, args[2]);

            string location = args[next];
            Console.WriteLine("EA: menu at {0}", location);
            PrintMenu(addin, repository, location, string.Empty, "    ");

            if (args.Length > next + 1)
            {
                // A sub item is clicked in the menu of its parent, which EA names with a "-".
                bool sub = args.Length > next + 2;
                string menuName = sub ? "-" + args[next + 1] : string.Empty;
                string itemName = sub ? args[next + 2] : args[next + 1];
                Console.WriteLine("EA: click {0}", sub ? args[next + 1] + " > " + itemName : itemName);
                addin.EA_MenuClick(repository, location, menuName, itemName);
                if (Application.OpenForms.Count > 0)
                    Application.Run(Application.OpenForms[0]);
            }
            return 0;
        }

        private static void Select(Repository repository, string guid)
        {
            object item = (object)repository.GetPackageByGuid(guid) ?? repository.GetDiagramByGuid(guid)
                ?? (object)repository.GetElementByGuid(guid) ?? repository.GetMethodByGuid(guid)
                ?? (object)repository.GetAttributeByGuid(guid);
            repository.ShowInProjectView(item);
            Diagram diagram = item as Diagram;
            if (diagram != null)
                repository.OpenDiagram(diagram.DiagramID);
        }

        private static void PrintMenu(IntegrationArchitectHost addin, Repository repository, string location, string menuName, string indent)
        {
            foreach (string item in (string[])addin.EA_GetMenuItems(repository, location, menuName))
            {
                Console.WriteLine(indent + item);
                if (item.StartsWith("-"))
                    PrintMenu(addin, repository, location, item, indent + "    ");
            }
        }
    }
}
