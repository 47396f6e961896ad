// Stand-in for NGUI: TweenRotation, tweens transform.localEulerAngles.
using UnityEngine;

public class TweenRotation : UITweener {

	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) {
		transform.localEulerAngles = Vector3.Lerp(from, to, factor);
	}
}
