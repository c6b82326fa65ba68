/*
 * Runs a boss's summoning state. Enter stops the boss, makes it target itself with skill slot 2,
 * and starts that skill's hit action. It also rolls a fresh 10 to 15 second value into the
 * monster's m_maxBossSpawnTime and zeroes m_bossSpawnTime. Each Update advances the action, and
 * once the time spent reaches the action record's attackTime it calls HitAction, at most once per
 * entry. HitAction tries ten random points on a circle around the boss and asks the stage spawner
 * to place a boss-group monster at each point that lies inside the terrain's movement area. After
 * four seconds in the state the boss is sent back to IDLE.
 */
using UnityEngine;

//=============================
// 몬스터 : 보스 스폰 000
//=============================
public class MobState_BossSpawn : MonsterFsm
{
    // 액션 관련 ===============
    protected ActionLogic m_actionLogic;

    // 피격 관련 ================
    private bool m_isHited = false;
    /// <summary>
    /// Delay from entry before the spawn burst fires, copied from the action record's attackTime in
    /// Enter.
    /// </summary>
    private float m_fHitStartTime = 0.0f;
    /// <summary>
    /// Seconds counted toward m_fHitStartTime; it stops advancing once the burst has fired.
    /// </summary>
    private float m_fHitTime = 0.0f;
    /// <summary>
    /// Seconds spent in this state since Enter; at 4 the boss is sent to IDLE.
    /// </summary>
    private float m_showTime = 0.0f;

    //==============================================
    public MobState_BossSpawn(MonsterEntity _entity) : base(_entity) {
        // One ActionLogic is created per state instance and reused by every Enter.
        m_actionLogic = new ActionLogic(getEntity);
    }

    // hit action
    public void HitAction() {
        float fAng;
        Vector3 pos;
        // The circle radius equals the model size, e.g. size 2 puts every candidate point 2 units
        // from the boss.
        float radius = getEntity.getModel.getSize * 1.0f;

        // These are ten attempts, not ten spawns: points outside the terrain rect are skipped, so
        // between zero and ten monsters appear.
        for (int i = 0; i < 10; i++) {

            fAng = Random.Range(0.0f, 360.0f);

            // Rotating Vector3.right about the vertical axis gives a horizontal direction, e.g.
            // fAng 90 and radius 2 yields a point 2 units along -z from the boss.
            pos = getEntity.getMover.getPos + (Quaternion.AngleAxis(fAng, Vector3.up)) * Vector3.right * radius;

            // 현재 위치가 이동테이블 안에 있는지 검사한다.
            if (MonoSingletonBase<TerrainMgr>.Instance.IsRect(pos, 0) == false) continue;

            // Without a stageSpawn the attempt is dropped with no spawn.
            if (null != MonoSingletonBase<SpawnManager>.Instance.stageSpawn) {
                MonoSingletonBase<SpawnManager>.Instance.stageSpawn.SpawnBossMob(getMonsterEntity.getMonsterRecord.mobGroupIdx, pos);
            }
        }
    }

    public override void Enter(MsgBase _msg) {
        base.Enter(_msg);

        getMonsterEntity.m_maxBossSpawnTime = Random.Range(10.0f, 15.0f);

        getEntity.getMover.Stop();
        getEntity.getEntityAttack.SetTargetEntity(getEntity);
        // The skill list must hold at least three entries, or indexing slot 2 throws.
        getEntity.getEntityAttack.SetCurSkill(getEntity.getEntityAttack.getSkillList[2]);
        m_actionLogic.Begin(XcSingleton<TableMgr>.Instance.actionTable.GetRecord(getEntity.getEntityAttack.getCurSkill.getRecord.hitActionIdx));

        getMonsterEntity.m_bossSpawnTime = 0.0f;
        m_showTime = 0.0f;

        m_isHited = false;
        m_fHitTime = 0.0f;
        // Enter depends on the record started just above; attackTime becomes the spawn delay.
        m_fHitStartTime = m_actionLogic.getRecord.attackTime;
    }

    public override void Update() {
        base.Update();

        if (null != m_actionLogic)
            m_actionLogic.Update(0.0f);

        if (null == getEntity) return;

        m_showTime += Time.deltaTime;

        // There is no return after the IDLE request, so the hit timer below still runs in the same
        // frame.
        if (m_showTime >= 4.0f) {
            getEntity.SetState(eENTITY_FSM.IDLE, null);
        }

        if (m_isHited == true) return;

        m_fHitTime += Time.deltaTime;

        // E.g. with attackTime 0.5 the burst fires on the first frame where the accumulated time
        // reaches 0.5.
        if (m_fHitStartTime > m_fHitTime) return;

        HitAction();

        m_isHited = true;
    }

    public override void End() {
        base.End();
        // Clears the self-target set in Enter.
        getEntity.getEntityAttack.SetTargetEntity(null);
    }

    public override void SetMsg(MsgBase _msg) {
        base.SetMsg(_msg);

        if (null == _msg) return;

        if (_msg.msgType == eMSG_TYPE.ANIMATION_STOP_RESULT) {
        }
    }
}
