/// <summary>
/// Called with the hero picked in the hero choice window.
/// </summary>
public delegate void ChooseHeroCallback(HeroStruct hero);
