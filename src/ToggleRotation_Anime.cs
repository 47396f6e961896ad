/*
 * Steps through change_rotation with an animated TweenRotation on target_object. Each call records
 * the previous index, advances or wraps, and starts a coroutine. While the tween runs, the
 * coroutine disables this object's collider. It turns the collider back on after the tween's
 * duration.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ToggleRotation_Anime : MonoBehaviour
{
    public int roll_state { get; set; }
    public int pre_roll_state;
    public GameObject target_object;

    [SerializeField] Vector3[] change_rotation;

    public void Change_Rotation()
    {
        // Saved before roll_state changes so Rotate_Animation can tween from the old entry.
        pre_roll_state = roll_state;

        if (roll_state == change_rotation.Length - 1)
        {
            roll_state = 0;
            StartCoroutine(Rotate_Animation_zero());
        }
        else
        {
            roll_state++;
            StartCoroutine(Rotate_Animation());
        }
    }

    IEnumerator Rotate_Animation()
    {
        TweenRotation _tween = target_object.GetComponent<TweenRotation>();
        Collider _collider = GetComponent<Collider>();

        _tween.from = change_rotation[pre_roll_state];
        _tween.to = change_rotation[roll_state];
        _tween.ResetToBeginning();
        // With the collider off, pointer input on this object cannot start another rotation until
        // the wait below ends.
        _collider.enabled = false;

        _tween.PlayForward();

        yield return new WaitForSeconds(_tween.duration);
        _collider.enabled = true;
    }

    IEnumerator Rotate_Animation_zero()
    {
        TweenRotation _tween = target_object.GetComponent<TweenRotation>();
        Collider _collider = GetComponent<Collider>();

        // The wrap case starts the tween from the object's current angles instead of the last
        // array entry; only the target is entry 0.
        _tween.from = target_object.transform.localEulerAngles;
        _tween.to = change_rotation[0];
        _tween.ResetToBeginning();
        _collider.enabled = false;

        _tween.PlayForward();

        yield return new WaitForSeconds(_tween.duration);
        _collider.enabled = true;
    }
}
