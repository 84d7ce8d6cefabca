using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu;
using SELDAZO.Plugin.PluginInterface;

namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation
{
    /// <summary>
    /// The add-in class that EA creates: it loads the plug-ins that lie beside it, answers EA's menu
    /// questions with their menu items and hands EA's menu clicks on to them.
    /// </summary>
    public class IntegrationArchitectHost : IPluginHost
    {
        private readonly List<IPlugin> plugins = new List<IPlugin>();

        /// <summary>
        /// The repository EA handed in with its last call.
        /// </summary>
        public Repository Repository { get; private set; }

        /// <summary>
        /// Where the last clicked menu was shown.
        /// </summary>
        public MenuLocation PopupLocation { get; private set; }

        public string EA_Connect(Repository repository)
        {
            Repository = repository;
            string folder = Path.GetDirectoryName(typeof(IntegrationArchitectHost).Assembly.Location);
            foreach (string file in Directory.GetFiles(folder, "*.dll"))
            {
                foreach (Type type in ExportedTypes(file))
                {
                    if (type.IsAbstract || !typeof(IPlugin).IsAssignableFrom(type))
                        continue;
                    IPlugin plugin = (IPlugin)Activator.CreateInstance(type);
                    plugin.Host = this;
                    plugin.PluginInit();
                    plugins.Add(plugin);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// EA asks with an empty menu name for the top items; an item with sub-items is named with
        /// EA's "-" prefix, and EA asks with that name for its sub-items.
        /// </summary>
        public object EA_GetMenuItems(Repository repository, string location, string menuName)
        {
            return MenuItems(location, menuName)
                .Select(item => item.SubItems.Count > 0 ? "-" + item.Name : item.Name)
                .ToArray();
        }

        public void EA_MenuClick(Repository repository, string location, string menuName, string itemName)
        {
            Repository = repository;
            PopupLocation = ToMenuLocation(location);
            EAMenuItem item = MenuItems(location, menuName).FirstOrDefault(i => i.Name == itemName);
            if (item != null)
                item.PerformClick();
        }

        private IEnumerable<EAMenuItem> MenuItems(string location, string menuName)
        {
            IEnumerable<EAMenuItem> items = plugins.OfType<IIntegrationArchitectPlugin>()
                .Select(plugin => plugin.MenuItem)
                .Where(item => item != null);
            if (!string.IsNullOrEmpty(menuName))
                items = items.Where(item => "-" + item.Name == menuName).SelectMany(item => item.SubItems);
            // "MainMenu" also shows the items for the Tools menu.
            MenuLocation shown = ToMenuLocation(location);
            if (shown == MenuLocation.MainMenu)
                shown |= MenuLocation.Tools;
            return items.Where(item => (item.Location & shown) != 0)
                .OrderBy(item => item.ItemIndex, StringComparer.Ordinal);
        }

        private static MenuLocation ToMenuLocation(string location)
        {
            switch (location)
            {
                case "TreeView":
                    return MenuLocation.Popup_Tree;
                case "Diagram":
                    return MenuLocation.Popup_Diagram;
                default:
                    return MenuLocation.MainMenu;
            }
        }

        private static IEnumerable<Type> ExportedTypes(string file)
        {
            try
            {
                return Assembly.Load(AssemblyName.GetAssemblyName(file)).GetExportedTypes();
            }
            catch (Exception)
            {
                // Not a .NET assembly, or one whose dependencies are not here: it holds no plug-in.
                return new Type[0];
            }
        }
    }
}
