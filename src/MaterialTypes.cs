/// <summary>
/// What an inventory piece is made of.
/// </summary>
public enum MaterialTypes {
	Wood
}
