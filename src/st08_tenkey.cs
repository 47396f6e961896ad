/*
 * Collects keypad digits into input_text, lights one display sprite per digit and compares the
 * result with answer_text. TenkeyInput treats 100 as check and 101 as reset, and appends any other
 * number until input_max digits are held.
 */
using UnityEngine;
using UnityEngine.Events;

public class st08_tenkey : MonoBehaviour
{
    public GameObject[] tenkey_obj;
    public GameObject[] display_num;
    public string answer_text;
    public int input_max;
    public bool autocheck;

    [SerializeField]
    private UnityEvent clear;
    [SerializeField]
    private UnityEvent faild;

    public string input_text { get; set; }

    public int input_cnt { get; set; }

    public void TenkeyInput(int num)
    {
        if (num == 100)
        {
            TenkeyCheck();
        }
        else if (num == 101)
        {
            TenkeyReset();
        }
        else
        {
            // Digits past input_max are dropped. With autocheck, input_max 4 checks right on the
            // fourth digit.
            if (input_cnt < input_max)
            {
                input_cnt += 1;
                input_text += num;
                NumberDisplay();
            }

            if (autocheck && input_cnt == input_max)
                TenkeyCheck();
        }
    }

    public void TenkeyReset()
    {
        input_cnt = 0;
        input_text = string.Empty;

        for (int i = 0; i < display_num.Length; i++)
        {
            display_num[i].GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    public void TenkeyCheck()
    {
        if (input_text == answer_text)
        {
            clear.Invoke();
        }
        else
        {
            // A wrong code is cleared only with autocheck; otherwise it stays until the reset key.
            if (autocheck)
                TenkeyReset();

            faild.Invoke();
        }
    }

    private void NumberDisplay()
    {
        // An empty display_num skips display. Otherwise the first input_cnt sprites are lit, so
        // the array needs input_max entries.
        if (display_num.Length > 0)
        {
            for (int i = 0; i < display_num.Length; i++)
            {
                display_num[i].GetComponent<SpriteRenderer>().enabled = false;
            }

            for (int i = 0; i < input_cnt; i++)
            {
                int input_num = 0;
                input_num = int.Parse(input_text.Substring(i, 1));

                display_num[i].GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
}
