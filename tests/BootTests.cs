using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void FirstRunAppliesNormalQualityAndLoadsTheMenuLast()
	{
		EngineHost.Reset();
		var host = new Host();
		Assert.Equal(1, PlayerPrefs.GetInt("AndroidQuality"));
		Assert.Equal(1, QualitySettings.GetQualityLevel());
		Assert.True(host.Get<MenuMainLoop>().MenuScreen);
	}
}
