/*
 * Adds a refresh command to the tree popup, diagram popup and main menu, and reloads what the user
 * is working on when it is clicked. The click handler checks the host's popup location. From a
 * diagram popup it reloads the current diagram; from a tree popup it maps the selected tree item
 * to a package ID and refreshes that package in the model view. Exceptions from either path are
 * shown in an error box rather than propagated. The remaining members expose resource strings and
 * base-class state through the plugin interfaces.
 */
using System;
using System.Collections.Generic;
using EA;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using System.Windows.Forms;
using SELDAZO.UserInfo;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Options;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Refresh.Properties;
using SELDAZO.Plugin.PluginInterface;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Refresh
{
    public class RefreshPlugin : IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
    {
        /// <summary>
        /// Creates the menu item on the host for the three locations and routes its Click event to
        /// MenuItem_Click.
        /// </summary>
        public void PluginInit()
        {
            MenuItem = new EAMenuItem(IAHost, Resources.MenuName,
                MenuLocation.Popup_Tree | MenuLocation.MainMenu | MenuLocation.Popup_Diagram);

            MenuItem.ItemIndex = "0040";
            MenuItem.Click += new EventHandler(MenuItem_Click);
        }

        private void MenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // When the popup location is neither of these two, for example the main menu, no
                // branch matches and the click does nothing.
                if (IAHost.PopupLocation.Equals(MenuLocation.Popup_Diagram))
                {
                    ReloadDiagram();
                }
                else if (IAHost.PopupLocation.Equals(MenuLocation.Popup_Tree))
                {
                    ReloadTree();
                }
            }
            catch (Exception ex)
            {
                Messages.ErrorBox(ex.Message, ex.ToString());
            }
        }

        private void ReloadDiagram()
        {
            Diagram d = IAHost.Repository.GetCurrentDiagram();
            // The null check skips the reload when the repository returns no current diagram.
            if (d != null)
            {
                IAHost.Repository.ReloadDiagram(d.DiagramID);
            }
        }

        private void ReloadTree()
        {
            object obj;
            // The returned ObjectType tells which kind of object was written to obj, and each cast
            // below relies on that match.
            ObjectType type = IAHost.Repository.GetTreeSelectedItem(out obj);

            // A package refreshes itself, while elements and diagrams refresh the package that
            // contains them.
            if (type.Equals(ObjectType.otPackage))
            {
                Package pkg = (Package)obj;
                IAHost.Repository.RefreshModelView(pkg.PackageID);
            }
            else if (type.Equals(ObjectType.otElement))
            {
                Element elem = (Element)obj;
                IAHost.Repository.RefreshModelView(elem.PackageID);
            }
            else if (type.Equals(ObjectType.otDiagram))
            {
                Diagram diag = (Diagram)obj;
                IAHost.Repository.RefreshModelView(diag.PackageID);
            }
            else if (type.Equals(ObjectType.otMethod))
            {
                Method method = (Method)obj;
                Element parentElem = IAHost.Repository.GetElementByID(method.ParentID);
                if (parentElem != null)
                {
                    IAHost.Repository.RefreshModelView(parentElem.PackageID);
                }
            }
            else if (type.Equals(ObjectType.otAttribute))
            {
                EA.Attribute attribut = (EA.Attribute)obj;
                Element parentElem = IAHost.Repository.GetElementByID(attribut.ParentID);
                if (parentElem != null)
                {
                    IAHost.Repository.RefreshModelView(parentElem.PackageID);
                }
            }
        }

        #region interface implementation

        public string FunctionGroupDescription
        {
            get { return Resources.PlugFNCGroupDescription; }
        }

        public string FunctionGroupGUID
        {
            get { return Resources.PluginFunctionGroupID; }
        }

        public string GUID
        {
            get { return Resources.PlugGuid; }
        }

        public string PluginLicenseKey
        {
            get { return Resources.PlugLicense; }
        }

        public string NeededHostGUID
        {
            get { return Resources.PlugHostGuid; }
        }

        /// <summary>
        /// These explicit interface members forward to the same-named members of the base class.
        /// </summary>
        EAMenuItem IIntegrationArchitectPlugin.MenuItem
        {
            get { return MenuItem; }
            set { MenuItem = value; }
        }

        List<PluginOptions> IIntegrationArchitectPlugin.Options
        {
            get { return Options; }
            set { Options = value; }
        }

        IPluginHost IPlugin.Host
        {
            get { return Host; }
            set { Host = value; }
        }

        PluginPlatform IPlugin.Platform
        {
            get { return Platform; }
        }

        PluginNeededHostType IPlugin.NeededHostType
        {
            get { return NeededHostType; }
        }
        #endregion
    }
}
