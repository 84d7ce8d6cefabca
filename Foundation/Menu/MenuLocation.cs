using System;

namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation.Menu
{
    /// <summary>
    /// Where in EA a menu item is shown.
    /// </summary>
    [Flags]
    public enum MenuLocation
    {
        MainMenu = 1,
        Tools = 2,
        Popup_Tree = 4,
        Popup_Diagram = 8,
        AllPackageViews = MainMenu | Popup_Tree | Popup_Diagram
    }
}
