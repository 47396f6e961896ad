/*
 * Runs a toggle puzzle where each object in input_objs holds a value from 0 to input_max - 1 in
 * input_num. ToggleInput advances one element and redraws it by mode, or uses the reserved numbers
 * 100 to check and 101 to reset. A check joins all values into a string and compares it with
 * answer_text; a match disables every element's collider and fires clear. ToggleCheckPush also
 * resets and fires faild on a mismatch.
 */
using UnityEngine;
using UnityEngine.Events;

public class st07_input_01 : MonoBehaviour
{

    [SerializeField]
    private Mode mode;
    [SerializeField]
    private GameObject[] input_objs;

    [SerializeField]
    private SpriteController[] change_sprt;
    [SerializeField]
    private GameObject[] change_obj;
    [SerializeField]
    private Vector3[] change_transform;
    [SerializeField]
    private Color[] change_color;

    public string answer_text;
    public int input_max;
    public bool autocheck;

    [SerializeField]
    private UnityEvent clear;
    [SerializeField]
    private UnityEvent faild;


    public int[] input_num { get; set; }

    void Start()
    {
        // Holds one slot per input object, all zero at first.
        input_num = new int[input_objs.Length];
    }

    public void ToggleInput(int num)
    {
        AudioController.Play("st01_input");

        if (num == 100)
        {
            ToggleCheck();
        }
        else if (num == 101)
        {
            TenkeyReset();
        }
        else
        {
            // Values wrap around: with input_max 4, taps give 1, 2, 3, then 0 again.
            if (input_num[num] == input_max - 1)
                input_num[num] = 0;
            else
                input_num[num]++;

            ToggleElement(num);

            if (autocheck)
                ToggleCheck();
        }
    }

    /// <summary>
    /// Color, Position and Rotation index their arrays by the new value, so those arrays need
    /// input_max entries. Object and None change nothing.
    /// </summary>
    private void ToggleElement(int num)
    {
        if (mode == Mode.Sprite)
        {
            SpriteController sprt = input_objs[num].GetComponent<SpriteController>();
            sprt.ChangeNum(input_num[num]);
        }
        else if (mode == Mode.Color)
        {
            SpriteRenderer sprt = input_objs[num].GetComponent<SpriteRenderer>();
            sprt.color = change_color[input_num[num]];
        }
        else if (mode == Mode.Position)
        {
            Transform tran = input_objs[num].transform;
            tran.localPosition = change_transform[input_num[num]];
        }
        else if (mode == Mode.Rotation)
        {
            Transform tran = input_objs[num].transform;
            tran.localEulerAngles = change_transform[input_num[num]];
        }
    }

    public void TenkeyReset()
    {
        for (int i = 0; i < input_num.Length; i++)
        {
            input_num[i] = 0;
        }

        for (int i = 0; i < input_objs.Length; i++)
        {
            // Sprite mode resets through ChangeNum(0), and the other modes use entry 0 of their
            // arrays, the same entry a value of 0 selects.
            if (mode == Mode.Sprite) input_objs[i].GetComponent<SpriteController>().ChangeNum(0);

            if(mode == Mode.Color)
            {
                input_objs[i].GetComponent<SpriteRenderer>().color = change_color[0];
            }
            else if(mode == Mode.Position)
            {
                input_objs[i].transform.localPosition = change_transform[0];
            }
            else if(mode == Mode.Rotation)
            {
                input_objs[i].transform.localEulerAngles = change_transform[0];
            }
        }
    }

    public void ToggleCheck()
    {
        string input_text = string.Empty;
        // Values are joined without separators, so [1, 0, 3] becomes "103", and a value of 10 or
        // more adds two characters.
        for (int i = 0; i < input_num.Length; i++)
        {
            input_text += input_num[i];
        }

        if (input_text == answer_text)
        {
            for (int i = 0; i < input_objs.Length; i++)
            {
                input_objs[i].GetComponent<Collider>().enabled = false;
            }
            clear.Invoke();
        }
    }

    public void ToggleCheckPush()
    {
        string input_text = string.Empty;
        for (int i = 0; i < input_num.Length; i++)
        {
            input_text += input_num[i];
        }

        if (input_text == answer_text)
        {
            for (int i = 0; i < input_objs.Length; i++)
            {
                input_objs[i].GetComponent<Collider>().enabled = false;
            }
            clear.Invoke();
        }
        else
        {
            // The elements return to 0 before faild fires, so listeners see the reset state.
            TenkeyReset();
            faild.Invoke();
        }
    }

    public enum Mode
    {
        Sprite,
        Object,
        Color,
        Position,
        Rotation,
        None
    }
}
