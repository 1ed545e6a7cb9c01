/// <summary>
/// Holds the string IDs for leaderboards and achievements as compile-time constants. The
/// leaderboard_ or achievement_ prefix on each name is the only grouping. There is no state and no
/// method. Each const value is copied into any assembly that uses it when that assembly is built,
/// so an edited value takes effect there only after a rebuild. The time-level leaderboard names are
/// not declared in numeric order. Their suffixes run from 11 to 19 and then go on from 110. Each
/// value string repeats the suffix of its name.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_the_number_of_collected_photons = "YOUR_LEADERBOARD_ID_COLLECTED_PHOTONS";

	public const string leaderboard_time_level_15 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_15";

	public const string leaderboard_time_level_17 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_17";

	public const string leaderboard_time_level_18 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_18";

	public const string leaderboard_time_level_13 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_13";

	public const string leaderboard_time_level_14 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_14";

	public const string achievement_quantum_x10 = "YOUR_ACHIEVEMENT_ID_QUANTUM_X10";

	public const string leaderboard_time_level_16 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_16";

	public const string achievement_first_blood = "YOUR_ACHIEVEMENT_ID_FIRST_BLOOD";

	public const string achievement_10_level = "YOUR_ACHIEVEMENT_ID_10_LEVEL";

	public const string leaderboard_time_level_19 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_19";

	public const string achievement_5_level = "YOUR_ACHIEVEMENT_ID_5_LEVEL";

	public const string leaderboard_time_level_110 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_110";

	public const string leaderboard_time_level_111 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_111";

	public const string leaderboard_time_level_112 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_112";

	public const string leaderboard_time_level_113 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_113";

	public const string leaderboard_time_level_114 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_114";

	public const string leaderboard_time_level_115 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_115";

	public const string achievement_the_first_quantum_ = "YOUR_ACHIEVEMENT_ID_THE_FIRST_QUANTUM";

	public const string achievement_the_infinity_and_beyond = "YOUR_ACHIEVEMENT_ID_INFINITY_AND_BEYOND";

	/// <summary>
	/// These two names use the prefix leaderboard_time_leve_ while the other time-level constants
	/// use leaderboard_time_level_, so callers must reference them by these exact spellings.
	/// </summary>
	public const string leaderboard_time_leve_11 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_11";

	public const string leaderboard_time_leve_12 = "YOUR_LEADERBOARD_ID_TIME_LEVEL_12";
}
