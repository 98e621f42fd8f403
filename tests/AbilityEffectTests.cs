using Xunit;

public class AbilityEffectTests
{
    static ActorModel Actor() => new ActorModel { MaxHealth = 100, CurrentHealth = 50, DefensePercent = 80, Damage = 50, Speed = 4, DelayInSec = 2 };

    static AbilityEffectModel Effect(ActorModelCoeficientsType type, ActorModelCoeficientsApplpayerType applyer, float coeficient) =>
        new AbilityEffectModel { CoeficientType = type, ApplyerType = applyer, coeficient = coeficient };

    [Fact]
    public void AbilityEffectsChangeTheActorAndReadAsLocalizedText()
    {
        var ability = new AbilityModel(1, new System.Collections.Generic.List<AbilityEffectModel> {
            Effect(ActorModelCoeficientsType.AttackDamage, ActorModelCoeficientsApplpayerType.Add, 5),
            Effect(ActorModelCoeficientsType.Speed, ActorModelCoeficientsApplpayerType.Multyply, 1.5f),
            Effect(ActorModelCoeficientsType.AttackDelay, ActorModelCoeficientsApplpayerType.SetValue, 1),
        });
        ActorModel actor = Actor();
        foreach (var effect in ability.effects)
            actor = effect.ApplyEffectToModel(actor, 2);
        Assert.Equal(60, actor.Damage);
        Assert.Equal(12, actor.Speed);
        Assert.Equal(2, actor.DelayInSec);
        Assert.Equal("Caffeine Rush", ability.Name);
        Assert.Equal(" +10", ability.effects[0].DescriptionForEffect(2));
    }

    [Theory]
    [InlineData(ActorModelCoeficientsType.Speed, 1.25f, " +25%")]
    [InlineData(ActorModelCoeficientsType.Speed, 0.8f, " -20%")]
    [InlineData(ActorModelCoeficientsType.AttackDelay, 0.8f, " +20%")]
    public void MultiplyDescriptionsShowTheChangeInPercent(ActorModelCoeficientsType type, float coeficient, string text)
    {
        Assert.Equal(text, Effect(type, ActorModelCoeficientsApplpayerType.Multyply, coeficient).DescriptionForEffect());
    }

    [Fact]
    public void SquadBonusScalesOnlyTheMultiplyChange()
    {
        var multiply = Effect(ActorModelCoeficientsType.AttackDamage, ActorModelCoeficientsApplpayerType.Multyply, 1.2f);
        Assert.Equal(55, multiply.ApplyEffectToModelSqaudBonus(Actor(), 0.5f).Damage, 3);
        Assert.Equal(30, multiply.ApplyEffectToModel(Actor(), 0.5f).Damage, 3);
        var add = Effect(ActorModelCoeficientsType.AttackDamage, ActorModelCoeficientsApplpayerType.Add, 10);
        Assert.Equal(55, add.ApplyEffectToModelSqaudBonus(Actor(), 0.5f).Damage);
    }

    [Fact]
    public void HealthStaysWithinMaxAndDefenceWithinHundred()
    {
        Assert.Equal(100, Effect(ActorModelCoeficientsType.CurrentHealth, ActorModelCoeficientsApplpayerType.Add, 80).ApplyEffectToModel(Actor()).CurrentHealth);
        Assert.Equal(100, Effect(ActorModelCoeficientsType.CurrentHealth, ActorModelCoeficientsApplpayerType.Multyply, 3).ApplyEffectToModelSqaudBonus(Actor()).CurrentHealth);
        ActorModel grown = Effect(ActorModelCoeficientsType.MaxHealth, ActorModelCoeficientsApplpayerType.Multyply, 1.2f).ApplyEffectToModel(Actor());
        Assert.Equal(120, grown.MaxHealth, 3);
        Assert.Equal(60, grown.CurrentHealth, 3);
        Assert.Equal(100, Effect(ActorModelCoeficientsType.Defence, ActorModelCoeficientsApplpayerType.Add, 30).ApplyEffectToModel(Actor()).DefensePercent);
        Assert.Equal(0, Effect(ActorModelCoeficientsType.Defence, ActorModelCoeficientsApplpayerType.SetValue, -5).ApplyEffectToModelSqaudBonus(Actor()).DefensePercent);
    }

    [Fact]
    public void SpriteEffectsSetTheAtlasIdsAndRawEffectsIgnoreTheModifier()
    {
        var head = new AbilityEffectModel { CoeficientType = ActorModelCoeficientsType.HeadSpriteImage, valueToSet = "mask", ApplyerType = ActorModelCoeficientsApplpayerType.SetValue };
        ActorModel actor = Actor();
        actor.HeadAtlasPaletteSwapId = "red";
        head.ApplyEffectToModel(actor);
        Assert.Equal("mask", actor.HeadAtlasId);
        Assert.Equal(string.Empty, actor.HeadAtlasPaletteSwapId);
        Assert.Equal(0.5f, Effect(ActorModelCoeficientsType.Transparency, ActorModelCoeficientsApplpayerType.SetValue, 0.5f).ApplyEffectToModel(Actor(), 4).Transparency);
    }
}
