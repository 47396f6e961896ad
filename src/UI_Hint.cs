using UnityEngine;

/// <summary>
/// Hint panel: the hint, the answer and the second hint.
/// </summary>
public class UI_Hint : MonoBehaviour {

	public UILabel hint;
	public UILabel answer;
	public UILabel hint2;

	public void Init() {
		hint.text = string.Empty;
		answer.text = string.Empty;
		hint2.text = string.Empty;
	}

	public void SetHintText(string hint_text, string answer_text, string hint2_text) {
		hint.text = hint_text;
		answer.text = answer_text;
		hint2.text = hint2_text;
	}
}
