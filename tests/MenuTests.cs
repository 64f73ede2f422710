using Xunit;

public class MenuTests
{
	[Fact]
	public void Smoke()
	{
		Assert.Contains("scene Level", Host.Run("click LevelSelection Open", "click LevelStrip Open", "click LevelStrip OpenUpgrade", "click UpgradePage GotoLevel", "show"));
	}
}
