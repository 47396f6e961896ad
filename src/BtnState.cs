/// <summary>
/// State of the toolbar buttons. While a limiter is set, that toolbar takes no taps.
/// </summary>
[System.Serializable]
public class BtnState {

	public bool top_limiter { get; set; }
	public bool bottom_limiter { get; set; }
}
