// Stand-in for NGUI: UILabel, a text widget. Nothing is drawn; it keeps the text and its layout numbers.
public class UILabel : UIWidget {

	public string text = string.Empty;
	public int width = 400;
	public int height = 20;
	public int fontSize = 20;
	public int spacingX = 0;
	public int spacingY = 0;
}
