/*
 * The stats and looks of one actor in a fight, which ability effects change.
 */
using System;

[Serializable]
public class ActorModel
{
    public float MaxHealth;
    public float CurrentHealth;
    public float DefensePercent;
    public float Speed;
    public float Damage;
    public float DelayInSec;
    public float AttackDistance;
    public float AttackAngle;
    public float AttackAngleOffset;
    public float CriticalChancePercent;
    public float Transparency;
    public float AbilityEnabled;
    public string HeadAtlasId;
    public string HeadAtlasPaletteSwapId;
    public string BodyAtlasId;
    public string BodyAtlasPaletteSwapId;
}
