/// <summary>
/// Colours that Twitch's /color command accepts for the bot's name in chat.
/// </summary>
public enum NameColor
{
    Blue,
    BlueViolet,
    CadetBlue,
    Chocolate,
    Coral,
    DodgerBlue,
    Firebrick,
    GoldenRod,
    Green,
    HotPink,
    OrangeRed,
    Red,
    SeaGreen,
    SpringGreen,
    YellowGreen
}
