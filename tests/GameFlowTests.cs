using UnityEngine;
using Xunit;

public class GameFlowTests : SceneTest
{
	[Fact]
	public void PauseShowsAnInterstitialAndEasesTheMenusInResumeRestoresThem()
	{
		PauseResumeMenu menu = Canvas();
		Host.Run(0.1f);
		string log = Log(() => menu.SendMessage("UnPauser"));
		Assert.Contains("interstitial", log);
		Host.Run(1f);
		Assert.True(Time.timeScale < 0.01f);
		Assert.True(menu.InGame.localScale.x > 1f);
		Assert.True(menu.PauseMenu.localScale.x > 0f);
		Assert.DoesNotContain("interstitial", Log(() => menu.SendMessage("UnPauser")));
		Host.Step(0.02f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Vector3.one, menu.InGame.localScale);
		Assert.Equal(Vector3.zero, menu.PauseMenu.localScale);
	}
}
