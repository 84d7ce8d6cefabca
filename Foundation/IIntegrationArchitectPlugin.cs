using System.Collections.Generic;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu;
using SELDAZO.EAAddin.IntegrationArchitect.Foundation.Options;

namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation
{
    /// <summary>
    /// A plug-in of the add-in: its menu item, its options and its function group.
    /// </summary>
    public interface IIntegrationArchitectPlugin
    {
        EAMenuItem MenuItem { get; set; }

        List<PluginOptions> Options { get; set; }

        string FunctionGroupDescription { get; }

        string FunctionGroupGUID { get; }
    }
}
