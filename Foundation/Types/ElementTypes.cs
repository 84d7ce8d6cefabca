namespace SELDAZO.EAAddin.Foundation.Types
{
    /// <summary>
    /// EA's element types as EA stores them in t_object.Object_Type.
    /// </summary>
    public enum ElementTypes
    {
        None,
        Action,
        Activity,
        Actor,
        Artifact,
        Boundary,
        Class,
        Component,
        Connector,
        Constraint,
        DataType,
        Decision,
        Enumeration,
        Event,
        Interface,
        Node,
        Note,
        Object,
        Package,
        Requirement,
        State,
        StateMachine,
        Text,
        UseCase
    }
}
