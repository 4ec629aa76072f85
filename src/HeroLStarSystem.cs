using System;
using PublicMessage;

/// <summary>
/// The message UIHeroDetailsUpStarPage hands UILStarSelectHeroPopup: the hero to raise a star,
/// which material list to fill (same-kind heroes or other heroes and items), the page's counter
/// label that the popup rewrites as "chosen / needed", and what the page does once the popup closes.
/// </summary>
public class HeroLStarSystem
{
    public msgHeroInfo mHeroInfo;
    public WindowShowHeroType Type;
    public UILabel Label;
    public Action mAction;
}
