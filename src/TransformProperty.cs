/// <summary>
/// The type of ObjectCustom.transformPropery. No script names a value of it, so none is declared.
/// </summary>
public enum TransformProperty {
}
