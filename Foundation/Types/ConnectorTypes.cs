namespace SELDAZO.EAAddin.Foundation.Types
{
    /// <summary>
    /// EA's connector types as EA stores them in t_connector.Connector_Type.
    /// </summary>
    public enum ConnectorTypes
    {
        None,
        Abstraction,
        Aggregation,
        Assembly,
        Association,
        Collaboration,
        Connector,
        ControlFlow,
        Delegate,
        Dependency,
        Generalization,
        InformationFlow,
        Nesting,
        NoteLink,
        ObjectFlow,
        Realisation,
        Sequence,
        StateFlow,
        Usage,
        UseCase
    }
}
