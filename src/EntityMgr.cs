/*
 * Keeps the registry of live entities, keyed by each entity's GameObject instance ID. A master
 * list holds every entity, and typed lists hold monsters, objects and users. The Add methods build
 * an entity and register it in the master list and in its typed list, while the Create methods
 * only build it. Deletion uses the entity record's type to find the typed list. Every created
 * entity is placed under one parent GameObject, which is made on first need and kept across scene
 * loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntityMgr : XcSingleton<EntityMgr>
{
    /// <summary>
    /// Parent transform for all created entities; CheckEntityParent creates it on first use.
    /// </summary>
    public GameObject m_EntityParent;
    /// <summary>
    /// Master list. Every Add method puts the entity here first, under the same key as in its typed
    /// list.
    /// </summary>
    private SortedDictionary<int, EntityBase> m_EntityList = new SortedDictionary<int, EntityBase>(); //キャラクターリスト(所持アイテム含む)
    private SortedDictionary<int, MonsterEntity> m_monsterList = new SortedDictionary<int, MonsterEntity>();
    private SortedDictionary<int, ObjectEntity> m_objectList = new SortedDictionary<int, ObjectEntity>();
    private SortedDictionary<int, UserEntity> m_userList = new SortedDictionary<int, UserEntity>();

    /// <summary>
    /// Builds monster and user entities; object entities are built in this class instead.
    /// </summary>
    protected EntityCreater m_EntityCreater = new EntityCreater();

    //----------------------------------------------------
    //プロパティ
    //----------------------------------------------------
    public SortedDictionary<int, EntityBase> getEntityList { get { return m_EntityList; } }
    public SortedDictionary<int, MonsterEntity> getMonsterList { get { return m_monsterList; } }
    public SortedDictionary<int, ObjectEntity> getObjectList { get { return m_objectList; } }
    public SortedDictionary<int, UserEntity> getUserList { get { return m_userList; } }

    /// <summary>
    /// エンティティベース取得
    /// </summary>
    /// <param name="iInstanceId"></param>
    public EntityBase GetEntityBase(int iInstanceId)
    {
        // Returns null for an unknown ID. For a known ID it returns the stored value, which may
        // itself be null.
        if (!m_EntityList.ContainsKey(iInstanceId)) return null;
        return m_EntityList[iInstanceId];
    }

    /// <summary>
    /// ユーザークラス空
    /// </summary>
    /// <returns></returns>
    public bool IsUserEmpty()
    {
        // True when no user is alive according to EntityBase.IsLife, including when the list is
        // empty. It reads the list through the Instance property, not through this object
        // directly.
        foreach(var data in XcSingleton<EntityMgr>.Instance.getUserList) {
            if (EntityBase.IsLife(data.Value)) return false;
        }
        return true;
    }

    /// <summary>
    /// モンスタークラス空
    /// </summary>
    /// <returns></returns>
    public bool IsMonsterEmpty()
    {
        // Same rule as IsUserEmpty, applied to the monster list.
        foreach (var data in XcSingleton<EntityMgr>.Instance.getMonsterList)
        {
            if (EntityBase.IsLife(data.Value)) return false;
        }
        return true;
    }

    /// <summary>
    ///  アイテム　所持した？
    /// </summary>
    /// <returns></returns>
    public bool IsHaveMonster_item()
    {
        var items = getMonsterList.GetEnumerator();
        while (items.MoveNext())
        {
            // Monsters that are not alive are skipped, so a dead item carrier does not count.
            if (!EntityBase.IsLife((items.Current.Value))) continue;

            if (eMOB_CAT.item == items.Current.Value.getMonsterRecord.mob_cat)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// モンスターエンティティ作成
    /// </summary>
    /// <param name="_mobData"></param>
    /// <param name="_pos"></param>
    /// <param name="_rot"></param>
    /// <returns></returns>
    public MonsterEntity CreateMonsterEntity(MonsterData _mobData , Vector3 _pos, Quaternion _rot)
    {
        // Builds the monster under the entity parent but does not register it; use
        // AddMonsterEntity for that.
        if (!CheckEntityParent()) return null;

        return m_EntityCreater.CreateMonsterEntity(_mobData, _pos, _rot, m_EntityParent.transform);
    }

    /// <summary>
    /// モンスターエンティティ作成
    /// </summary>
    /// <param name="_mobData"></param>
    /// <param name="_pos"></param>
    /// <param name="_rot"></param>
    /// <returns></returns>
    public MonsterEntity AddMonsterEntity(MonsterData _mobData, Vector3 _pos, Quaternion _rot)
    {
        MonsterEntity entity = CreateMonsterEntity(_mobData, _pos, _rot);
        if (null == entity) return null;

        // The spawn position is stored before the entity is registered.
        entity.SetSpawnPosition(_pos);

        // Registered under the GameObject's instance ID, the same key in both lists.
        // DeleteEntity(EntityBase) later looks it up by that key.
        AddEntity(entity.gameObject.GetInstanceID(), entity);
        m_monsterList.Add(entity.gameObject.GetInstanceID(), entity);
        return entity;
    }

    /// <summary>
    /// オブジェクトエンティティ作成
    /// </summary>
    /// <param name="_pos"></param>
    /// <param name="_rot"></param>
    /// <returns></returns>
    public ObjectEntity CreateObjectEntity(ObjectData _data , Vector3 _pos, Quaternion _rot)
    {
        // The table record is checked before the parent, so an unknown table index creates nothing
        // at all.
        ObjectRecord record = XcSingleton<TableMgr>.Instance.objectTable.GetRecord(_data.tableIndex);
        if (null == record) return null;

        if (!CheckEntityParent()) return null;

        GameObject gameObject = ResUtil.CreateGameObject(record.strPath);
        if (null == gameObject) return null;
        ResUtil.SetAttach(gameObject.transform, m_EntityParent.transform);
        // Gives the object the layer named after its record's entity type and a name that includes
        // its instance ID.
        SetLayerMask(gameObject , record.entityType);

        ObjectEntity entity = gameObject.AddComponent<ObjectEntity>();

        // If setup fails, the new GameObject is destroyed, so no half-built object is left under
        // the parent.
        if (!entity.Create(record , _data, _pos, _rot))
        {
            GameObject.Destroy(gameObject);
            return null;
        }
        return entity;
    }

    /// <summary>
    /// オブジェクトエンティティ追加
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_pos"></param>
    /// <param name="_rot"></param>
    /// <returns></returns>
    public ObjectEntity AddObjectEntity(ObjectData _data, Vector3 _pos, Quaternion _rot)
    {
        ObjectEntity entity = CreateObjectEntity(_data, _pos, _rot);
        if (null == entity) return null;

        AddEntity(entity.gameObject.GetInstanceID(), entity);
        m_objectList.Add(entity.gameObject.GetInstanceID(), entity);

        return entity;
    }

    /// <summary>
    /// Builds a user entity under the entity parent without registering it.
    /// </summary>
    public UserEntity CreateUserEntity(UserData _data , Vector3 _pos, Quaternion _rot)
    {
        if (!CheckEntityParent()) return null;

        return m_EntityCreater.CreateUserEntity(_data, _pos, _rot , m_EntityParent.transform);
    }

    /// <summary>
    /// Same steps as AddMonsterEntity but for users: set the spawn position, then register it in
    /// the master list and the user list.
    /// </summary>
    public UserEntity AddUserEntity(UserData _data, Vector3 _pos, Quaternion _rot)
    {
        UserEntity entity = CreateUserEntity(_data, _pos, _rot);
        if (null == entity) return null;

        entity.SetSpawnPosition(_pos);

        AddEntity(entity.gameObject.GetInstanceID(), entity);
        m_userList.Add(entity.gameObject.GetInstanceID(), entity);

        return entity;
    }

    /// <summary>
    /// エンティティ追加
    /// </summary>
    /// <param name="iInstance"></param>
    /// <param name="_entity"></param>
    /// <returns></returns>
    public bool AddEntity(int iInstance, EntityBase _entity)
    {
        // A duplicate ID is rejected with false, and the stored entity is kept.
        if (m_EntityList.ContainsKey(iInstance))
        {
            return false;
        }

        m_EntityList.Add(iInstance, _entity);
        return true;
    }

    /// <summary>
    /// エンティティ削除
    /// </summary>
    /// <param name="iInstanceId"></param>
    public void DeleteEntity(int iInstanceId)
    {
        if (!m_EntityList.ContainsKey(iInstanceId)) return;

        if(null != m_EntityList[iInstanceId])
        {
			// The type is read before Destroy, so the matching typed list can still be chosen. A
			// type other than USER, MONSTER or OBJECT leaves every typed list untouched.
			eENTITY_TYPE eType = m_EntityList[iInstanceId].getRecord.entityType;
            GameObject.Destroy(m_EntityList[iInstanceId].gameObject);

            switch (eType)
            {
                case eENTITY_TYPE.USER: DeleteUserList(iInstanceId); break;
                case eENTITY_TYPE.MONSTER: DeleteMonsterList(iInstanceId); break;
                case eENTITY_TYPE.OBJECT: DeleteObjectList(iInstanceId); break;
            }
        }
        // The master entry is removed even when its stored value is null; in that case the typed
        // lists are not touched.
        m_EntityList.Remove(iInstanceId);
    }

    /// <summary>
    /// モンスターエンティティ削除
    /// </summary>
    /// <param name="iInstanceId"></param>
    public void DeleteMonsterList(int iInstanceId)
    {
        if (!m_monsterList.ContainsKey(iInstanceId)) return;

        m_monsterList.Remove(iInstanceId);
    }

    /// <summary>
    /// オブジェクト削除
    /// </summary>
    /// <param name="iInstanceId"></param>
    public void DeleteObjectList(int iInstanceId)
    {
        if (!m_objectList.ContainsKey(iInstanceId)) return;

        m_objectList.Remove(iInstanceId);
    }

    /// <summary>
    /// フィールドエンティティ削除
    /// </summary>
    /// <param name="iInstanceId"></param>
    public void DeleteUserList(int iInstanceId)
    {
        if (!m_userList.ContainsKey(iInstanceId)) return;

        m_userList.Remove(iInstanceId);
    }

    /// <summary>
    /// エンティティ削除
    /// </summary>
    /// <param name="_entity"></param>
    public void DeleteEntity(EntityBase _entity)
    {
        // A null entity is ignored. Otherwise it is deleted by its GameObject's instance ID, the
        // key every Add method uses.
        if (null == _entity) return;
        DeleteEntity(_entity.gameObject.GetInstanceID());
    }

    /// <summary>
    /// Destroys every registered entity and empties all the lists, the user list too.
    /// </summary>
    public void Clear()
    {
        foreach (KeyValuePair<int , EntityBase> item in m_EntityList)
        {
            // Null entries are skipped; all four lists are emptied afterwards anyway.
            if (null == item.Value) continue;
            GameObject.Destroy(item.Value.gameObject);
        }
        m_EntityList.Clear();
        m_monsterList.Clear();
        m_objectList.Clear();
        m_userList.Clear();
    }

    /// <summary>
    /// モンスターエンティティ削除
    /// </summary>
    public void MonsterClear()
    {
        foreach (KeyValuePair<int, EntityBase> item in m_EntityList)
        {
            if (null == item.Value) continue;

            // Only entries whose record type is MONSTER are passed to EntityBase.DeleteEntity.
            // Afterwards only the monster list is cleared here.
            if (item.Value.getRecord.entityType != eENTITY_TYPE.MONSTER) continue;

            EntityBase.DeleteEntity(item.Value);
        }
        m_monsterList.Clear();
    }

    /// <summary>
    /// ポーズ設定
    /// </summary>
    /// <param name="_isPause"></param>
    public  void SetPause(bool _isPause)
    {
        var entities = XcSingleton<EntityMgr>.Instance.getEntityList.GetEnumerator();
        while (entities.MoveNext())
        {
            // Entities that are not alive are skipped; the rest get the same pause flag on their
            // animation.
            if (!EntityBase.IsLife(entities.Current.Value)) continue;

            entities.Current.Value.getAnimation.SetPause(_isPause);
        }

    }

    /// <summary>
    /// 親オブジェクトチェック
    /// </summary>
    /// <returns></returns>
    private bool CheckEntityParent()
    {
        // Under Unity's null comparison, a destroyed parent also counts as null and is recreated
        // here. DontDestroyOnLoad keeps the parent, and every entity under it, across scene loads.
        if (null == m_EntityParent)
        {
            m_EntityParent = new GameObject("EntityParent");
            GameObject.DontDestroyOnLoad(m_EntityParent);
        }
        return null != m_EntityParent;
    }

    /// <summary>
    /// Example: for type OBJECT, the GameObject goes on the layer named "OBJECT" and is renamed
    /// "OBJECT_" followed by its instance ID. A type with no layer of that name gets the value
    /// NameToLayer returns for an unknown layer.
    /// </summary>
    public static void SetLayerMask( GameObject _entity, eENTITY_TYPE _eEntityType)
    {
        //マスクレンダリング
        _entity.layer = LayerMask.NameToLayer(_eEntityType.ToString() );
        _entity.name = string.Format("{0}_{1}", _eEntityType.ToString(), _entity.GetInstanceID() );
    }
}
