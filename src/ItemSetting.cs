/// <summary>
/// Serializable item settings class that declares no fields or methods.
/// </summary>
[System.Serializable]
public class ItemSetting {
}
