/*
 * Turns a two-finger pinch into zoom_value, a number kept between -1 and 1 for other code to read,
 * and sets it back to 0 when a finger lifts.
 */
using UnityEngine;

/// <summary>
/// 両指でピンチするとAny値が変動するクラス
/// </summary>
public class Pinch : MonoBehaviour {

	/// <summary>Pinchによって変更される対象</summary>
	public GameObject pinch_target;

	/// <summary>戻った距離</summary>
	private float backdist;

	/// <summary>新たにピンチされた距離</summary>
	private float newdist;

	/// <summary>ピンチしてる値</summary>
	public float zoom_value;

	/// <summary>Pinch速度</summary>
	float zoom_speed = 500f;

	private void Update () {

		//スマフォのみ
		if(Input.touchCount >= 2)
		{
			Touch touchF = Input.GetTouch(0);//1本目の指
			Touch touchS = Input.GetTouch(1);//2本目の指
			// A newly placed finger resets the baseline distance, and each later move is measured
			// against that baseline.
			if (touchF.phase == TouchPhase.Began || touchS.phase == TouchPhase.Began) {

				//指が接触した
				backdist = Vector2.Distance(touchF.position,touchS.position);

			}
			else if(touchF.phase == TouchPhase.Moved && touchS.phase == TouchPhase.Moved){

				//指をスライドさせた
				newdist =  Vector2.Distance(touchF.position,touchS.position);
				// Spreading the fingers gives a positive value: going from 100 to 350 pixels apart
				// gives (100-350)/500*-1 = 0.5.
				zoom_value = (backdist - newdist)/zoom_speed*-1;

				//最大値
				if(zoom_value >= 1f){
					zoom_value = 1f;
				}
				else if(zoom_value <= -1f){
					zoom_value = -1f;
				}

			}
			else if( touchF.phase == TouchPhase.Ended ||touchS.phase == TouchPhase.Ended){

				//指が離れた
				zoom_value = 0;

			}
		}
	}
}
