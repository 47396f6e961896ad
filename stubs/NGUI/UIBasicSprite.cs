// Stand-in for NGUI: UIBasicSprite, the common base of UISprite and UI2DSprite.
public abstract class UIBasicSprite : UIWidget {
}
