using Xunit;

public class SmokeTests
{
	[Fact]
	public void ConfigAtLaunchEndsInTheMenu()
	{
		string printed = Play.Start("wait 3");
		Assert.Contains("current id info : 0_a_b_1", printed);
		Assert.Equal("Menu", UnityEngine.Application.loadedLevelName);
	}
}
