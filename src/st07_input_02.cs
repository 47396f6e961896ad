/*
 * Runs a toggle puzzle that plays st02_input on each tap and keeps one value per input object in
 * input_num. Regular numbers step an element through 0 to input_max - 1 and redraw it as a sprite,
 * colour, position or rotation. The number 100 compares the joined values with answer_text, and
 * 101 resets. A match locks every element by disabling its collider and fires clear.
 * ToggleCheckPush also fires faild after resetting on a wrong answer.
 */
using UnityEngine;
using UnityEngine.Events;

public class st07_input_02 : MonoBehaviour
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


    /// <summary>
    /// Sized to input_objs in Start, with every slot starting at 0.
    /// </summary>
    public int[] input_num { get; set; }

    void Start()
    {
        input_num = new int[input_objs.Length];
    }

    public void ToggleInput(int num)
    {
        AudioController.Play("st02_input");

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
            // Reaching input_max - 1 wraps to 0: with input_max 3, the values go 0, 1, 2, 0.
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
    /// The new value indexes change_color or change_transform directly, so those arrays need at
    /// least input_max entries. The Object and None modes leave the element as it is.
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
            // Entry 0 of each array is the look that value 0 selects, so a reset element matches a
            // fresh one.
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
        // Digits are concatenated in input_objs order: [2, 2, 0] gives "220". A value of 12 adds
        // "12", so answer_text must use the same spelling.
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
            // A wrong push clears every element before faild is invoked.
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
