/*
 * Runs one state of an entity's state machine together with a list of AI logic objects. Each
 * lifecycle call (Enter, Update, End, SetMsg) first runs the base state's version and then passes
 * the same call to every AI logic, in the order they were added. Subclasses add their AI logic in
 * their constructors.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class EntityFsm : BaseFsm
{
    //エンティティ情報.
    public EntityBase m_entity;
    float m_shadowTime;

    //AIリスト
    [SerializeField]
    protected List<AiBase> m_AiList = new List<AiBase>();

    /// <summary>
    /// Holds the owning entity that getEntity returns; CheckShadow and subclasses reach its mover
    /// and model through it.
    /// </summary>
    public EntityFsm(EntityBase _entity) { m_entity  = _entity; }

    public EntityBase getEntity { get { return m_entity; } }

    public void AddAiLogic(AiBase _base)
    {
        m_AiList.Add(_base);
    }

    /// <summary>
    /// AiLogic 最初に呼び出される
    /// </summary>
    public void EnterAiLogic()
    {
        for(int i = 0; i< m_AiList.Count; i++) m_AiList[i].Enter();
    }

    /// <summary>
    /// AiLogic Update
    /// </summary>
    public void UpdateAiLogic()
    {
        for (int i = 0; i < m_AiList.Count; i++) m_AiList[i].Update();
    }

    /// <summary>
    /// AiLogic 最後に呼びだされる
    /// </summary>
    public void EndAiLogic()
    {
        for (int i = 0; i < m_AiList.Count; i++) m_AiList[i].End();
    }

    public void SetMsgAiLogic(MsgBase _msg)
    {
        for (int i = 0; i < m_AiList.Count; i++) m_AiList[i].SetMsg(_msg);
    }

     // ステート開始時に呼ばれる
    public override void Enter(MsgBase _msg)
    {
        base.Enter(_msg);

        EnterAiLogic();
    }

     //更新を呼び出す
    public override void Update()
    {
        base.Update();

        UpdateAiLogic();
    }

     // ステート終了時に呼ばれる
    public override void End()
    {
        base.End();

        EndAiLogic();
    }

     //ステートにデータを渡す
    public override void SetMsg(MsgBase _msg)
    {
        base.SetMsg(_msg);

        // The base state receives every message, even null; the AI logic receives only non-null
        // ones.
        if (null != _msg) SetMsgAiLogic(_msg);
    }

    /// <summary>
    /// 不透明度
    /// </summary>
    protected void CheckShadow()
    {
        // Checks only once more than 0.2 seconds have built up, then resets the timer to zero and
        // drops any extra time.
        m_shadowTime += Time.deltaTime;
        if (m_shadowTime > 0.2f)
        {
            bool isVisible = false;

            // Casts down from 10 units above the entity, against the TERRAIN layer only. Example:
            // entity at y 3.0 and ground hit at 2.7 gives a height of 0.3, within 0.5, so the
            // shadow shows; at y 4.0 the height is 1.3 and it hides, as it also does when nothing
            // is hit.
            Ray ray = new Ray(getEntity.getMover.getPos + Vector3.up * 10.0f, Vector3.down);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray, out hitInfo, 10000, 1 << LayerMask.NameToLayer("TERRAIN")))
            {
                float height = Mathf.Abs(getEntity.getMover.getPos.y - hitInfo.point.y);
                if (height <= 0.5f)
                {
                    isVisible = true;
                }
            }

            getEntity.getModel.SetShowShadow(isVisible);

            m_shadowTime = 0.0f;
        }
    }
}
