using UnityEngine;
using Xunit;

public class AnimationTests
{
    [Fact]
    public void WalkingCharacterFollowsItsMovesAndDies()
    {
        var go = new GameObject("guard");
        var animator = go.AddComponent<Animator>();
        var guard = Engine.WithFields(go.AddComponent<GuardAnimationController>(), ("animator", animator));
        guard.StartMovement();
        guard.StartAnimationDirection(Vector2.right);
        Assert.True(animator.GetBool("Walk"));
        Assert.False(animator.GetBool("Stand"));
        Assert.Equal(1, animator.GetInteger("Direction"));
        Assert.Equal(new Vector3(0, 180, 0), guard.CurrentDirectionImageOffset);
        guard.StartAnimationDirection(Vector2.left);
        Assert.Equal(3, animator.GetInteger("Direction"));
        guard.StartAnimationDirection(new Vector2(0.7f, 0.7f));
        Assert.Equal(2, animator.GetInteger("Direction"));
        guard.StopMovement();
        Assert.True(animator.GetBool("Stand"));
        guard.GetDamage();
        guard.CallHelp();
        Assert.True(animator.GetBool("GetDamage") && animator.GetBool("CallHelp"));
        guard.Broken();
        Assert.False(animator.GetBool("Stand"));
        Assert.True(animator.GetBool("Broken"));
        guard.IsDead();
        Assert.True(animator.GetBool("IsDead"));
    }

    [Fact]
    public void BossIgnoresCallsAfterDeadOrRunAway()
    {
        var go = new GameObject("boss");
        var animator = go.AddComponent<Animator>();
        var boss = Engine.WithFields(go.AddComponent<DjBossAnimationController>(), ("animator", animator));
        boss.GetDamage();
        boss.Dead();
        Assert.False(animator.GetBool("GetDamage"));
        Assert.True(animator.GetBool("Dead"));
        boss.SpawnMinion();
        boss.StartRunAway();
        Assert.False(animator.GetBool("SpawnMinion") || animator.GetBool("RunAway"));

        var other = Engine.WithFields(go.AddComponent<DjBossAnimationController>(), ("animator", new GameObject().AddComponent<Animator>()));
        other.StartRunAway();
        other.Dead();
        other.SpawnAttack();
        Assert.False(Engine.Field<Animator>(other, "animator").GetBool("Dead") || Engine.Field<Animator>(other, "animator").GetBool("SpawnAttack"));
    }

    [Fact]
    public void AnimatorStatesReachTheHookedCallbacks()
    {
        var animator = new GameObject().AddComponent<Animator>();
        string calls = "";
        animator.GetBehaviour<StateCallbackAddCash>().OnEnterCallback = () => calls += "cash ";
        animator.GetBehaviour<StateCallbackAddDublicates>().OnExitCallback = () => calls += "dublicates ";
        animator.Play("Open");
        animator.Play("Idle");
        Assert.Equal("cash dublicates cash ", calls);
    }
}
