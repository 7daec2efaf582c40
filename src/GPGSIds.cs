/// <summary>
/// Holds string constants for six achievement and two leaderboard identifiers, so callers can refer
/// to each by a compile-time name rather than by its literal. Because these are const, the values
/// are copied into code that uses them when it compiles, so changing one needs that code rebuilt.
/// </summary>
public static class GPGSIds
{
    public const string achievement_bermain_10_kali = "ACHIEVEMENT_ID_PLACEHOLDER_1";
    public const string achievement_menang_pertama_kali = "ACHIEVEMENT_ID_PLACEHOLDER_2";
    public const string achievement_naik_level_intermediate = "ACHIEVEMENT_ID_PLACEHOLDER_3";
    public const string achievement_bermain_20_kali = "ACHIEVEMENT_ID_PLACEHOLDER_4";
    public const string achievement_naik_level_advance = "ACHIEVEMENT_ID_PLACEHOLDER_5";
    public const string leaderboard_menang_terbanyak = "LEADERBOARD_ID_PLACEHOLDER_1";
    public const string leaderboard_score_tertinggi = "LEADERBOARD_ID_PLACEHOLDER_2";
    public const string achievement_pemain_baru = "ACHIEVEMENT_ID_PLACEHOLDER_6";
}
