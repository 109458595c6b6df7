/// <summary>
/// App-wide enums outside any namespace: animation names, iOS settings-page identifiers and share
/// content kinds.
/// </summary>
public enum AniNameDefine
{
    ScissorsHand = 0,
    Stand = 1,
    StandAtAttention = 2,
}

/// <summary>
/// Numbering starts at 1, so default(IOSpermission), which is 0, matches no member.
/// </summary>
public enum IOSpermission
{
    WIFI = 1,
    Bluetooth = 2,
    MOBILEDADASETTINGSID = 3,
    INTERNET_TETHERING = 4,
    Carrier = 5,
    NOTIFICATIONS_ID = 6,
    General = 7,
    General_About = 8,
    General_Keyboard = 9,
    General_ACCESSIBILITY = 10,
    General_INTERNATIONAl = 11,
    Reset = 12,
    Wallpaper = 13,
    SIRI = 14,
    Privacy = 15,
    SAFARI = 16,
    MUSIC = 17,
    MUSIC_EQ = 18,
    Photos = 19,
    FACETIME = 20,
}

public enum ThirdShareType
{
    ScreenShot = 1,
    Webpage = 2,
}
