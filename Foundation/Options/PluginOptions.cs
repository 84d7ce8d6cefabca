namespace SELDAZO.EAAddin.IntegrationArchitect.Foundation.Options
{
    /// <summary>
    /// An option of a plug-in.
    /// </summary>
    public class PluginOptions
    {
    }
}
