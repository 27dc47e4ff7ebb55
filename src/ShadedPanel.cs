/// <summary>
/// A blocker panel; Board.panelHit breaks it back to a plain one.
/// </summary>
public class ShadedPanel : PanelDefinition {
}
