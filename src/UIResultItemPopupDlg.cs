/*
 * Popup that shows an item's icon and name from the item table. However it is closed, it destroys
 * the attached userEntity and runs a one-shot closeEvent callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIResultItemPopupDlg : UIDlgActiveBase
{
    public Button btnClick;
    public Text textName;
    public Image image;

    public GameObject attachParent;

    public UserEntity userEntity;

    public UnityEngine.Events.UnityAction closeEvent;

    

    protected override void AwakeLogic()
    {
        base.AwakeLogic();

        if (null != btnClick)
        {
            btnClick.onClick.AddListener(OnClickEvent);
        }
    }

    public override void Close()
    {
        base.Close();

        if (null != userEntity)
        {
            Destroy(userEntity);
        }

        if (null != closeEvent)
        {
            closeEvent();
        }

        // Clearing the callback after the call means a second Close does not repeat it, so callers
        // must set closeEvent again for each showing.
        closeEvent = null;

    }


    public void SetItem(int _index)
    {
        ItemRecord record = XcSingleton<TableMgr>.Instance.itemTable.GetRecord(_index);
        
        // An unknown index leaves the previous icon and name on screen.
        if (null == record)
            return;
        
        
        if (null != image)
        {
            image.sprite = ResUtil.LoadSprite(record.iconImg);
        }
        
        textName.text = record.GetName();
        
    }

    void OnClickEvent()
    {
        Close();
    }


}
