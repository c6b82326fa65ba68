using UnityEngine;
using UnityEngine.UI;

public class UIBookItem : UIListItem
{
    public Text     textTitle;
    public Text     textDest;

    /// <summary>
    /// Either text field may be left unassigned; an unassigned field is skipped.
    /// </summary>
    public void Open(string _strTitle,string _strText)
    {
        if(null != textTitle)
        {
            textTitle.text = _strTitle;
        }

        if(null != textDest)
        {
            textDest.text = _strText;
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
}
