/*
 * A difficulty level from the settings: how much the enemies' health and damage are scaled.
 */
using System;

[Serializable]
public class DifficultyModel
{
    public string ID;
    public float HealthCoeficient = 1f;
    public float DamageCoeficient = 1f;
}
