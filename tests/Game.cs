using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a cleared engine, fresh saved progress and the game's own static state
/// as a new run of the game has it.
/// </summary>
public abstract class Game
{
	protected Game()
	{
		Engine.Reset ();
		Scenes.Register ();
		storeManager.isMultiPlayer = false;
		titleScreen.Isfromtitlescreen = false;
		Levelshandler.Istournamentopen = Levelshandler.IsMultiplayeropen = Levelshandler.Isduelwaropen = false;
		Levelshandler.Levelscount = 0;
		Checklevelstatus.Isfromlevelcomplete = Checklevelstatus.Isfromlevelfail = Checklevelstatus.Gotoupgradenow = false;
		Versuspage.Showupgradenow = false;
		Selectlevel.Istournamentmatch = false;
		DailyBonus_BM.dailyBonusOpened = false;
		UpgradePage.VideorewardCount = 0;
		UpgradePage.Upgradecount = 0;
		UpgradePage._Selectedcharnumber = 0;
		Leveltarget.Playerselected = 0;
		BackNavController.pageNavigationStr = "";
		gameSelection.Initializedata ();
		gameSelection.loadMissionData ().MoveNext ();
	}
}
