using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests {
	[Fact]
	public void ScreenScalingMapsTheDesignSpaceBothWays() {
		Screen.width = 1080;
		Screen.height = 1920;
		Assert.Equal(540f, AppController.getMWidth(360));
		Assert.Equal(960f, AppController.getMHeight(640));
		Assert.Equal(360f, AppController.getRWidth(540));
		Assert.Equal(640f, AppController.getRHeight(960));
	}
}
