using UnityEngine;

public class SpriteDrug : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    Vector3 test;
    Vector2 test2;

    void OnMouseDown()
    {
        // Holds the press point and the texture offset at that moment; each drag frame is measured
        // from these.
        test = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        test2 = GetComponent<Renderer>().sharedMaterial.GetTextureOffset("_MainTex");
        Debug.Log(test2);
    }

    void OnMouseDrag()
    {
        Vector3 test3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        // Repeat wraps the offset into 0 to 1 so the texture scrolls endlessly; 1000 pixels of
        // drag moves it 0.7.
        float ofset_y = Mathf.Repeat(test2.y + (test.y - test3.y) * 0.0007f, 1);
        Vector2 ofset = new Vector2(0, ofset_y);
        // sharedMaterial changes the material asset, so every renderer using it scrolls too.
        GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", ofset);
    }
}
