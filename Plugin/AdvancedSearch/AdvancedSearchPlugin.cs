namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch
{
    using System;
    using System.Windows.Forms;

    using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
    using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu;
    using SELDAZO.Plugin.PluginInterface;

    /// <summary>
    /// The Advanced Search Plugin
    /// </summary>
    public class AdvancedSearchPlugin : IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
    {
        /// <summary>
        /// Initializes the plug in.
        /// </summary>
        public void PluginInit()
        {
            // The menu item is created only in PluginInit, so the Click handler is not attached
            // before initialization runs.
            this.MenuItem = new EAMenuItem(this.IAHost, Properties.Resources.MenuName, MenuLocation.Tools);
            // ItemIndex is a zero-padded string, which suggests menu entries are ordered by text,
            // where "0020" sorts before "0100" but "20" would not.
            this.MenuItem.ItemIndex = "0020";
            this.MenuItem.Click += this.MenuItemClick;
        }

        /// <summary>
        /// Handles the Click event of the MenuItem control for the Advanced Search
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void MenuItemClick(object sender, EventArgs e)
        {
            // Any exception from creating the view is caught here and shown as a message box, so a
            // failure never reaches the host through the menu handler.
            try
            {
                // The user-scoped DisplayAsTab setting picks the host: a dockable tab or a
                // diagram. Its default is False, so a fresh install opens the search as a diagram.
                IAdvancedSearchTab advancedSearchTab = Properties.Settings.Default.DisplayAsTab
                    ? AdvancedSearchTab.CreateDockableWindow(this.IAHost.Repository, "EnarSpy AdvSearch")
                    : AdvancedSearchTab.CreateDiagram(this.IAHost.Repository, "EnarSpy AdvSearch");
                // The repository is assigned after creation, so both the tab and the diagram
                // variants receive it the same way regardless of which factory built them.
                advancedSearchTab.Repository = this.IAHost.Repository;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.msgErrorPrefix + ex.Message, Properties.Resources.titleAdvancedSearch, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Gets the function group description.
        /// </summary>
        /// <value>The function group description.</value>
        public string FunctionGroupDescription
        {
            get { return Properties.Resources.PlugFNCGroupDescription; }
        }

        /// <summary>
        /// Gets the function group GUID, used to hide all Menu entries.
        /// </summary>
        /// <value>The function group GUID.</value>
        public string FunctionGroupGUID
        {
            get { return Properties.Resources.PluginFunctionGroupID; }
        }

        /// <summary>
        /// Gets the GUID.
        /// </summary>
        /// <value>The GUID.</value>
        public string GUID
        {
            get { return Properties.Resources.PlugGuid; }
        }

        /// <summary>
        /// Gets the license key.
        /// </summary>
        /// <value>The license key.</value>
        public string PluginLicenseKey
        {
            get { return Properties.Resources.PlugLicense; }
        }

        /// <summary>
        /// Gets the needed host GUID. Empty, if not needed.
        /// </summary>
        /// <value>The needed host GUID.</value>
        public string NeededHostGUID
        {
            get { return Properties.Resources.PlugHostGuid; }
        }
    }
}
