using UnityEngine;

public class UI_Menu : MonoBehaviour
{
    public GameObject obj;
    public GameObject close;

    public UILabel st_num;

    public void Init()
    {
        int tens = GameEngine.stage_num / 10 % 10;
        int ones = GameEngine.stage_num % 10;

        // The tens digit is shown only from stage 10 on, so stage 7 displays as 7 and stage 12 as 12.
        st_num.text = tens > 0 ? string.Empty + tens + ones : string.Empty + ones; 
    }

    public void MenuChange(bool enable)
    {
        obj.SetActive(enable);
    }
}
