/*
 * Describes one stat or appearance change that an ability makes to an ActorModel, and turns that
 * change into a short text. ApplyerType picks how coeficient is used (added, multiplied or set),
 * and CoeficientType picks which ActorModel field it changes. Both apply methods send float fields
 * through the private ApplyEffectAccordingType helper and return the updated model.
 * ApplyEffectToModelSqaudBonus differs from ApplyEffectToModel only for Multyply effects, where
 * the modifier scales the distance from 1 rather than the whole factor. Health results are capped
 * at MaxHealth, and defence is clamped to 0–100.
 */
using UnityEngine;
using System;
/// <summary>
/// ability have effect which is expired after time
/// </summary>
[Serializable]
public class AbilityEffectModel
{
    /// <summary>
    /// Selects which ActorModel field the apply methods change; a type with no case in their
    /// switches only logs a warning.
    /// </summary>
    public ActorModelCoeficientsType CoeficientType;
    public ActorModelCoeficientsApplpayerType ApplyerType;
    /// <summary>
    /// Read according to ApplyerType: an amount to add, a factor to multiply by, or the value to
    /// set. Sprite effects ignore it and write valueToSet instead.
    /// </summary>
    public float coeficient;
    public string valueToSet;
    public float EffectDurationInSeconds;
    public int Priority;
    public DateTime TimeBeenAdded = DateTime.MinValue;
    /// <summary>
    /// Builds a text fragment with a leading space, scaled by coeficientModifier. Examples: Add 5
    /// with modifier 2 gives " +10"; Multyply 1.25 gives " +25%"; Multyply 0.8 gives " -20%",
    /// except for AttackDelay, where it gives " +20%" so a reduced delay is shown with a plus sign;
    /// SetValue 3 gives " 3". Any other ApplyerType returns an empty string.
    /// </summary>
    public string DescriptionForEffect(float coeficientModifier = 1f)
    {
        switch (ApplyerType)
        {
            case ActorModelCoeficientsApplpayerType.Add:
                return string.Format(" +{0}", Mathf.RoundToInt(coeficient * coeficientModifier));
            case ActorModelCoeficientsApplpayerType.Multyply:
                // A factor of exactly 1 falls through to the lower branches and prints " -0%", or
                // " +0%" for AttackDelay.
                if (coeficient > 1)
                {
                    // The modifier scales only the part above 1, which is the same factor
                    // ApplyEffectToModelSqaudBonus uses: 1.2 with modifier 0.5 prints " +10%".
                    return string.Format(" +{0}%", Mathf.RoundToInt((coeficient - 1) * coeficientModifier * 100));
                }
                else if (CoeficientType == ActorModelCoeficientsType.AttackDelay)
                {
                    return string.Format(" +{0}%", Mathf.RoundToInt((1f - coeficient) * coeficientModifier * 100));
                }
                else
                {
                    return string.Format(" -{0}%", Mathf.RoundToInt((1f - coeficient) * coeficientModifier * 100));
                }
            case ActorModelCoeficientsApplpayerType.SetValue:
                return string.Format(" {0}", Mathf.RoundToInt(coeficient * coeficientModifier));
        }
        return string.Empty;
    }
	/// <summary>
	/// For Multyply effects the modifier scales only the change the factor makes, not the factor
	/// itself. Add and SetValue effects go straight to ApplyEffectToModel, where the modifier
	/// multiplies the coefficient.
	/// </summary>
	public virtual ActorModel ApplyEffectToModelSqaudBonus(ActorModel _modelToApply, float coeficientModifier = 1f)
    {
		if (ApplyerType != ActorModelCoeficientsApplpayerType.Multyply) 
		{
			return ApplyEffectToModel (_modelToApply, coeficientModifier);
		}
        switch (CoeficientType)
        {
			case ActorModelCoeficientsType.AttackDamage:
				// Example: coeficient 1.2 with modifier 0.5 gives factor 1 + 0.2 × 0.5 = 1.1, so
				// damage 50 becomes 55.
				ApplyEffectAccordingType (ref _modelToApply.Damage, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.AttackDelay:
				ApplyEffectAccordingType (ref _modelToApply.DelayInSec, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.AttackDistance:
				ApplyEffectAccordingType (ref _modelToApply.AttackDistance, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.AttackAngle:
				ApplyEffectAccordingType (ref _modelToApply.AttackAngle, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.AttackAngleOffset:
				ApplyEffectAccordingType (ref _modelToApply.AttackAngleOffset, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.CriticalChancePercent:
				ApplyEffectAccordingType (ref _modelToApply.CriticalChancePercent, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.Speed:
				ApplyEffectAccordingType (ref _modelToApply.Speed, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.CurrentHealth:
				ApplyEffectAccordingType (ref _modelToApply.CurrentHealth, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				if (_modelToApply.CurrentHealth > _modelToApply.MaxHealth)
				{
					_modelToApply.CurrentHealth = _modelToApply.MaxHealth;
				}
				break;
			case ActorModelCoeficientsType.MaxHealth:
				float oldMaxHeath = _modelToApply.MaxHealth;
				ApplyEffectAccordingType (ref _modelToApply.MaxHealth, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
				// Current health keeps its share of the maximum: when max goes from 100 to 120,
				// current 50 becomes 60. With positive maxima, the cap below only takes effect if
				// current was already above the old maximum.
				_modelToApply.CurrentHealth *= _modelToApply.MaxHealth / oldMaxHeath;
				if (_modelToApply.CurrentHealth > _modelToApply.MaxHealth)
				{
					_modelToApply.CurrentHealth = _modelToApply.MaxHealth;
				}
				break;
			case ActorModelCoeficientsType.Defence:
				ApplyEffectAccordingType (ref _modelToApply.DefensePercent, 1f + (coeficient - 1f) * coeficientModifier, ApplyerType);
                _modelToApply.DefensePercent = Mathf.Clamp(_modelToApply.DefensePercent, 0f, 100f);
                break;
			// Sprite swaps ignore ApplyerType and the modifier: they write valueToSet and clear
			// the matching palette swap id.
			case ActorModelCoeficientsType.HeadSpriteImage:
				_modelToApply.HeadAtlasId = valueToSet;
				_modelToApply.HeadAtlasPaletteSwapId = string.Empty;
				break;
			case ActorModelCoeficientsType.BodySpriteImage:
				_modelToApply.BodyAtlasId = valueToSet;
				_modelToApply.BodyAtlasPaletteSwapId = string.Empty;
				break;
			// Transparency and AbilitiesEnabled use the raw coeficient, so the modifier has no
			// effect on them.
			case ActorModelCoeficientsType.Transparency:
				ApplyEffectAccordingType (ref _modelToApply.Transparency, coeficient, ApplyerType);
				break;
			case ActorModelCoeficientsType.AbilitiesEnabled:
				ApplyEffectAccordingType (ref _modelToApply.AbilityEnabled, coeficient, ApplyerType);
				break;
			default:
				Debug.LogWarningFormat ("apply not set coeficient type = {0}", CoeficientType);
                break;
        }

        return _modelToApply;
    }

    /// <summary>
    /// The modifier multiplies the coefficient itself for every ApplyerType. For Multyply,
    /// coeficient 1.2 with modifier 0.5 therefore gives factor 0.6, so damage 50 becomes 30.
    /// </summary>
    public virtual ActorModel ApplyEffectToModel(ActorModel _modelToApply, float coeficientModifier = 1f)
    {
        switch (CoeficientType)
        {
            case ActorModelCoeficientsType.AttackDamage:
				ApplyEffectAccordingType(ref _modelToApply.Damage, coeficient * coeficientModifier, ApplyerType);
                break;
            case ActorModelCoeficientsType.AttackDelay:
				ApplyEffectAccordingType(ref _modelToApply.DelayInSec, coeficient * coeficientModifier, ApplyerType);
                break;
            case ActorModelCoeficientsType.AttackDistance:
				ApplyEffectAccordingType(ref _modelToApply.AttackDistance, coeficient * coeficientModifier, ApplyerType);
                break;
            case ActorModelCoeficientsType.AttackAngle:
				ApplyEffectAccordingType(ref _modelToApply.AttackAngle, coeficient * coeficientModifier, ApplyerType);
                break;
            case ActorModelCoeficientsType.AttackAngleOffset:
				ApplyEffectAccordingType(ref _modelToApply.AttackAngleOffset, coeficient * coeficientModifier, ApplyerType);
                break;
            case ActorModelCoeficientsType.CriticalChancePercent:
				ApplyEffectAccordingType(ref _modelToApply.CriticalChancePercent, coeficient * coeficientModifier, ApplyerType);
                break;
            case ActorModelCoeficientsType.Speed:
				ApplyEffectAccordingType(ref _modelToApply.Speed, coeficient * coeficientModifier, ApplyerType);
				break;
			case ActorModelCoeficientsType.CurrentHealth:
				// Adding or multiplying can push health above the maximum, so it is capped
				// afterwards.
				ApplyEffectAccordingType(ref _modelToApply.CurrentHealth, coeficient * coeficientModifier, ApplyerType);
                if (_modelToApply.CurrentHealth > _modelToApply.MaxHealth)
                {
                    _modelToApply.CurrentHealth = _modelToApply.MaxHealth;
                }
                break;
            case ActorModelCoeficientsType.MaxHealth:
				float oldMaxHeath = _modelToApply.MaxHealth;
				ApplyEffectAccordingType(ref _modelToApply.MaxHealth, coeficient * coeficientModifier, ApplyerType);
				_modelToApply.CurrentHealth *= _modelToApply.MaxHealth / oldMaxHeath;
                if (_modelToApply.CurrentHealth > _modelToApply.MaxHealth)
                {
                    _modelToApply.CurrentHealth = _modelToApply.MaxHealth;
                }
                break;
            case ActorModelCoeficientsType.Defence:
				// Clamping keeps defence within 0–100 whatever the effect did: adding 30 to 80
				// gives 100, not 110.
				ApplyEffectAccordingType(ref _modelToApply.DefensePercent, coeficient * coeficientModifier, ApplyerType);
                _modelToApply.DefensePercent = Mathf.Clamp(_modelToApply.DefensePercent, 0f, 100f);
                break;
			case ActorModelCoeficientsType.HeadSpriteImage:
				_modelToApply.HeadAtlasId = valueToSet;
				_modelToApply.HeadAtlasPaletteSwapId = string.Empty;
				break;
			case ActorModelCoeficientsType.BodySpriteImage:
				_modelToApply.BodyAtlasId = valueToSet;
				_modelToApply.BodyAtlasPaletteSwapId = string.Empty;
				break;
			case ActorModelCoeficientsType.Transparency:
				ApplyEffectAccordingType(ref _modelToApply.Transparency, coeficient, ApplyerType);
				break;
			case ActorModelCoeficientsType.AbilitiesEnabled:
				ApplyEffectAccordingType(ref _modelToApply.AbilityEnabled, coeficient, ApplyerType);
				break;
            default:
                Debug.LogWarningFormat("apply not set coeficient type = {0}", CoeficientType);
                break;
        }
        return _modelToApply;
    }


    /// <summary>
    /// Changes one float stat in place through ref: Add adds, Multyply multiplies and SetValue
    /// replaces. Any other applyer type leaves the value as it was.
    /// </summary>
    private void ApplyEffectAccordingType(ref float _valueToUpdate, float _coeficientToApply, ActorModelCoeficientsApplpayerType _type)
    {
        switch (_type)
        {
            case ActorModelCoeficientsApplpayerType.Add:
                _valueToUpdate += _coeficientToApply;
                break;
            case ActorModelCoeficientsApplpayerType.Multyply:
                _valueToUpdate *= _coeficientToApply;
                break;
            case ActorModelCoeficientsApplpayerType.SetValue:
                _valueToUpdate = _coeficientToApply;
                break;
        }
    }

	/// <summary>
	/// String counterpart of the helper above: only SetValue changes the value, and Add and
	/// Multyply leave it untouched.
	/// </summary>
	private void ApplyEffectAccordingType(ref string _valueToUpdate, string value, ActorModelCoeficientsApplpayerType _type)
	{
		switch (_type)
		{
			case ActorModelCoeficientsApplpayerType.SetValue:
				_valueToUpdate = value;
				break;
		}
	}

	/// <summary>
	/// Empty in this class; it is virtual so subclasses can add behaviour.
	/// </summary>
	public virtual void EffectRemoved()
	{
		
	}

}
