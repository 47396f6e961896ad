/*
 * Scrolls the main texture vertically as the player drags. The offset at press time is kept, and
 * each drag frame adds the vertical movement scaled by 0.0007. Repeat wraps the result into 0–1:
 * from offset 0.9, dragging 200 px up gives 0.9 − 0.14 = 0.76.
 */
using UnityEngine;

public class SpriteDrug : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    Vector3 press_pos;
    Vector2 press_offset;

    void OnMouseDown()
    {
        press_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        press_offset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        Debug.Log(press_offset);
    }

    void OnMouseDrag()
    {
        Vector3 drag_pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        float ofset_y = Mathf.Repeat(press_offset.y + (press_pos.y - drag_pos.y) * 0.0007f, 1);
        Vector2 ofset = new Vector2(0, ofset_y);
        // Writing to sharedMaterial changes every renderer that uses this material, not only this
        // one.
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", ofset);
    }
}
