/*
 * On Awake, rebuilds the inherited child list through SetUp, then publishes this component in the
 * static instant field.
 */
using UnityEngine;

[DefaultExecutionOrder(-10000)]
[AddComponentMenu("Ad/Applovin")]
public class AdApplovin : AdRectBase
{
    public static AdApplovin instant;
    
    #region Main Methods
    
    protected void Awake()
    {
        SetUp();
        instant = this;
    }

    #endregion
}
