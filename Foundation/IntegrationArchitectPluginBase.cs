using System.Collections.Generic;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Options;
using SELDAZO.Plugin.PluginInterface;

namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation
{
    /// <summary>
    /// What every plug-in of the add-in shares: its menu item, options and the host that loaded it.
    /// </summary>
    public abstract class IntegrationArchitectPluginBase
    {
        public EAMenuItem MenuItem { get; set; }

        public List<PluginOptions> Options { get; set; }

        public IPluginHost Host { get; set; }

        public PluginPlatform Platform
        {
            get { return PluginPlatform.EnterpriseArchitect; }
        }

        public PluginNeededHostType NeededHostType
        {
            get { return PluginNeededHostType.IntegrationArchitect; }
        }

        /// <summary>
        /// The add-in that loaded the plug-in.
        /// </summary>
        protected IntegrationArchitectHost IAHost
        {
            get { return Host as IntegrationArchitectHost; }
        }
    }
}
