/// <summary>
/// The ActorModel field that an AbilityEffectModel changes.
/// </summary>
public enum ActorModelCoeficientsType
{
    AttackDamage,
    AttackDelay,
    AttackDistance,
    AttackAngle,
    AttackAngleOffset,
    CriticalChancePercent,
    Speed,
    CurrentHealth,
    MaxHealth,
    Defence,
    HeadSpriteImage,
    BodySpriteImage,
    Transparency,
    AbilitiesEnabled
}
