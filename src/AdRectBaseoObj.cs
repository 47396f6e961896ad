using UnityEngine;

/// <summary>
/// One ad slot under an AdRectBase.
/// </summary>
public class AdRectBaseoObj : MonoBehaviour
{
    /// <summary>
    /// Layer kept for ad objects.
    /// </summary>
    public const int AdLayer = 8;

    public void SetAdLayer()
    {
        gameObject.layer = AdLayer;
    }
}
