/*
 * Extends the base animator control with damage, run-away, call-help and broken states, hashing
 * their names in Awake after the base ids.
 */
using UnityEngine;

public class GuardAnimationController : AnimationController
{
	const string GET_DAMAGE = "GetDamage";
	const string RUN_AWAY = "RunAway";
	const string CALL_HELP = "CallHelp";
	const string BROKEN = "Broken";

	protected int GET_DAMAGE_ID;
	protected int GET_RUN_AWAY_ID;
	protected int CALL_HELP_ID;
	protected int BROKEN_ID;

	protected override void Awake()
	{
		base.Awake();
		GET_DAMAGE_ID = Animator.StringToHash(GET_DAMAGE);
		GET_RUN_AWAY_ID =Animator.StringToHash(RUN_AWAY);
		CALL_HELP_ID =Animator.StringToHash (CALL_HELP);
		BROKEN_ID = Animator.StringToHash(BROKEN);
	}
    public void CallHelp()
    {
        animator.SetTrigger(CALL_HELP_ID);
    }

    /// <summary>
    /// Clears both Walk and Stand before setting Broken, unlike StopMovement, which leaves Stand
    /// true.
    /// </summary>
    public void Broken()
    {
        animator.SetBool(WALK_ID, false);
        animator.SetBool(STAND_ID, false);
        animator.SetBool(BROKEN_ID, true);
		
    }

    public void StartRunAway()
    {
		animator.SetBool(GET_RUN_AWAY_ID, true);
    }

    public void GetDamage()
    {
        animator.SetTrigger(GET_DAMAGE_ID);
    }

}
