using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class HostStartTests
{
	// Job 1: the intro, built by the host's own scene code, opens Stage_1 with the main menu and its texts.
	[Fact]
	public void IntroOpensStage1MainMenu()
	{
		List<string> lines = new List<string>();
		EngineHost.Reset();
		EngineHost.Output = lines.Add;
		Program.SetPaths(Path.Combine(Path.GetTempPath(), "hoststart-" + System.Guid.NewGuid().ToString("N")));
		Scenes.Register();
		XcSingleton<GameSystemMgr>.Instance.SetState(GameSystemMgr.eSTATE.intro);
		try
		{
			EngineHost.LoadScene(Scenes.Intro);
			EngineHost.Run(3.9f);
			Assert.Equal(Scenes.Intro, EngineHost.CurrentScene);
			EngineHost.Run(1f);
		}
		finally
		{
			EngineHost.Output = System.Console.WriteLine;
		}

		Assert.Equal("Stage_1", EngineHost.CurrentScene);
		Assert.Contains("[scene] Stage_1", lines);
		Assert.Equal(GameSystemMgr.eSTATE.main, XcSingleton<GameSystemMgr>.Instance.getState);
		UIMainDlg main = MonoSingletonBase<GameBaseSystem>.Instance.mainDlg;
		Assert.True(main.isOpenDlg);
		Assert.False(MonoSingletonBase<GameBaseSystem>.Instance.playDlg.gameObject.activeSelf);
		Assert.Equal(MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getGold), main.textGold.text);
		Assert.Equal(MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore), main.textBastScore.text);
	}
}
