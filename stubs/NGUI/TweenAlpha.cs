// Stand-in for NGUI: TweenAlpha, tweens the alpha of the object's SpriteRenderer, else of its UIWidget.
using UnityEngine;

public class TweenAlpha : UITweener {

	public float from = 0f;
	public float to = 1f;

	protected override void Sample(float factor) {
		float a = Mathf.Lerp(from, to, factor);
		SpriteRenderer sr = GetComponent<SpriteRenderer>();
		if (sr != null) {
			Color c = sr.color;
			c.a = a;
			sr.color = c;
			return;
		}
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null) {
			widget.alpha = a;
		}
	}
}
