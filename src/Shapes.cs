/// <summary>
/// The form of an inventory piece.
/// </summary>
public enum Shapes {
	Cube
}
