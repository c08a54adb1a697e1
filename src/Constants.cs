/// <summary>
/// String constants: a key, three ad placement names and an application package identifier.
/// </summary>
public static class Constants
{
    public const string HIGHSCORE = "highscore";

    // Ad placements.
    public const string NORMALVIDEO = "video";
    public const string REWARDEDVIDEO = "rewardedVideo";
    public const string BANNER = "banner";

    public const string MYAPPPACKAGE = "com.example.ballgame";
}
