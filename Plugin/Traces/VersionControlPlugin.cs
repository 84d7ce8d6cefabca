/*
 * Adds a menu to the host with two package-view commands and runs them: one clears version-control
 * settings across the repository, the other clears style info on the open diagram. PluginInit has
 * to run first, because it creates the menu items and wires their Click events to the two
 * handlers. The interface members forward to the inherited MenuItem, Options, Host, Platform and
 * NeededHostType, while the GUIDs and license key come from resources. Each handler catches
 * exceptions and shows them through Messages.ErrorMemo.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Options;
using SELDAZO.EAAddin.IntegrationArchitect.Plugin.Traces.Properties;
using SELDAZO.Plugin.PluginInterface;
using SELDAZO.UserInfo;
using System.Windows.Forms;
using EA;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.Traces
{
	public class VersionControlPlugin : IntegrationArchitectPluginBase, IIntegrationArchitectPlugin, IPlugin
	{
		/// <summary>
		/// These explicit implementations are reachable only through the interface, and each reads
		/// or writes the inherited member of the same name.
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

		public void PluginInit()
		{
			// The item index sets where this menu sorts among the host's menus.
			MenuItem = new EAMenuItem(IAHost, Resources.MenuName, MenuLocation.AllPackageViews);
			MenuItem.ItemIndex = "0060";

			// Both sub-items share the parent's location, so they appear in every package view.
			_removeVersionControl = new EAMenuItem(MenuItem,
			                                       Resources.RemoveVersionControl, MenuLocation.AllPackageViews);
			_removeVersionControl.Click += RemoveVersionControlClick;
			MenuItem.SubItems.Add(_removeVersionControl);


			_resetStyles = new EAMenuItem(MenuItem, Resources.ResetStyles, MenuLocation.AllPackageViews);
			_resetStyles.Click += ResetStyleClick;
			MenuItem.SubItems.Add(_resetStyles);
			
		}

		void RemoveVersionControlClick(object sender, EventArgs e)
		{
			// This also catches exceptions thrown outside RemoveForAllPackages' own try block,
			// such as from its first confirmation dialog.
			try
			{
				// A null repository is ignored inside RemoveForAllPackages after the user
				// confirms.
				new RemoveVersionControl().RemoveForAllPackages(IAHost.Repository);
			}
			catch (Exception ex)
			{
				Messages.ErrorMemo(ex.Message, ex);
			}
		}

		/// <summary>
		/// As fields, the sub-items and their Click subscriptions stay referenced after PluginInit
		/// returns.
		/// </summary>
		EAMenuItem _removeVersionControl;
		EAMenuItem _resetStyles;

		void ResetStyleClick(object sender, EventArgs e)
		{
			// Any exception from the repository call, the dialog or the reset ends up in the catch
			// below.
			try
			{
				// With no open diagram nothing happens and no message is shown.
				Diagram diagram = IAHost.Repository.GetCurrentDiagram();
				if (diagram != null)
				{
					string msg = string.Format("This will remove the style-Info of all objects\r\n" +
											   "on diagram '{0}'.\r\n"+
											   "Continue?", diagram.Name);
					// Styles are reset only after the user agrees; the dialog names the diagram.
					if (MessageBox.Show(msg, Resources.titleTraces, MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						new ResetStyles().RemoveStyleInfo(diagram);
					}
				}
			}
			catch (Exception ex)
			{
				Messages.ErrorMemo(ex.Message, ex);
			}
		}
	}
}
