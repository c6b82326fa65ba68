/*
 * Plays a wave banner: an in-alpha tween, then an out-alpha tween, with the effect object shown
 * from the end of the first to the end of the second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIWaveDlg : MonoBehaviour {
    public GameObject       effect;
    public uTools.uTweenAlpha  inEffect;
    public uTools.uTweenAlpha  outEffect;

    /// <summary>
    /// Runs when the in tween finishes and immediately starts the out tween.
    /// </summary>
    protected void OnStartFinished()
    {
        if(null != effect)
        {
            effect.SetActive(true);
        }

        EndAction();
    }

    protected void OnEndFinished()
    {
        if(null != effect)
        {
            effect.SetActive(false);
        }
    }

    public void Open()
    {
        this.gameObject.SetActive(true);
        if(null != inEffect)
        {
            inEffect.gameObject.SetActive(true);
            inEffect.ResetPosition();
        }
        if(null != outEffect)
        {
            outEffect.gameObject.SetActive(false);
        }
    }

    public void EndAction()
    {
        // Guard so the out tween is restarted only once per cycle even if this is called again.
        if(outEffect.gameObject.activeSelf)
            return;

        inEffect.gameObject.SetActive(false);
        outEffect.gameObject.SetActive(true);
        outEffect.ResetPosition();
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The finish listeners chain the two tweens, and they are added once on wake.
    /// </summary>
    void Awake()
    {
        if(null != inEffect)
        {
            inEffect.onFinished.AddListener(OnStartFinished);
        }

        if(null != outEffect)
        {
            outEffect.onFinished.AddListener(OnEndFinished);
        }
    }
}
