/// <summary>
/// Counters of the running mission: the player's hits and three kinds of mistakes. givescore shows
/// them and ScoreManagerScript scores them.
/// </summary>
public class Globle
{
	public static int hitcount;
	public static int wrongblinkercount;
	public static int breakingSignalscount;
	public static int seatbeltnotActivecount;
}
