// Stand-in for the game's creature AI: a target, and a move direction and facing that
// FixedUpdate applies at walk or run speed. The game's own hunting and attacking are not here.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class BaseAI : MonoBehaviour
{
    private static readonly List<BaseAI> s_instances = new List<BaseAI>();

    public Character m_character;
    public ZNetView m_nview;
    public Vector3 m_moveDir;
    public bool m_run;

    public static List<BaseAI> GetAllInstances() => s_instances;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Awake()
    {
        m_character = GetComponent<Character>();
        m_nview = GetComponent<ZNetView>();
        s_instances.Add(this);
    }

    public void OnDestroy() => s_instances.Remove(this);

    public void FixedUpdate()
    {
        float dt = Time.fixedDeltaTime;
        UpdateAI(dt);
        if (m_character == null) return;
        bool held = m_character.IsStaggering() || m_character.IsDead();
        Vector3 velocity = held ? Vector3.zero : m_moveDir * (m_run ? m_character.m_runSpeed : m_character.m_walkSpeed);
        m_character.m_currentVel = velocity;
        // The position changes directly, with no rigidbody, collision or ground check, so nothing
        // blocks a creature in this stub, unlike the game, where characters move through physics.
        transform.position += velocity * dt;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void UpdateAI(float dt) => StopMoving();

    public void MoveTowards(Vector3 dir, bool run)
    {
        dir.y = 0f;
        m_moveDir = dir.normalized;
        m_run = run;
        if (m_moveDir.sqrMagnitude > 0f) transform.rotation = Quaternion.LookRotation(m_moveDir);
    }

    // True once within distance of the point.
    public bool MoveAndAvoid(float dt, Vector3 point, float distance, bool run)
    {
        // Heads straight for the point; this stub has none of the game's obstacle avoidance.
        Vector3 dir = point - transform.position;
        dir.y = 0f;
        if (dir.magnitude < distance)
        {
            StopMoving();
            return true;
        }
        MoveTowards(dir, run);
        return false;
    }

    public bool Flee(float dt, Vector3 from)
    {
        MoveTowards(transform.position - from, true);
        return true;
    }

    public void StopMoving() => m_moveDir = Vector3.zero;

    public void LookAt(Vector3 point)
    {
        Vector3 dir = point - transform.position;
        dir.y = 0f;
        if (dir.sqrMagnitude > 0.0001f) transform.rotation = Quaternion.LookRotation(dir);
    }
}

public class MonsterAI : BaseAI
{
    public Character m_targetCreature;
    public float m_minAttackInterval;
    public float m_maxChaseDistance;
    public float m_alertRange;
    public bool m_enableHuntPlayer;
    public bool m_huntPlayer;
    public bool m_fleeIfNotAlerted;
    public float m_fleeIfLowHealth;
    public float m_fleeRange;
    public float m_fleeInterval;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Awake() => base.Awake();

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void UpdateAI(float dt) => base.UpdateAI(dt);

    public Character GetTargetCreature() => m_targetCreature;

    public void SetHuntPlayer(bool hunt) => m_huntPlayer = hunt;
}
