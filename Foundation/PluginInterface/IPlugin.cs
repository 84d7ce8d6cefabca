namespace SELDAZO.Plugin.PluginInterface
{
    /// <summary>
    /// A plug-in that a host finds, hands itself to (Host) and initializes (PluginInit).
    /// </summary>
    public interface IPlugin
    {
        void PluginInit();

        string GUID { get; }

        string NeededHostGUID { get; }

        string PluginLicenseKey { get; }

        IPluginHost Host { get; set; }

        PluginPlatform Platform { get; }

        PluginNeededHostType NeededHostType { get; }
    }

    /// <summary>
    /// The program that loads the plug-ins.
    /// </summary>
    public interface IPluginHost
    {
    }

    /// <summary>
    /// The platform a plug-in runs on.
    /// </summary>
    public enum PluginPlatform
    {
        EnterpriseArchitect
    }

    /// <summary>
    /// The kind of host a plug-in needs.
    /// </summary>
    public enum PluginNeededHostType
    {
        IntegrationArchitect
    }
}
