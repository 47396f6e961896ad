/*
 * Shows an ad panel whose web view is fitted over a placeholder sprite's screen rectangle. Awake
 * reads a display rate and a package name from PlayerPrefs, adds an install checker and creates
 * the web view. EnableDisplay decides whether to show. When it does, it sets the margins and loads
 * the page, which sets isinit. Display and Close do nothing until isinit is true, so EnableDisplay
 * must pass first.
 */
using UnityEngine;
using System;

public class ActPackage_Old : MonoBehaviour
{
    [SerializeField]
    private GameObject frame;
    [SerializeField]
    private UIBasicSprite sprite;

    private bool view_stat;

    private bool autoshow;

    private int rate;
    private string installed;

    private InstallCheckPlugin ic;

    private WebViewObject webviewobj;

    private UniWebView uniwebview;


    private string errmessage;

    private Collider2D spritecoll2d;

    private bool isinit;

    private UniWebViewEdgeInsets insets;

    public delegate void UniWebComplete(bool success);

    public UniWebComplete OnUniWebComplete;


    /// <summary>
    /// The getter reads only the frame. The setter also forwards the value to the web view, so both
    /// appear and vanish together.
    /// </summary>
    public bool ViewStat
    {
        get
        {
            return frame.activeSelf;
        }

        set
        {
            frame.SetActive(value);
            if (webviewobj != null)
            {
                webviewobj.SetVisibility(value);
            }
        }
    }

    void Awake()
    {
        errmessage = string.Empty;

        if (frame.activeSelf)
            frame.SetActive(false);

        // A missing rate falls back to 10, which lets every roll in EnableDisplay pass.
        rate = PlayerPrefs.GetInt("actadrate", 10);
        installed = PlayerPrefs.GetString("actadpackage", string.Empty);
        ic = gameObject.AddComponent<InstallCheckPlugin>();
        spritecoll2d = sprite.GetComponent<Collider2D>();

        if (webviewobj == null)
        {
            webviewobj = gameObject.AddComponent<WebViewObject>();
            webviewobj.Init((msg) =>
            {
                Debug.Log(string.Format("CallFromJS[{0}]", msg));
            });
        }
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Every path leaves the sprite collider disabled: the failing branches turn it off here, and
    /// the passing one does so inside SetUniWebViewMargin.
    /// </summary>
    public bool EnableDisplay()
    {
        if (AdManager.IsAd && !ic.isInstalled(installed))
        {
            // The integer Random.Range(1, 10) yields 1 to 9. A rate of 5 shows the ad on rolls 1
            // to 4, four times in nine, and a rate of 10 or more always shows it.
            if (UnityEngine.Random.Range(1, 10) < rate)
            {
                SetUniWebViewMargin();
                Debug.Log("ActAd: Display OK");
                return true;
            }
            else
            {
                Debug.Log("ActAd: dont Displayed");

                spritecoll2d.enabled = false;
                return false;
            }
        }
        else
        {
            Debug.Log("ActAd: dont Displayed");

            spritecoll2d.enabled = false;
            return false;
        }
    }

    public void Display()
    {
        // isinit is set only by a load that does not throw, so calls before a passing
        // EnableDisplay just log a warning.
        if (!isinit)
        {
            DebugEx.AdLogWarning("ActPackage--->Init Err!!");
            return;
        }

        Debug.Log("ActPackage--->Display start!!!!!!!");
        ViewStat = true;
    }

    public void Close()
    {
        if (!isinit)
        {
            DebugEx.AdLogWarning("ActPackage--->Init Err!!");
            return;
        }

        Debug.Log("ActPackage--->Close start!!!!!!!");
        ViewStat = false;
    }

    private void SetUniWebViewMargin()
    {
        // Screen points have y growing upward from the bottom edge, so min.y is the gap below the
        // sprite and Screen.height - max.y the gap above it. On a 1080x1920 screen with points
        // (100, 200) and (980, 1700), this gives left 100, up 200, right 100 and bottom 220.
        Vector3 min = UICamera.mainCamera.WorldToScreenPoint(spritecoll2d.bounds.min);
        Vector3 max = UICamera.mainCamera.WorldToScreenPoint(spritecoll2d.bounds.max);

        int left = (int)min.x;
        int up = (int)min.y;
        int right = Screen.width - (int)max.x;
        int bottom = Screen.height - (int)max.y;

        spritecoll2d.enabled = false;
        webviewobj.SetMargins(left, bottom, right, up);

        try
        {
            webviewobj.LoadURLWithData(GetAccessURL());

            isinit = true;
        }
        catch (Exception e)
        {
            // A throwing load leaves isinit false, so Display and Close keep refusing.
            isinit = false;
        }
    }


    private string GetAccessURL()
    {
        string fid = "10210";
        // The trailing slash is trimmed before the haikyo segment is removed, so a base ending in
        // /haikyo/ ends in a slash again before the api path is appended.
        string str = PublicMethod.StringBuild(
            ServerExamination.BaseURL.TrimEnd('/').Replace("haikyo", string.Empty),
            "api/escape/actpackage.php",
            "?fid=",
            fid,
            "&os=",
            "android",
            "&version=",
            "103",
            "&unique_id=",
            Crypt.Decrypt(PlayerPrefs.GetString("クッキー")));
        // Only the part before the unique_id parameter is logged, which keeps the decrypted value
        // out of the log.
        Debug.Log("ActWebViewURL------>URL：" + str.Substring(0, str.IndexOf("&unique_id=")));
        return str;
    }

    public void LoadUniWebView()
    {
        ViewStat = true;
    }

    public void Reload()
    {
    }
}
