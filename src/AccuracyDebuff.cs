/// <summary>
/// A hero effect that only has HeroEffect's turn countdown.
/// </summary>
public class AccuracyDebuff : HeroEffect
{
}
