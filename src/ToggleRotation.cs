/*
 * Steps through change_rotation on each call, wrapping from the last entry back to index 0. It
 * applies the angles to target_object, or to this object when none is set. With three entries and
 * the default state 0, calls go 1, 2, 0.
 */
using UnityEngine;

public class ToggleRotation : MonoBehaviour
{
    public int roll_state { get; set; }
    public GameObject target_object;

    [SerializeField] Vector3[] change_rotation;

    public void Change_Rotation()
    {
        if (roll_state == change_rotation.Length - 1)
        {
            roll_state = 0;
        }
        else
        {
            roll_state++;
        }

        if (target_object == null)
        {
            transform.localEulerAngles = change_rotation[roll_state];
        }
        else
        {
            target_object.transform.localEulerAngles = change_rotation[roll_state];
        }
    }
}
