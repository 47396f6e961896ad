using UnityEngine;

public class UI_Menu : MonoBehaviour
{
    public GameObject obj;
    public GameObject close;

    public UILabel st_num;

    public void Init()
    {
        int one = GameEngine.stage_num / 10 % 10;
        int two = GameEngine.stage_num % 10;

        // The tens digit is shown only from stage 10 on, so stage 7 displays as 7 and stage 12 as 12.
        st_num.text = one > 0 ? string.Empty + one + two : string.Empty + two; 
    }

    public void MenuChange(bool enable)
    {
        obj.SetActive(enable);
    }
}
