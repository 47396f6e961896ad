// Stand-in for NGUI: UI2DSprite, a widget showing a Unity sprite.
public class UI2DSprite : UIBasicSprite {
}
