/*
 * Declares a COM-visible dual interface through which a search tab exposes its read-only ProgID,
 * its editable title and its EA repository.
 */
using System;
using System.Runtime.InteropServices;
using EA;

namespace SELDAZO.EAAddin.IntegrationArchitect.Plugin.AdvancedSearch
{
    [ComVisible(true)]
    [Guid("12c26d4c-4843-4510-b0f0-4bb2ba236f0f"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAdvancedSearchTab
    {
        string ProgID { get;}
        string Title { get; set; }

        Repository Repository { get; set; }
    }
}
