/// <summary>
/// How an AbilityEffectModel's coeficient is applied to its field.
/// </summary>
public enum ActorModelCoeficientsApplpayerType
{
    Add,
    Multyply,
    SetValue
}
