using UnityEngine;
using Xunit;

public class HostStartTests
{
	// Job 1: the intro, built by the host's own scene code, opens Stage_1 with the main menu and its texts.
	[Fact]
	public void IntroOpensStage1MainMenu()
	{
		GameSession.Start();
		EngineHost.Run(3.9f);
		Assert.Equal(Scenes.Intro, EngineHost.CurrentScene);
		EngineHost.Run(1f);

		Assert.Equal("Stage_1", EngineHost.CurrentScene);
		Assert.Contains("[scene] Stage_1", GameSession.Lines);
		Assert.Equal(GameSystemMgr.eSTATE.main, XcSingleton<GameSystemMgr>.Instance.getState);
		UIMainDlg main = MonoSingletonBase<GameBaseSystem>.Instance.mainDlg;
		Assert.True(main.isOpenDlg);
		Assert.False(MonoSingletonBase<GameBaseSystem>.Instance.playDlg.gameObject.activeSelf);
		Assert.Equal(MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getGold), main.textGold.text);
		Assert.Equal(MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore), main.textBastScore.text);
	}
}
