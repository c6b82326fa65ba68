/*
 * Sets up a message box with either one centred OK button or a separate OK and Cancel pair. Open
 * first clears old listeners and shows the buttons for the chosen type. It then binds the caller's
 * callbacks and fills the title, body and button captions from the string table. Last, it adds
 * Close to every button, so any click removes the box through UIMsgBoxMgr.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 메세지 박스 
/// </summary>
public class UIMsgBox : ObjectLife
{
    public enum eBTN_TYPE
    {
        OK_BTN = 0,
        OK_CANCEL_BTN,

    }

    public Button btnOk = null;
    public Button btnCancel = null;
    public Button btnCenterOk = null;

    public  Text    title = null;
    public  Text    text = null;

    public  Text    textBtnOk = null;
    public  Text    textBtnCenter = null;
    public  Text    textBtnCancel = null;

    public void Open(eBTN_TYPE eBtnType, string strTitle, string strText, UnityEngine.Events.UnityAction _onOk, UnityEngine.Events.UnityAction _onCancel)
    {
        //이벤트 초기화
        btnOk.onClick.RemoveAllListeners();
        // Clearing all three buttons first means a box opened again keeps no callbacks from its
        // earlier setup.
        btnCancel.onClick.RemoveAllListeners();
        btnCenterOk.onClick.RemoveAllListeners();

        switch (eBtnType)
        {
            case eBTN_TYPE.OK_BTN:
                ResUtil.SetActive(btnOk.gameObject, false);
                ResUtil.SetActive(btnCancel.gameObject, false);
                ResUtil.SetActive(btnCenterOk.gameObject, true);

                if (null != _onOk)
                {
                    btnCenterOk.onClick.AddListener(_onOk);
                }
                break;

            case eBTN_TYPE.OK_CANCEL_BTN:
                ResUtil.SetActive(btnOk.gameObject, true);
                ResUtil.SetActive(btnCancel.gameObject, true);
                ResUtil.SetActive(btnCenterOk.gameObject, false);

                // In the two-button layout the OK callback goes to btnOk instead of the centre
                // button.
                if (null != _onOk)
                {
                    btnOk.onClick.AddListener(_onOk);
                }

                break;

        }

        title.text = strTitle;
        text.text = strText;

        if (null != textBtnOk)
        {
            // The captions come from string table entries 6 and 7, and the centre button shares
            // entry 6 with the OK button.
            textBtnOk.text = XcSingleton<TableMgr>.Instance.stringTable.GetText(6);
        }

        if (null != textBtnCancel)
        {
            textBtnCancel.text = XcSingleton<TableMgr>.Instance.stringTable.GetText(7);
        }

        if (null != textBtnCenter)
        {
            textBtnCenter.text = XcSingleton<TableMgr>.Instance.stringTable.GetText(6);
        }

        // The cancel callback is bound for either type, although in the single-button layout
        // btnCancel is hidden.
        if (null != _onCancel)
        {
            btnCancel.onClick.AddListener(_onCancel);
        }
        
        // Close is added after the caller's callbacks, so a click runs those callbacks first and
        // then removes the box.
        btnOk.onClick.AddListener(Close);
        btnCancel.onClick.AddListener(Close);
        btnCenterOk.onClick.AddListener(Close);
    }

    protected void Close()
    {
        XcSingleton<UIMsgBoxMgr>.Instance.CloseMsgBox(this);
    }

}
