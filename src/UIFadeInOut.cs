/*
 * Plays an alpha fade on this object with a uTweenAlpha tween and calls a stored callback when the
 * tween finishes. StartFade activates the object, sets the tween's range, delay and duration for
 * the chosen direction, and restarts the tween. The finished handler is registered either in Awake
 * or when the tween is first found in StartFade. It runs the callback and then, after a fade from
 * 1 to 0, deactivates the object.
 */
using UnityEngine;
using uTools;
using UnityEngine.Events;

public class UIFadeInOut : MonoBehaviour
{
    public uTweenAlpha fadeAlpha = null;

    UnityAction m_action = null;

    // fadeoiut , fadein
    bool m_isFadeIn = false;

    //-----
    public void StartFade(bool _isFadeIn, UnityEngine.Events.UnityAction _action)
    {
        gameObject.SetActive(true);
        if(null == fadeAlpha)
        {
            // The listener is added only on this lazy-lookup path; a tween assigned in the
            // inspector is registered in Awake, so each path adds OnFinished once.
            fadeAlpha = gameObject.GetComponent<uTweenAlpha>();
            if (null != fadeAlpha)
            {
                fadeAlpha.onFinished.AddListener(OnFinished);
            }
        }

        if(null == fadeAlpha )
        {
            return;
        }

        if (_isFadeIn)
        {
            fadeAlpha.from = 0.0f;
            fadeAlpha.to = 1.0f;

            fadeAlpha.duration = 0.5f;
        }
        else
        {
            fadeAlpha.from = 1.0f;
            fadeAlpha.to = 0.0f;

            fadeAlpha.delay = 0.5f;
            fadeAlpha.duration = 1.0f;
        }

        m_isFadeIn = _isFadeIn;
        m_action = _action;

        fadeAlpha.ResetPosition();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    void OnFinished()
    {
        if (null != m_action)
        {
            m_action();
        }
    
        // The callback runs before a fade-out closes the object, while a fade-in leaves the object
        // active at full alpha.
        if( !m_isFadeIn)
        {
            Close();
        }
    }

    #region MonoBehaviour
    void Awake()
    {
        if (null != fadeAlpha)
        {
            fadeAlpha.onFinished.AddListener(OnFinished);
        }
    }

    // Use this for initialization
    void Start()
    {

    }
    
    // Update is called once per frame
    void Update()
    {

    }
    #endregion
}
