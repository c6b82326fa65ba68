/*
 * Positions UI panels anchored to world objects and shows floating damage and heal numbers over
 * them. UIPanelMgr holds the shared prefabs, the UI camera and the display interval. Each
 * LateUpdate, UIPanelObject projects its world target through the play camera into the UI camera's
 * space and shows or hides its attach child depending on visibility. PanelDamageDataMgr merges
 * incoming amounts and releases one queued entry per interval to CreateText. CreateText reuses an
 * inactive UIPanelText from a pool for that kind or instantiates a new one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using XcTool;

/// <summary>
/// A single pending number: the entity it belongs to, whether it is damage or heal, and the summed
/// amount.
/// </summary>
public class PanelDamageData
{
    public UIPanelMgr.eTEXT_STATE m_state = UIPanelMgr.eTEXT_STATE.damage;
    public int m_amount = 0;
    public EntityBase m_entity = null;


    public PanelDamageData(EntityBase _entity, UIPanelMgr.eTEXT_STATE _state, int _amount)
    {

        m_entity = _entity;
        m_state = _state;
        m_amount = _amount;

    }
}

//---------------------------
public class PanelDamageDataMgr
{
    private UIPanelObject m_panelObject = null;

    private PanelDamageData m_damage = null;
    private PanelDamageData m_heal = null;
    private List<PanelDamageData> m_dataList = new List<PanelDamageData>();

    /// <summary>
    /// Starting at 100 makes the first queued entry show at once, and the timer stops counting at
    /// 100, so it does not keep growing while the queue is idle.
    /// </summary>
    private float m_time = 100.0f;

    //-------------------------
    public PanelDamageDataMgr(UIPanelObject _panel)
    {
        m_panelObject = _panel;
    }

    public void Add(EntityBase _entity, UIPanelMgr.eTEXT_STATE _state, int _amount)
    {
        PanelDamageData data = null;
        // While a damage entry is still waiting, new damage is added to it instead of being
        // queued; for example, hits of 10 and 5 before display show as one 15. Heals merge the
        // same way, and a merged entry keeps the entity from the first call.
        if (UIPanelMgr.eTEXT_STATE.damage == _state)
        {
            if (null != m_damage)
            {
                m_damage.m_amount += _amount;
                return;
            }

            m_damage = data = new PanelDamageData(_entity, _state, _amount);
        }
        else
        {
            if (null != m_heal)
            {
                m_heal.m_amount += _amount;
                return;
            }

            m_heal = data = new PanelDamageData(_entity, _state, _amount);
        }
        
        //add first
        m_dataList.Add(data);
    }

    //-------------------------
    public void Update()
    {
        if (null == m_panelObject)
        {
            return;
        }

        if (m_time < 100.0f)
        {
            m_time += Time.deltaTime;
        }

        if (0 >= m_dataList.Count)
        {
            return;
        }

        // At most one entry is shown per hudShowTime. For example, with 0.5 and a queued damage
        // and heal, the damage appears now and the heal half a second later, following queue
        // order.
        if (m_time >= UIPanelMgr.Instance.hudShowTime)
        {
            m_time = 0.0f;
            m_panelObject.CreateText(m_dataList[0].m_entity, m_dataList[0].m_amount.ToString(), m_dataList[0].m_state);
            
            // Clearing the matching slot makes the next amount of that kind start a new entry
            // instead of merging into one that is already displayed.
            if (m_damage == m_dataList[0])
            {
                m_damage = null;
            }
            else if (m_heal == m_dataList[0])
            {
                m_heal = null;
            }

            m_dataList.RemoveAt(0);
        }

    }
}

//-----------------------
// 몬스터 바 image 들 위치용
public class UIPanelMgr : MonoSingletonBase<UIPanelMgr>
{

    //---------------------
    public enum eTEXT_STATE
    { 
        damage = 0,
        heal = 1,
    }

    //-------
    // 카메라
    public Camera uiCamera = null;

    #region gameobject
    public GameObject pannel = null;
    public GameObject damage = null;
    public GameObject heal = null;
    public GameObject gaugePannel = null;
    public GameObject gaugePannel_champion = null;
    public GameObject gaugePannel_rare = null;
    public GameObject gaugePannel_unique = null;
    #endregion

    /// <summary>
    /// The seconds between queued numbers, read by PanelDamageDataMgr.
    /// </summary>
    public float hudShowTime = 0.5f;

    public void Clear()
    {
    }
}

//---------------------------
// ui 위치 조정용 
// 패널 붙은 오브젝트들이
public class UIPanelObject : MonoBehaviour
{
    // to be attach 붙어진 후 활성화.
    public GameObject attach = null;

    public Camera playCamera = null;

    /// <summary>
    /// This initial target projects outside the viewport, so the panel counts as not visible until
    /// a real target is set.
    /// </summary>
    protected Vector3 m_targetPos = new Vector3(-1000000.0f, 0.0f, 0.0f);
    protected Vector3 m_usedPos = Vector3.zero;
    protected Vector3 m_cameraPos = Vector3.zero;

    /// <summary>
    /// A value of -1 means not yet evaluated, so the first frame that does evaluate always applies
    /// SetAttachActive; 1 means visible and 0 means hidden.
    /// </summary>
    private int mIsVisible = -1;

    private List<UIPanelText> m_damageList = new List<UIPanelText>();
    private List<UIPanelText> m_healList = new List<UIPanelText>();

    //---------------------------
    public static UIPanelObject CreateInstance(EntityBase _entity)
    {
        if (null == UIPanelMgr.Instance)
        {
            return null;
        }

        // The pannel prefab must carry a UIPanelEntity component. The panel is parented under the
        // manager before SetEntity reads the entity's dummy.
        GameObject go = GameObject.Instantiate(UIPanelMgr.Instance.pannel) as GameObject;
        UIPanelEntity panel = go.GetComponent<UIPanelEntity>();

        ResUtil.SetAttach(go.transform, UIPanelMgr.Instance.transform);
        panel.SetEntity(_entity);

        return panel;
    }

    public void CreateText(EntityBase _entity, string _text, UIPanelMgr.eTEXT_STATE _state)
    {
        UIPanelText panelText = null;
        if (UIPanelMgr.eTEXT_STATE.damage == _state)
        {
            // A pooled text becomes reusable once it has deactivated itself at the end of its
            // lifetime, and a new one is instantiated only when every pooled text is active.
            panelText = m_damageList.Find((UIPanelText _search) =>
            {
                return !_search.gameObject.activeSelf;
            });

            if (null == panelText)
            {
                GameObject textObj = GameObject.Instantiate(UIPanelMgr.Instance.damage, Vector3.zero, Quaternion.identity) as GameObject;
                if (null != textObj)
                {
                    // New texts become children of attach, so they are hidden together with it
                    // when the panel leaves the screen.
                    ResUtil.SetAttach(textObj.transform, attach.transform);
                    panelText = textObj.GetComponent<UIPanelText>();

                    m_damageList.Add(panelText);
                }
            }
        }
        else
        {
            panelText = m_healList.Find((UIPanelText _search) =>
            {
                return !_search.gameObject.activeSelf;
            });

            if (null == panelText)
            {
                GameObject textObj = GameObject.Instantiate(UIPanelMgr.Instance.heal, Vector3.zero, Quaternion.identity) as GameObject;
                if (null != textObj)
                {
                    ResUtil.SetAttach(textObj.transform, attach.transform);
                    panelText = textObj.GetComponent<UIPanelText>();

                    m_healList.Add(panelText);
                }
            }
        }

        if (null != panelText)
        {
            panelText.SetText(_text);
        }
        
    }

    // 표시 여부
    public bool isVisible
    {
        get
        {
            return 1 == mIsVisible;
        }
    }

    public virtual void Close()
    {
        GameObject.Destroy(gameObject);
    }

    #region MonoBehaviour
    public virtual void AwakeLogic()
    {

    }

    public virtual void StartLogic()
    {
        if (null == playCamera)
        {
            // If no camera is assigned, this falls back to the camera tagged MainCamera.
            playCamera = Camera.main;
        }

        transform.position = m_targetPos;
    }

    public virtual void SetAttachActive(bool _isActive)
    {
        if (null == attach)
        {
            return;
        }

        if (attach.activeSelf == _isActive)
        {
            return;
        }

        attach.SetActive(_isActive);
    }

    public virtual void UpdateLogic()
    {
        if (null == playCamera)
        {
            return;
        }

        // 얼랬을때 리턴한다.
        if (m_usedPos == m_targetPos && m_cameraPos == playCamera.transform.position)
        {
            return;
        }
        
        // Caching both positions lets later frames skip projection when neither the target nor the
        // play camera has moved; a camera rotation on its own does not trigger an update.
        m_cameraPos = playCamera.transform.position;
        m_usedPos = m_targetPos;

        //--------------------------------------------------
        // 3D -> 화면 2D좌표
        Vector3 viewportPos = playCamera.WorldToViewportPoint(m_targetPos);
        // Visible means in front of a perspective camera (or any position for an orthographic one)
        // and strictly inside the 0 to 1 viewport range; for example, x = 1.2 lies right of the
        // screen and counts as hidden.
        int isVisible = ((playCamera.orthographic || viewportPos.z > 0f) &&
                 (viewportPos.x > 0f && viewportPos.x < 1f && viewportPos.y > 0f && viewportPos.y < 1f)) ? 1 : 0;

        if (1 == isVisible)
        {
            //--------------------------------------------------
            // 2D좌표 -> ui 공간
            Vector3 worldPos = UIPanelMgr.Instance.uiCamera.ViewportToWorldPoint(viewportPos);
            // The UI camera's world point is converted into the parent's local space and flattened
            // to z 0, so the panel lies on its parent's plane.
            worldPos = transform.parent.InverseTransformPoint(worldPos);
            worldPos.z = 0.0f;

            transform.localPosition = worldPos;
        }

        //------------
        if (mIsVisible != isVisible)
        {
            mIsVisible = isVisible;
            SetAttachActive(1 == isVisible);
        }
    }

    void Awake()
    {
        AwakeLogic();
    }

    void Start()
    {
        StartLogic();
    }
    
    void LateUpdate()
    {
         // Running in LateUpdate means the target and camera positions are read after this frame's
         // movement has happened.
         UpdateLogic();
    }
    #endregion
}
