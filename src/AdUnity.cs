/*
 * Publishes this component in the static instant field on Awake without calling SetUp, so its list
 * keeps its serialized contents.
 */
using UnityEngine;
using UnityEngine.Advertisements;

[DefaultExecutionOrder(-10000)]
[AddComponentMenu("Ad/Unity")]
public class AdUnity : AdRectBase 
{
    public static AdUnity instant;

    #region Monobehaviour Methods

    protected void Awake()
    {
        instant = this;
    }

    #endregion
}
