namespace SELDAZO.EAAddin.Foundation.Types
{
    /// <summary>
    /// EA's diagram types as EA stores them in t_diagram.Diagram_Type.
    /// </summary>
    public enum DiagramTypes
    {
        None,
        Activity,
        Analysis,
        Collaboration,
        Component,
        CompositeStructure,
        Custom,
        Deployment,
        InteractionOverview,
        Logical,
        Object,
        Package,
        Sequence,
        Statechart,
        Timing,
        UseCase
    }
}
