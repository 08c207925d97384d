/*
 * Checks that each menu page's buttons load the right scene, quit or move sliders, with every
 * button clicked at the centre of where it was last drawn.
 */
using UnityEngine;
using Xunit;

public class Menus : Play {

	[Fact]
	public void MainMenuOpensEachPageAndQuits () {
		foreach (var (button, page) in new [] { ("Start Game", "Menu_levels"), ("Tutorial", "Menu_tutorial"), ("Options", "Menu_options") }) {
			Open ("Menu_main");
			Click (button);
			Assert.Equal (page, Application.loadedLevelName);
		}
		Open ("Menu_main");
		Click ("Quit Game");
		Assert.True (Application.quit);
	}

	[Fact]
	public void LevelListLoadsTheFirstThreeLevelsAndGoesBack () {
		Open ("Menu_levels");
		Assert.Contains ("lv 24", Drawn ("button"));
		// Only the first three level buttons lead to levels; lv 4 reloads the level list.
		foreach (var (button, level) in new [] { ("lv 1", "Level01_Rebuild"), ("lv 2", "checkpoint_halves"), ("lv 3", "wb_03"), ("lv 4", "Menu_levels"), ("Back", "Menu_main") }) {
			Open ("Menu_levels");
			Click (button);
			Assert.Equal (level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void OptionsSlidersFollowTheMouseBetweenZeroAndOne () {
		Open ("Menu_options");
		Assert.Equal ("1.00|1.00", Drawn ("slider"));
		// A click at x 210 sets the first slider to 0 and one at x 400 sets the second to 0.5.
		Run ("click 210 190", "click 400 290");
		Assert.Equal ("0.00|0.50", Drawn ("slider"));
		Click ("Back");
		Assert.Equal ("Menu_main", Application.loadedLevelName);
	}

	[Fact]
	public void TutorialShowsItsPageAndGoesBack () {
		Open ("Menu_tutorial");
		Assert.Equal ("Tutorial", Drawn ("label"));
		Click ("Back");
		Assert.Equal ("Menu_main", Application.loadedLevelName);
	}
}
