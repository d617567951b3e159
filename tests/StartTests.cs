/*
 * Starts the menu scene fresh, taps into the attack, then checks the printed output names the new
 * scene and shows its HP label.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void MenuOpensAndLaunchReachesTheLevelHud()
	{
		Play.Start("mymenu");
		string shown = Play.Do("show", "tap But_SelectMissionS", "tap But_GoAttack", "run 1", "show");
		Assert.Contains("\"Attack 1/40\"", shown);
		Assert.Contains("=== scene xflight", shown);
		Assert.Contains("gui label (358, 10, 307x50) \"HP\"", shown);
	}
}
