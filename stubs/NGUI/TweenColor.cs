// Stand-in for NGUI: TweenColor, tweens the whole colour of the object's SpriteRenderer, else of its UIWidget.
using UnityEngine;

public class TweenColor : UITweener {

	public Color from = Color.white;
	public Color to = Color.white;

	protected override void Sample(float factor) {
		Color c = Color.Lerp(from, to, factor);
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null) {
			sr.color = c;
			return;
		}
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) {
			widget.color = c;
		}
	}
}
