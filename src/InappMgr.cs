/*
 * Owns the in-app product catalogue and the Android billing back end, both created on a persistent
 * GameObject the first time Instance is read. Purchases and consumes are refused until the store
 * has reported its products; a call made before then only starts initialisation and must be
 * repeated. Store results come back through the back end and are checked against the developer
 * payload string. They are then routed to the first component with the same SKU, which reacts
 * according to its type.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;

public class InappMgr : MonoBehaviour
{
    static InappMgr m_instance = null;

    InAppBase m_inappBase = null;

    bool m_isInit = false;

    List<InappComponent> m_inappComponentList = new List<InappComponent>();

    static public InappMgr Instance
    {
        get
        {
            // Lazy singleton: AddComponent runs Awake at once, so the catalogue and back end exist
            // before Instance returns.
            if (null == m_instance)
            {
                GameObject instanceParent = new GameObject("InAppMgr");
                DontDestroyOnLoad(instanceParent);

                m_instance = instanceParent.AddComponent<InappMgr>();
            }

            return m_instance;
        }
    }

    /// <summary>
    /// Sent as developer payload with each purchase and compared, ignoring case, on purchase and
    /// consume results.
    /// </summary>
    ObscuredString m_checking = "kij_is_inapp";

    public string getChecking
    {
        get { return m_checking; }
    }

    public bool isInit
    {
        get { return m_isInit; }
        set { m_isInit = value; }
    }

    /// <summary>
    /// Answers from the store inventory through the back end, not from the components' own owned
    /// flags.
    /// </summary>
    public bool IsHaveInven(string _sku)
    {
        return m_inappBase.IsHave(_sku);
    }

    public List<InappComponent> getInappList
    {
        get { return m_inappComponentList; }
    }

    public void Init()
    {
        if(null == m_inappBase)
        {
            return;
        }

        m_inappBase.Init();
    }

    /// <summary>
    /// Looks up by amount, not list position: IsHaveInven(3) finds the component with amount 3,
    /// whose SKU is inapp_cahr_1, then asks the store about that SKU; an amount that matches
    /// nothing gives false.
    /// </summary>
    public bool IsHaveInven(int _index)
    {
        InappComponent findSub = m_inappComponentList.Find(_find => _find.getAmount == _index);

        if (null == findSub)
        {
            return false;
        }

        return IsHaveInven(findSub.getSku);
    }

    public void SuccsesPurchase(int _index)
    {
        InappComponent findSub = m_inappComponentList.Find(_find => _find.getAmount == _index);

        if (null == findSub)
        {
            return;
        }

        SuccsesPurchase(findSub.getSku);
    }

    public void InappReset()
    {
        if (null == m_inappBase)
        {
            return;
        }

        m_inappBase.ResetInapp();
    }

    public void SuccsesPurchase(string _strSku)
    {
        if(null == m_inappBase)
        {
            return;
        }

        if(null == _strSku)
        {
            return;
        }

        // Before the store has reported its products, the request is dropped and start-up begins;
        // the back end sets isInit later, when product retrieval succeeds.
        if(!isInit)
        {
            Init();
            return;
        }

        m_inappBase.SuccsesPurchase(_strSku);
    }

    public void ConsumeProduct(string _consume)
    {
        if(null == _consume)
        {
            return;
        }

        if(null == m_inappBase)
        {
            return;
        }

        if(!isInit)
        {
            Init();
            return;
        }

        m_inappBase.ConsumeProduct(_consume);
    }

    /// <summary>
    /// Only the first matching component is notified; unknown SKUs are ignored.
    /// </summary>
    public void OnRetrieveProductsFinised(string _sku)
    {
        foreach(var sub in m_inappComponentList)
        {
            if(sub.IsExist(_sku))
            {
                sub.OnRetrieveProductsFinised(_sku);
                break;
            }
        }
    }

    public void OnProductPurchased(string _sku ,string developerPayload)
    {
        // Case-insensitive comparison; a mismatched or null payload opens a message box, and the
        // result reaches no component.
        if (0 != string.Compare(Instance.getChecking, developerPayload, true))
        {
            XcSingleton<UIMsgBoxMgr>.Instance.OpenMsgBox(UIMsgBox.eBTN_TYPE.OK_BTN, string.Empty, "hacking?", null, null);
            return;
        }

        foreach (var sub in m_inappComponentList)
        {
            if (sub.IsExist(_sku))
            {
                sub.OnProductPurchased(_sku);

                break;
            }
        }
    }

    public void OnProductConsumed(string _sku , string developerPayload)
    {
        if (0 != string.Compare(Instance.getChecking, developerPayload, true))
        {
            XcSingleton<UIMsgBoxMgr>.Instance.OpenMsgBox(UIMsgBox.eBTN_TYPE.OK_BTN, string.Empty, "hacking?", null, null);
            return;
        }

        foreach (var sub in m_inappComponentList)
        {
            if(sub.IsExist(_sku))
            {
                sub.OnProductConsumed(_sku);

                break;
            }
        }
    }

    void Awake()
    {
        // The list is filled first; the back end added below subscribes to store events in its
        // OnEnable, and its Init later registers exactly these SKUs.
        m_inappComponentList.Add(new InappComponent_Have("inapp_ads", InappComponent.eCOST_TYPE.cash, 0, 1000));
        m_inappComponentList.Add(new InappComponent_Have("inapp_cahr_1", InappComponent.eCOST_TYPE.cash, 3, 1000));
        m_inappComponentList.Add(new InappComponent_Have("inapp_cahr_2", InappComponent.eCOST_TYPE.cash, 4, 1000));
        m_inappComponentList.Add(new InappComponent_Have("inapp_char_3", InappComponent.eCOST_TYPE.cash, 6, 1000));
        m_inappComponentList.Add(new InappComponent_Have("inapp_char_4", InappComponent.eCOST_TYPE.cash, 9, 1000));
        m_inappComponentList.Add(new InappComponent_Have("inapp_char_5", InappComponent.eCOST_TYPE.cash, 11, 1000));

        m_inappBase = gameObject.AddComponent<InAppAndroid_Native>();
    }

    void Update ()
    {
        for(int i = 0; i < m_inappComponentList.Count; ++i)
        {
            m_inappComponentList[i].Update();
        }
    }
}
