/*
 * Drives a fill-image cooldown overlay. StartCoolTime stores the remaining and maximum times. Each
 * frame, Update subtracts the elapsed time and passes the remaining fraction to SetCoolTimeValue,
 * which writes the image's fill amount. The image's active state also serves as the running flag:
 * once SetCoolTimeValue hides the image at zero, Update stops counting.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICoolTime : MonoBehaviour
{
    public Image imgCooltime = null;

    public float coolTimeValue = 0.0f;
    public float maxCoolTime = 1.0f;
    
    //----------------------
    public bool isShow
    {
        get 
        { 
            if( null == imgCooltime )
            {
                return false;
            }

            return imgCooltime.gameObject.activeSelf; 
        }
    }

    public void SetShow( bool _show)
    {
        if(null == imgCooltime )
        {
            return;
        }

        if( imgCooltime.gameObject.activeSelf != _show )
        {
            imgCooltime.gameObject.SetActive( _show );
        }
    }


    //---------------------------
    /// <summary>
    /// 코툶타임표시를 시작한다 
    /// </summary>
    public void StartCoolTime(float _max, float _value)
    {
        maxCoolTime = _max;
        coolTimeValue = _value;

        // A zero or negative maximum leaves the gauge untouched, which also keeps the division
        // below from using zero; Update returns early on the same condition.
        if (0.0f >= maxCoolTime)
        {
            return;
        }
        
        //게이지 수치 세팅
        SetCoolTimeValue(coolTimeValue / maxCoolTime);
    }

    public void SetCoolTimeValue(float fValue)
    {
        if (null == imgCooltime)
        {
            return;
        }

        // When the fraction reaches zero the image is hidden, and since Update skips inactive
        // images, the countdown ends here until another StartCoolTime.
        if (0.0f >= fValue)
        {
            SetShow(false);
            return;
        }

        //ON
        SetShow(true);

        imgCooltime.fillAmount = fValue;
    }

    public float getCoolTimeValue
    {
        get
        {
            if (null == imgCooltime)
            {
                return 0.0f;
            }

            return imgCooltime.fillAmount;
        }
    }

    void Start()
    {
 
    }

    void Update()
    {
        if (0.0f >= maxCoolTime)
        {
            return;
        }

        if (null == imgCooltime)
        {
            return;
        }

        if (!imgCooltime.gameObject.activeSelf)
        {
            return;
        }

        // For example, StartCoolTime(2, 1) shows a half-filled image, and after about one second
        // of frames the fraction falls to zero and the image hides.
        coolTimeValue -= Time.deltaTime;

        SetCoolTimeValue(coolTimeValue / maxCoolTime);
    }
}
