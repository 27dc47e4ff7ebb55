using UnityEngine;

/// <summary>
/// The panel under a cell: its kind, its tile (with PanelTracker) and, on frost, the overlay
/// tagged "Frost" (null where none).
/// </summary>
public class BoardPanel {
	public PanelDefinition pnd;
	public GameObject backPanel;
	public GameObject frontPanel;
}
