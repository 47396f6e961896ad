/// <summary>
/// A plain class that declares no fields or methods.
/// </summary>
public class TextEvent {
}
