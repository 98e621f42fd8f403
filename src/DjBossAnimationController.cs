/*
 * Fires the boss's Animator triggers and bools by parameter name, ignoring every request once
 * isDead is set.
 */
using UnityEngine;

public class DjBossAnimationController : MonoBehaviour {
    [SerializeField]
    private Animator animator;
    const string GET_DAMAGE = "GetDamage";
    const string SPAWN_ATTACK = "SpawnAttack";
    const string SPAWN_MINION = "SpawnMinion";
    const string RUN_AWAY = "RunAway";
    const string DEAD = "Dead";

    public bool isDead = false;

    public void GetDamage()
    {
        if (isDead)
            return;
        animator.SetTrigger(GET_DAMAGE);
    }

    public void SpawnAttack()
    {
        if (isDead)
            return;
        animator.SetTrigger(SPAWN_ATTACK);
    }
    public void SpawnMinion()
    {
        if (isDead)
            return;
        animator.SetTrigger(SPAWN_MINION);
    }

    /// <summary>
    /// Clears pending triggers so a queued damage or spawn animation cannot play after death.
    /// </summary>
    public void Dead()
    {
        if (isDead)
            return;
        isDead = true;

        animator.ResetTrigger(SPAWN_MINION);
        animator.ResetTrigger(SPAWN_ATTACK);
        animator.ResetTrigger(GET_DAMAGE);

        animator.SetBool(DEAD, true);
    }
    /// <summary>
    /// Also sets isDead, so after running away every call, including Dead, does nothing.
    /// </summary>
    public void StartRunAway()
    {
        if (isDead)
            return;
        isDead = true;
        animator.SetBool(RUN_AWAY, true);
    }
}
