/*
 * Counts shakes from the accelerometer's x axis and raises events. One shake is counted when tilt
 * goes above +sensitivity and then below −sensitivity. Each counted shake invokes shake_event.
 * Once shake_cnt reaches shake_max, clear_event fires once and counting stops.
 */
using UnityEngine;
using UnityEngine.Events;

public class Shake:MonoBehaviour
{
	private float katamuki_x;
	private float katamuki_y;
	private bool shake_check;
	private bool shake_clear;
	public int shake_cnt{get;set;}
	public float sensitivity;
	public int shake_max;


	[SerializeField] UnityEvent shake_event;
	[SerializeField] UnityEvent clear_event;

	void Update ()
	{
		if (!shake_clear) {
			
			katamuki_x = Input.acceleration.x;
			katamuki_y = Input.acceleration.x;

			if (sensitivity < katamuki_x) {
				shake_check = true;
			} else if (sensitivity * -1f > katamuki_x && shake_check) {
				shake_cnt ++;
				shake_check = false;
				if(shake_event != null){
					shake_event.Invoke ();	
				}
			}

			if (shake_cnt >= shake_max) {
				shake_clear = true;
				clear_event.Invoke ();	

			}
		}
	}
}
