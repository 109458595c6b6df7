/*
 * Enums for the TaldeTec feature area, covering assets, awards, cards, comments, exploration,
 * messages, login and weather. A second namespace holds the login type used by DTOs.
 */
namespace TaldeTec
{
    public enum AssetType
    {
        Object = 0,
        Byte = 1,
        Text = 2,
        Texture2D = 3,
        AudioClip = 4,
        Video = 5,
        AssetBundle = 6,
    }

    public enum AtlasType
    {
        AtlasId = 0,
        PlaceId = 1,
    }

    public enum AwardType
    {
        TreasureBox = 0,
        ExchangeItem = 1,
        Box = 2,
        Collect = 3,
    }

    public enum CardState
    {
        Front = 0,
        Back = 1,
    }

    public enum CollectExchangeState
    {
        IsGot = 0,
        CanGet = 1,
        Unable = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so the default value 0 is not a valid comment target.
    /// </summary>
    public enum CommentType
    {
        Route = 1,
        Area = 2,
        Place = 3,
        AreaRecommend = 4,
    }

    public enum DirectionType
    {
        Left = 0,
        Right = 1,
    }

    public enum ExchangeMaterialType
    {
        Figure = 0,
        ItemPart = 1,
    }

    public enum ExploreType
    {
        ImType = 1,
        NoType = 2,
    }

    /// <summary>
    /// Unknown is 0, so an unset Feedback reads as Unknown.
    /// </summary>
    public enum Feedback
    {
        Unknown = 0,
        PastTime = 1,
        HaveAward = 2,
        Succeed = 3,
        NotAward = 4,
        NoPermissions = 5,
    }

    public enum FigureType
    {
        Person = 0,
        Seed = 1,
    }

    public enum ImType
    {
        Person = 1,
        Culture = 2,
        Tape = 3,
    }

    public enum MainpageFunctionPanelState
    {
        Hide = 0,
        Half = 1,
        FullScreen = 2,
    }

    public enum MessageType
    {
        Award = 0,
        Path = 1,
        Signet = 2,
        System = 3,
    }

    public enum MyGradeTop
    {
        Award = 0,
        Record = 1,
    }

    public enum NoType
    {
        History = 1,
        LuckBox = 2,
    }

    /// <summary>
    /// Starts at 1, so default(ThirdLoginType) matches no platform.
    /// </summary>
    public enum ThirdLoginType
    {
        WeChat = 1,
        QQ = 2,
        SinaWeibo = 3,
    }

    public enum UserAwardDtoStatus
    {
        IsGeting = 0,
        IsGeted = 1,
        Loseing = 2,
        NotShow = 3,
    }

    /// <summary>
    /// Unknown is 7 rather than 0, so default(WeatherType) is Fine, not Unknown.
    /// </summary>
    public enum WeatherType
    {
        Fine = 0,
        Cloudy = 1,
        Fog = 2,
        Rain = 3,
        Snow = 4,
        Wind = 5,
        Overcast = 6,
        Unknown = 7,
    }
}

namespace TaldeTec.Dto
{
    /// <summary>
    /// Backed by a byte, so every value has to stay within 0–255.
    /// </summary>
    public enum AbpLoginType : byte
    {
        Code = 1,
        Passward = 2,
        Third = 3,
    }
}
