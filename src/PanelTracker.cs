/// <summary>
/// Makes a board panel respond to clicks. Each time it is enabled it makes sure a BoxCollider
/// exists, scales the object to match the game manager's board shape, and moves the collider
/// center; a click-release sends the panel's stored grid coordinates to JMFRelay.onPanelClick.
/// </summary>
public class PanelTracker : UnityEngine.MonoBehaviour {
    [UnityEngine.HideInInspector]
    public int[] arrayRef = new int[2];
    [UnityEngine.HideInInspector]
    public GameManager gm
	{
		get { return JMFUtils.gm; }
	}
    
    private int x {
        get {
            return arrayRef[0];
        }
    }
    private int y {
        get {
            return arrayRef[1];
        }
    }
    
    private void OnEnable() {
        // Enabled again, the tile keeps the collider it was given.
        UnityEngine.BoxCollider _boxCollider = gameObject.GetComponent<UnityEngine.BoxCollider>();
        if (!_boxCollider) _boxCollider = gameObject.AddComponent<UnityEngine.BoxCollider>();
        // Scaling is skipped when no game manager is available. Any board type other than Hexagon,
        // including unknown ones, uses square scaling.
        if (gm) {
            switch (gm.boardType) {
                case BoardType.Square:
                default:
                    JMFUtils.autoScale(gameObject);
                    break;
                case BoardType.Hexagon:
                    JMFUtils.autoScaleHexagon(gameObject);
                    break;
            }
        }
        // The collider center is reset on every enable, after scaling.
        _boxCollider.center = new UnityEngine.Vector3(0, 0, 10);
    }
    
    private void OnMouseUpAsButton() {
        JMFRelay.onPanelClick(x, y);
    }
}
