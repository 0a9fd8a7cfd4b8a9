// Inspector data that both scenes hold: the missions' task texts and targets (menu and ride must
// agree) and the bikes' base power, handling and braking (garage and ride bikes).
public static class GameData
{
	/// <summary>
	/// Mission n (1-based): level = (n-1)/3 + 1; score 2000*level, near misses 5*level, combos
	/// level+1 in turn. Exactly one target is set, the others are 0.
	/// </summary>
	public static void Targets(int n, out int score, out int nearMiss, out int combo)
	{
		int level = (n - 1) / 3 + 1;
		score = (n - 1) % 3 == 0 ? 2000 * level : 0;
		nearMiss = (n - 1) % 3 == 1 ? 5 * level : 0;
		combo = (n - 1) % 3 == 2 ? level + 1 : 0;
	}

	public static string Task(int n)
	{
		int score, nearMiss, combo;
		Targets(n, out score, out nearMiss, out combo);
		return score > 0 ? "Score " + score + " points" : nearMiss > 0 ? "Get " + nearMiss + " near misses" : "Make " + combo + " combos";
	}

	// Bike i (0-based).
	public static int Power(int i) { return 40 + 4 * i; }
	public static int Handling(int i) { return 45 + 3 * i; }
	public static int Braking(int i) { return 42 + 3 * i; }
}
