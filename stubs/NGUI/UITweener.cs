// Stand-in for NGUI: UITweener, the base of the tweens. Moves a factor between 0 and 1 on the
// engine's Update and hands it to the subclass, which applies from/to to its target.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {

	public enum Style {
		Once,
		Loop,
		PingPong,
	}

	/// <summary>Seconds for one pass from 0 to 1.</summary>
	public float duration = 1f;
	public Style style = Style.Once;

	float factor;
	// 1 plays forward, -1 in reverse.
	float direction = 1f;
	// Until the first Play* the tween leaves its target alone.
	bool played;

	public void PlayForward() {
		Play(1f);
	}

	public void PlayReverse() {
		Play(-1f);
	}

	void Play(float dir) {
		direction = dir;
		played = true;
		enabled = true;
	}

	/// <summary>
	/// Puts the factor at the start of the current direction (0 forward, 1 reverse) and applies it.
	/// </summary>
	public void ResetToBeginning() {
		factor = direction > 0f ? 0f : 1f;
		Sample(factor);
	}

	void Update() {
		if (!played) {
			return;
		}
		factor += (duration > 0f ? Time.deltaTime / duration : 1f) * direction;

		if (style == Style.Once) {
			if ((factor >= 1f && direction > 0f) || (factor <= 0f && direction < 0f)) {
				factor = direction > 0f ? 1f : 0f;
				Sample(factor);
				enabled = false;
				return;
			}
		}
		else if (style == Style.Loop) {
			// Wraps past either end, e.g. 1.2 becomes 0.2 and -0.2 becomes 0.8.
			if (factor > 1f || factor < 0f) {
				factor = Mathf.Repeat(factor, 1f);
			}
		}
		else {
			// PingPong turns around at either end, e.g. 1.2 becomes 0.8 going back.
			if (factor > 1f) {
				factor = 2f - factor;
				direction = -1f;
			}
			else if (factor < 0f) {
				factor = -factor;
				direction = 1f;
			}
			factor = Mathf.Clamp01(factor);
		}
		Sample(factor);
	}

	/// <summary>Applies the value at factor (0 = from, 1 = to) to the target.</summary>
	protected abstract void Sample(float factor);
}
