/*
 * Checks the helper components' rules directly: AnimateTexture by setting Time.time and stepping
 * single frames, ClickHideShow by swapping its targets, and the ad objects by walking back to the
 * main menu.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the helpers that the scenes rest on.
/// </summary>
public class HelperRuleTests : Play
{
	/// <summary>
	/// Compared to 3 decimal places, since the offsets are fractions such as 2/3.
	/// </summary>
	static void offset(Material material, float x, float y)
	{
		Assert.Equal(x, material.mainTextureOffset.x, 3);
		Assert.Equal(y, material.mainTextureOffset.y, 3);
	}

	[Fact]
	public void animate_texture_loops_plays_once_from_start_even_past_its_last_cell_and_freezes_when_blocked()
	{
		GameObject sheet = new GameObject("sheet");
		Material material = sheet.AddComponent<Renderer>().material;
		AnimateTexture animation = sheet.AddComponent<AnimateTexture>();
		animation.animate = true;
		Time.time = 1.25f;
		Player.frame();
		// At 1.25 s a looping sheet sits at offset (0.5, 2/3), with a y scale of 1/3.
		offset(material, 0.5f, 2 / 3f);
		Assert.Equal(1 / 3f, material.mainTextureScale.y, 3);

		// A blocked animation keeps its cell even though time moves on.
		animation.animationBlock = true;
		Time.time = 1.5f;
		Player.frame();
		offset(material, 0.5f, 2 / 3f);

		animation.animationBlock = false;
		animation.animate = false;
		animation.animateSingle = true;
		// Just past 5/6 s after the earlier time, a single play has finished, clearing its flag
		// and resting at (0.5, 0).
		Time.time = 1.25f + 5 / 6f + 0.01f;
		Player.frame();
		Assert.False(animation.animateSingle);
		offset(material, 0.5f, 0);

		animation.animateSingle = true;
		// A time far past the last cell still ends the single play.
		Time.time = 4.25f;
		Player.frame();
		Assert.False(animation.animateSingle);

		animation.animateSingleLoop = true;
		Time.time = 5.25f;
		Player.frame();
		Assert.False(animation.animateSingleLoop);
		offset(material, 0, 2 / 3f);
	}

	[Fact]
	public void click_hide_show_hides_before_it_shows()
	{
		load("levelSelect");
		ClickHideShow help = find("HelpBtn").GetComponent<ClickHideShow>();
		// With hide equal to show the panel still ends shown, so hiding runs before showing.
		help.hide = help.show;
		Player.click("HelpBtn");
		Assert.Equal(-180, angle("HelpPanel"));
	}

	[Fact]
	public void back_button_destroys_the_top_banner_and_the_interstitial_and_the_main_menu_makes_them_anew()
	{
		load("mainMenu");
		Player.click("PlayBtn");
		Player.click("ClassicBtn");
		Player.key(KeyCode.Escape);
		Player.frame();
		Player.click("BackBtn");
		Assert.Equal(0, Application.loadedLevel);
		// One top banner, two bottom, one interstitial and one event listener remain after the
		// return.
		Assert.Equal(new[] { 1, 2, 1, 1 }, new[] { "AdTop", "AdBottom", "FullAd", "EventListener" }.Select(tag => Engine.scene.Count(o => o.tag == tag)));
		Player.click("PlayBtn");
		Player.click("SuddenDeathBtn");
		Player.frame();
		Assert.Equal(2, output.ToString().Split('\n').Count(l => l == "interstitial shown"));
	}
}
