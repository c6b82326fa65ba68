using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameBaseMgr : MonoBehaviour
{
    //-------------------------------------
    // 인스턴스처리
    private static GameBaseMgr m_instance;
    //스테이지 이동 갯수 체크하여 일정 갯수 이상 넘어가면. GC.
    public int change_scene_count = 0;
    

    public static GameBaseMgr Instance
    {
        get
        {
            //인스턴스가 아직 생성되지 않았으면 생성한다.
            if (null == m_instance)
            {
                // Created on first access and kept across scene loads; no scene object is needed.
                GameObject go = new GameObject("GameBaseMgr");
                DontDestroyOnLoad(go);
                m_instance = go.AddComponent<GameBaseMgr>();
            }
            return m_instance;
        }
    }

    //-------------------------
    /// <summary>
    /// 작업 씬으로 이동 
    /// </summary>
    public void OpenWorkScene()
    {
        OpenScene("WorkScene");
    }

    /// <summary>
    /// 성 씬으로 이동 
    /// </summary>
    public void OpenCastleScene()
    {
        OpenScene("CastleScene");
    }

    /// <summary>
    /// 메인 씬으로 이동 
    /// </summary>
    public void OpenMainScene()
    {
        OpenScene("MainScene");
    }

    /// <summary>
    /// 게임 씬으로 이동 
    /// </summary>
    public void OpenGameScene()
    {
        OpenScene("Stage_1");
    }

    ///<summary>
    ///이벤트 씬으로 이동. ( 주사위 게임. )
    ///</summary>
    public void OpenEventScene()
    {
        OpenScene("DiceScene");
    }

    /// <summary>
    /// 상점 씬 이동. 
    /// </summary>
    public void OpenShopScene()
    {
        OpenScene("UsershopScene");

    }

    /// <summary>
    /// 보스 씬 이동.. 
    /// </summary>
    public void OpenBossScene()
    {
        OpenScene("BossScene");
    }

    //하드코딩적 요소 강함. 
    /// <summary>
    /// 스테이지 씬으로 이동. 
    /// </summary>
    /// <param name="_index">스테이지 인덱스</param>
    public void OpenStageScene(int _index)
    {
        // Every third call or later forces a collection before the load; this method never raises
        // the count itself.
        if( change_scene_count >= 3)
        {
            //중간중간 gc를 해줘서. 가벼워 보이겠금끔. 연출.
            System.GC.Collect();
            change_scene_count = 0;
        }

        // Loads synchronously by name, e.g. index 2 opens "Stage_2", unlike OpenScene which loads
        // asynchronously.
        Application.LoadLevel(string.Format("Stage_{0}", _index));
    }

    /// <summary>
    /// 씬 이동 
    /// </summary>
    /// <param name="_scene">이동할 씬</param>
    public void OpenScene(string _scene)
    {
        // The coroutine lives on this persistent object so it keeps running across the scene
        // change.
        StartCoroutine(LoadingScene(_scene));
    }
    IEnumerator LoadingScene(string _scene)
    {
        AsyncOperation lo = Application.LoadLevelAsync(_scene);

        yield return lo;
    }
    // Use this for initialization
    void Awake()
    {
    }

    void Start()
    {
    }

    // Update is called once per frame
    void Update () 
    {

	}

    void OnApplicationPause(bool pauseStatus)
    {

    }

    //-------------------------------
    // 데스이벤트 
    public void CreateNpc(int _mobIdx)
    {
        StartCoroutine(CreateNpc_cor(_mobIdx));
    }

    IEnumerator CreateNpc_cor(int _mobIdx)
    {
        // Waits half a second before spawning, then skips it if there is no player by then.
        yield return new WaitForSeconds(0.5f);

        if(null != XcSingleton<GameLogicMgr>.Instance.getPlayer)
        {
            //Effect 
            Vector3 _pos = XcSingleton<GameLogicMgr>.Instance.getPlayer.getEndPos;
            XcSingleton<EffectMgr>.Instance.PlayEffect(_pos, Quaternion.identity, "Prefab/fx/obj_dirth01", 0.7f, WrapMode.Once);

            ObjectData _data = new ObjectData();
            _data.tableIndex = _mobIdx;
            // The new object spawns at the player's end position with its rotation and movement
            // speed, at 0.75 size.
            _data.size = GameDefine.object_size;
            _data.moveSpeed = XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getMover.getMoveSpeed;
            XcSingleton<GameLogicMgr>.Instance.getPlayer.AddObject(XcSingleton<EntityMgr>.Instance.AddObjectEntity(_data,
                                                                                    _pos,
                                                                                    XcSingleton<GameLogicMgr>.Instance.getPlayer.getMover.getRot));
        }
    }
}
