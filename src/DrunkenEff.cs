/// <summary>
/// A hero effect with only HeroEffect's turn countdown; Program reports it as drunk.
/// </summary>
public class DrunkenEff : HeroEffect
{
}
