/*
 * Editor state that stops the entity's mover when it is entered and ignores every message.
 */
using UnityEngine;

public class EntityFsm_Editor : EntityFsm
{
    //コンストラクタ
    public EntityFsm_Editor(EntityBase _entity) : base(_entity) { }

    //ステート開始時に呼ばれる
    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);
        // Stops the mover only after the base state and its AI logic have run Enter.
        getEntity.getMover.Stop();
    }

    //更新を呼び出す
    public override void Update()
    {
        base.Update();
    }

    //ステート終了時に呼ばれる
    public override void End()
    {
        base.End();
    }

    //ステートにデータを渡す
    public override void SetMsg(MsgBase _msg)
    {
    }
}
