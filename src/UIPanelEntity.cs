/*
 * A panel that follows an entity. It anchors on the model's eDUMMY.eat dummy when one exists and
 * on the mover position otherwise, and it destroys itself once its entity reference is null.
 */
using UnityEngine;

public class UIPanelEntity : UIPanelObject
{
    public EntityBase m_entityBase = null;
    public Transform m_hud = null;

    //------------------------
    // for entity 
    public virtual void SetEntity(EntityBase _entity)
    {
        m_entityBase = _entity;

        if( null != m_entityBase)
        {
            m_hud = m_entityBase.getModel.GetDummy(eDUMMY.eat);
        }
    }

    #region UIPanelBase 子
    public override void UpdateLogic()
    {
        // Close destroys the panel object, so the panel does not stay on screen after its entity
        // reference is cleared.
        if (null == m_entityBase)
        {
            Close();
            return;
        }
        
        //표시 위치를 조정한다.
        if (null != m_hud)
        {
            m_targetPos = m_hud.position;
        }
        else
        {
            m_targetPos = m_entityBase.getMover.getPos;
        }

        // The target has to be set before the base call, because that call projects it to the
        // screen.
        base.UpdateLogic();
    }
    #endregion

    

}
