using UnityEngine;

/// <summary>
/// Makes monster and user entities from their table records, as EntityMgr.CreateObjectEntity makes
/// objects: the model from the record's path, hung under the parent with its layer, then Create.
/// Nothing is left in the scene when any step fails.
/// </summary>
public class EntityCreater
{
    public MonsterEntity CreateMonsterEntity(MonsterData _data, Vector3 _pos, Quaternion _rot, Transform _parent)
    {
        MonsterRecord record = XcSingleton<TableMgr>.Instance.monsterTable.GetRecord(_data.tableIndex);
        if (null == record) return null;

        GameObject gameObject = CreateModel(record, _parent);
        if (null == gameObject) return null;

        MonsterEntity entity = gameObject.AddComponent<MonsterEntity>();
        if (!entity.Create(record, _data, _pos, _rot))
        {
            GameObject.Destroy(gameObject);
            return null;
        }
        return entity;
    }

    public UserEntity CreateUserEntity(UserData _data, Vector3 _pos, Quaternion _rot, Transform _parent)
    {
        UserRecord record = XcSingleton<TableMgr>.Instance.userTable.GetRecord(_data.tableIndex);
        if (null == record) return null;

        GameObject gameObject = CreateModel(record, _parent);
        if (null == gameObject) return null;

        UserEntity entity = gameObject.AddComponent<UserEntity>();
        if (!entity.Create(record, _data, _pos, _rot))
        {
            GameObject.Destroy(gameObject);
            return null;
        }
        return entity;
    }

    private GameObject CreateModel(EntityRecord _record, Transform _parent)
    {
        GameObject gameObject = ResUtil.CreateGameObject(_record.strPath);
        if (null == gameObject) return null;

        ResUtil.SetAttach(gameObject.transform, _parent);
        EntityMgr.SetLayerMask(gameObject, _record.entityType);
        return gameObject;
    }
}
