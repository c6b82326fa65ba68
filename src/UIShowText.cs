/*
 * Fills a Text with string table entry tableIdx. Awake finds the Text on the same object when none
 * is assigned, and Start applies the string. ResetText can be called again later to refresh the
 * text.
 */
using UnityEngine;

using UnityEngine.UI;
using XcTool;

public class UIShowText : MonoBehaviour
{
    //---------------
    public  Text    textDest = null;

    //텍스트 테이블 인덱스
    public  int     tableIdx = 0;

	// Use this for initialization
	void Awake () 
    {
        if (null == textDest)
        {
            textDest = gameObject.GetComponent<Text>();
        }
    }

    /// <summary>
    /// 텍스트를 리셋한다 
    /// </summary>
    public  void    ResetText()
    {
        if (null == textDest)
        {
            return;
        }

        textDest.text = XcSingleton<TableMgr>.Instance.stringTable.GetText(tableIdx);
    }
	
    void Start ()
    {
        ResetText();
	}

    void Update()
    {
 
    }

}
