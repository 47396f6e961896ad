// Stand-in for NGUI: UISprite, a widget showing one sprite of an atlas by name.
public class UISprite : UIBasicSprite {

	public string spriteName;
}
