/*
 * Captures the screen into a texture, shows it as a sprite in a preview panel and can share it.
 * Open pauses the game and starts the capture, and Close frees the texture and resumes. isOpen
 * tracks the preview child, which stays hidden until the capture finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class UIScreenShotDlg : MonoBehaviour {
    public Image        texture;
    public GameObject   chiled;
    public Button       btnFacebook;
    public Button       btnClose;

    public Texture2D    tex;

    float               m_time;
    public bool isOpen
    {
        get
        {
            return chiled.activeSelf;
        }
    }

    public void Open()
    {
        XcSingleton<GameLogicMgr>.Instance.SetPause(true);
        if(null != MonoSingletonBase<SpawnManager>.Instance)
        {
            MonoSingletonBase<SpawnManager>.Instance.SetPause(true);
        }

        // The previous texture and sprite are freed before a new capture replaces them.
        chiled.SetActive(false);
        if(null != tex)
        {
            Destroy(tex);
        }
        if(null != texture.sprite)
        {
            Destroy(texture.sprite);
        }

        // Coroutines need an active object, which is why UIPlayDlg activates this one at start.
        StartCoroutine(
            PostScreenshot()
            );
    }

    public void Close()
    {
        if(null != tex)
        {
            Destroy(tex);
        }

        chiled.SetActive(false);
        XcSingleton<GameLogicMgr>.Instance.SetPause(false);
        if(null != MonoSingletonBase<SpawnManager>.Instance)
        {
            MonoSingletonBase<SpawnManager>.Instance.SetPause(false);
        }
    }

    void OnClick_Facebook()
    {
        if(!PermisstionsMgr.Instance.CheckPermission())
        {
            return;
        }
        AndroidSocialGate.StartShareIntent ("Peach Blood", XcSingleton<GameInfoMgr>.Instance.GetReviewURL(), tex, "facebook.katana");
    }

    // Use this for initialization
    void Awake()
    {
        if(null != btnFacebook)
        {
            btnFacebook.onClick.AddListener(OnClick_Facebook);
        }
        if(null != btnClose)
        {
            btnClose.onClick.AddListener(Close);
        }
        chiled.SetActive(false);
    }

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    IEnumerator PostScreenshot() {
        // Waits until rendering of the frame has finished so ReadPixels copies a complete frame.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        Rect _rect = new Rect(0,0,width,height);
        // ReadPixels copies from the active render target into the texture; Apply uploads it so
        // the sprite can display it.
        tex.ReadPixels(_rect, 0, 0);
        tex.Apply();
        chiled.SetActive(true);
        // The sprite covers the whole texture, with its pivot at the bottom-left corner.
        texture.sprite = Sprite.Create(tex,_rect,Vector2.zero);
    }

}
