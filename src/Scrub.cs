/*
 * Fades a sprite out as the player drags across it. The press position is stored on mouse-down.
 * Each drag frame, provided the ray under the pointer hits a collider tagged "Touch", the offset
 * from that press picks a direction and lowers the alpha of this sprite and of every sprite in
 * dummys together.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Scrub : MonoBehaviour
{
    public SpriteRenderer[] dummys;
    private Vector3 start_pos;
    private Vector3 direction_pos;

    private void OnMouseDown()
    {
        start_pos = Input.mousePosition;
    }

    private void OnMouseDrag()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);//スクリーン上のmouse位置をワールド座標に変換
        RaycastHit _hit;

        if (Physics.Raycast(ray, out _hit, Mathf.Infinity))
        {//最長距離
            if (_hit.collider.tag=="Touch")
            {
                // The offset is measured from the press point, not from the previous frame, so it
                // grows through one continuous drag.
                direction_pos = Input.mousePosition - start_pos;
                ScrubAction();
            }
        }
    }

    void ScrubAction()
    {
        SpriteRenderer _spR=GetComponent<SpriteRenderer>();
        // Needs more than 50 px of movement. Horizontal checks come first, so a diagonal drag past
        // 50 on x is handled as horizontal.
        if (direction_pos.x > 50)
        {
            // Lerps current alpha toward 0 by 0.0005 per pixel: at alpha 1 and x = 200, t = 0.1
            // gives 0.9. Since this repeats every drag frame, the alpha keeps shrinking while the
            // drag is held.
            float _alpha = Mathf.Lerp(_spR.color.a, 0, direction_pos.x * 0.0005f);
            _spR.SetColor(_alpha);

            for (int i = 0; i < dummys.Length; i++)
            {
                dummys[i].SetColor(_alpha);
            }
        }
        else if (direction_pos.x < -50)
        {
            float _alpha = Mathf.Lerp(_spR.color.a, 0, direction_pos.x * -0.0005f);
            _spR.SetColor(_alpha);

            for (int i = 0; i < dummys.Length; i++)
            {
                dummys[i].SetColor(_alpha);
            }
        }
        else if (direction_pos.y > 50)
        {
            float _alpha = Mathf.Lerp(_spR.color.a, 0, direction_pos.y * 0.0005f);
            _spR.SetColor(_alpha);

            for (int i = 0; i < dummys.Length; i++)
            {
                dummys[i].SetColor(_alpha);
            }
        }
        else if (direction_pos.y < -50)
        {
            float _alpha = Mathf.Lerp(_spR.color.a, 0, direction_pos.y * -0.0005f);
            _spR.SetColor(_alpha);

            for (int i = 0; i < dummys.Length; i++)
            {
                dummys[i].SetColor(_alpha);
            }
        }
    }
}
