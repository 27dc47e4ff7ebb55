/// <summary>
/// A plain panel. The blocker kinds derive from it; callers tell them apart by type.
/// </summary>
public class PanelDefinition {
}
