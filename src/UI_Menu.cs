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

        // Only the last digit of stage_num is shown, so stage 12 displays as 2.
        st_num.text = string.Empty + two; 
    }

    public void MenuChange(bool enable)
    {
        obj.SetActive(enable);
    }
}
