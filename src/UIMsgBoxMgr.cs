/*
 * Creates and removes UI overlays under the scene object tagged AttachUI. The loading image is a
 * single object built on first use and afterwards only toggled on and off. Message boxes are
 * instantiated on each call and destroyed when closed. If no AttachUI object exists, the open
 * methods do nothing or return null.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 메세지 박스 관리 
/// </summary>
public class UIMsgBoxMgr : XcSingleton<UIMsgBoxMgr>
{
    //--------------------------------------------------------
    // 데이터 로딩 중 이미지
    public GameObject loadingImg;

    //-----------------
    // 로딩 이미지 On.
    public void OpenLoadingImg()
    {
        if (null == loadingImg)
        {
            GameObject AttachUI = GameObject.FindWithTag("AttachUI");

            if (null == AttachUI)
            {
                return;
            }

            // The created loading image is cached in the field, so later calls only reactivate it.
            loadingImg = ResUtil.CreateGameObject("UI/LoadingImg", AttachUI.transform);
        }

        if (null == loadingImg)
        {
            return;
        }

        loadingImg.SetActive(true);
    }

    //--
    //로딩 이미지 off.
    public void CloseLoadingImg()
    {
        if (null == loadingImg)
        {
            return;
        }

        loadingImg.SetActive(false);
    }

    //----------------------------------
    public UIMsgBox OpenMsgBox(UIMsgBox.eBTN_TYPE eBtnType, string strTitle, string strText, UnityEngine.Events.UnityAction _onOk, UnityEngine.Events.UnityAction _onCancel)
    {
        GameObject AttachUI = GameObject.FindWithTag("AttachUI");

        if (null == AttachUI)
        {
            return null;
        }

        GameObject msgBoxObj = ResUtil.CreateGameObject("UI/MsgBox", AttachUI.transform);
        if (null == msgBoxObj)
        {
            return null;
        }

        //구성 준비 
        UIMsgBox msgBox = msgBoxObj.gameObject.GetComponent<UIMsgBox>();
        // A prefab without a UIMsgBox component is destroyed at once, so no unconfigured box stays
        // on screen.
        if (null == msgBox)
        {
            GameObject.Destroy(msgBoxObj);
            return null;
        }

        msgBox.Open(eBtnType, strTitle, strText, _onOk, _onCancel);
        // The position is set relative to the AttachUI parent: centred in x and y, with a z of
        // -500.
        msgBox.transform.localPosition = new Vector3(0, 0, -500.0f);
        return msgBox;
    }

    //-------------------
    // 메세지 박스 닫기  
    public void CloseMsgBox(UIMsgBox _msgBox)
    {
        if (null == _msgBox)
        {
            return;
        }

        // Setting the parameter to null only clears this method's local copy; callers that hold
        // the box still have to drop their own reference.
        GameObject.Destroy(_msgBox.gameObject);
        _msgBox = null;
    }



}
