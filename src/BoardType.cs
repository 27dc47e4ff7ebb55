/// <summary>
/// The shape of the board's cells; PanelTracker fits each tile to it.
/// </summary>
public enum BoardType {
	Square,
	Hexagon
}
