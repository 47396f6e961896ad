/*
 * Keeps the backlog label tall enough for its text: Update resizes only when the text differs from
 * the last seen copy, and ResizeHeight estimates the wrapped line count.
 */
using UnityEngine;

public class UI_BackLog : MonoBehaviour {

	public GameObject obj;
	public UILabel label_log;
	public GameObject close;
	string beforeText = string.Empty;

	void Update() {
		if(label_log.text != beforeText) {
			ResizeHeight();
			beforeText = label_log.text;
		}
	}

	void ResizeHeight() {
		int lineNum = 1;
		int lineWidth = 0;
		// Characters per line, e.g. width 300, fontSize 20, spacingX 5 gives 300 / 25 = 12.
		int widthNum = label_log.width / (label_log.fontSize + label_log.spacingX);
		foreach (var c in label_log.text) {
			if(c != '\n') {
				lineWidth++;
				// A full line wraps, so the count also grows without a newline.
				if(lineWidth >= widthNum) {
					lineWidth = 0;
					lineNum++;
				}
			} else {
				lineWidth = 0;
				lineNum++;
			}
		}
		label_log.height = (label_log.fontSize + label_log.spacingY) * lineNum;
	}

	public void BackLogActive(bool enable) {
		obj.SetActive(enable);
	}
}
