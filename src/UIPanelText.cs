/*
 * A pooled floating label. SetText reactivates the object at its parent's origin, sets the text,
 * restarts any assigned alpha, scale and position tweens, and zeroes the timer. Update deactivates
 * the label after lifeTime seconds, which lets UIPanelObject reuse it.
 */
using UnityEngine;
using UnityEngine.UI;
using uTools;

//----------------
// ui 텍스트 정리용
public class UIPanelText : MonoBehaviour
{
    public Text textShow = null;

    //-----------------
    public uTweenAlpha alpha_tween = null;
    public uTweenScale scale_tween = null;
    public uTweenPosition pos_tween = null;

    private float m_time = 0.0f;

    public float lifeTime = 1.0f;

    //--------------------
    public void SetText(string _text)
    {
        if (null == textShow)
        {
            return;
        }

        // 1. 중복 표시를 위해 오브젝트를 붙여놓는다. 
        gameObject.SetActive(true);
        // Resetting the local position and the tweens makes a reused label replay from the start
        // instead of continuing where its last showing stopped.
        transform.localPosition = Vector3.zero;

        // 2. 텍스트를 세팅한다 
        textShow.text = _text;

        // 3. 애니메이션 보정
        if (null != alpha_tween)
        {
            alpha_tween.ResetPosition();
        }

        if (null != scale_tween)
        {
            scale_tween.ResetPosition();
        }

        if (null != pos_tween)
        {
            pos_tween.ResetPosition();
        }

        m_time = 0.0f;
    }

    void Awake()
    {
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }

    public void SetShow(bool _show)
    {
        gameObject.SetActive(_show);
    }

    // Use this for initialization
    void Start()
    {

    }

    // 지정된 시간이 되면 사라지게 
    void Update()
    {
        m_time += Time.deltaTime;

        if (m_time >= lifeTime)
        {
            Close();
        }
    }
}
