/// <summary>
/// State of the toolbar buttons. The limiters are set while the toolbars fade in.
/// </summary>
[System.Serializable]
public class BtnState {

	public bool top_limiter { get; set; }
	public bool bottom_limiter { get; set; }
}
