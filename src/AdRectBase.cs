/*
 * Gathers the AdRectBaseoObj components found on direct children into a serialized list ordered by
 * child name, calling SetAdLayer on each one as it is added. BaseObjList exposes that list and
 * GetTag exposes the serialized tag.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[AddComponentMenu("Ad/Base")]
public class AdRectBase : MonoBehaviour
{
    [SerializeField]
    private string adtag = null;

    [SerializeField]
    private List<AdRectBaseoObj> adbases = new List<AdRectBaseoObj>();

    /// <summary>
    /// タグを取得
    /// </summary>
    public string GetTag
    {
        get
        {
            return adtag;
        }
    }

    public List<AdRectBaseoObj> BaseObjList
    {
        get
        {
            return adbases;
        }
    }

    /// <summary>
    /// 名前の順にList格納
    /// </summary>
    public void SetUp()
    {
        // Clearing first makes repeated calls rebuild the list instead of appending duplicates.
        adbases.Clear();

        // Only direct children are enumerated, sorted by name; children named "B" and "A" are
        // added as A, then B.
        foreach (Transform t in transform.Cast<Transform>().OrderBy(t => t.name))
        {
            var obj = t.GetComponent<AdRectBaseoObj>();
            // Children without the component are skipped and get no SetAdLayer call.
            if (obj != null)
            {
                obj.SetAdLayer();
                adbases.Add(obj);
            }
        }
    }
}
