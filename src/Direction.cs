/// <summary>
/// The type of ObjectCustom.direction. No script names a value of it, so none is declared.
/// </summary>
public enum Direction {
}
