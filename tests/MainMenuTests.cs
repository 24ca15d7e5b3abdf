/*
 * Plays the main menu scene and checks shown objects and saved prefs after each step. It covers
 * the title fade and blinking, menu music and its switches, the exit dialog, sharing and ads,
 * control choice and screen paging.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play {
	[Fact]
	public void TitleScreen () {
		Load ("MainMenu");
		Do ("wait 0.1");
		// The fade panel fades to transparent white over 3 seconds.
		Assert.Equal (new Color (1, 1, 1, 0), Get<Image> ("FadePanel").fadeTo);
		Assert.Equal (3, Get<Image> ("FadePanel").fadeTime);
		Assert.True (Shown ("TapToStart"));
		// TapToStart blinks: shown at 0.1 s, hidden at 0.7 s and shown again at 1.3 s, while the
		// loading screen is gone by 2.3 s.
		Do ("wait 0.6");
		Assert.False (Shown ("TapToStart"));
		Do ("wait 0.6");
		Assert.True (Shown ("TapToStart") && Shown ("LoadingScreen"));
		Do ("wait 1");
		Assert.False (Shown ("LoadingScreen"));
		Do ("click Title GameStartBtnClick");
		Assert.True (Shown ("GarageScreen") && Shown ("MainScreen"));
		Assert.False (Shown ("FadeManager"));
		// FadeObj appears after the fade panel click and is gone between 2.9 and 3.1 seconds
		// later.
		Do ("click Title FadePanel", "wait 2.9");
		Assert.True (Shown ("FadeObj"));
		Do ("wait 0.2");
		Assert.False (Shown ("FadeObj"));
	}

	[Fact]
	public void MenuMusic () {
		// SoundMain 1 starts the menu music muted, shows the off button and keeps the click
		// silent.
		Load ("MainMenu", ("SoundMain", 1));
		Do ("wait 0.1", "click MenuMusic ButtonClickSound");
		var music = Get<AudioSource> ("MenuMusic");
		Assert.True (music.isPlaying && music.loop && music.mute);
		Assert.Equal ("menu music", music.clip.name);
		Assert.True (Shown ("MusicOffButton"));
		Assert.Empty (music.oneShots);
		// MusicOnOf unmutes and stores SoundMain 0, after which the click plays once.
		// GameplayMusicOnOFf then stores BgMusic 1.
		Do ("click MenuMusic MusicOnOf", "click MenuMusic ButtonClickSound", "click MenuMusic GameplayMusicOnOFf");
		Assert.False (music.mute);
		Assert.Equal (0, Pref ("SoundMain"));
		Assert.True (Shown ("MusicOnButton") && !Shown ("MusicOffButton"));
		Assert.Equal ("click", music.oneShots.Single ().name);
		Assert.Equal (1, Pref ("BgMusic"));
	}

	[Fact]
	public void ExitDialog () {
		Load ("MainMenu");
		// Escape alone does not open the exit panel; after ExitpanelOnOff, Escape leaves it shown.
		Do ("key Escape");
		Assert.False (Shown ("ExitPanel"));
		Do ("click ExitManager ExitpanelOnOff", "key Escape");
		Assert.True (Shown ("ExitPanel"));
		Do ("click ExitManager NoButtonClick");
		Assert.False (Shown ("ExitPanel"));
		// The yes button quits the application, which is read back through the host's Quit flag.
		Do ("click ExitManager YesButtonClick");
		Assert.True (host.Quit);
	}

	[Fact]
	public void ShareRateBannerRemoveAds () {
		Load ("MainMenu", ("CurrentCash", 750));
		// The share text carries the 750 cash as the best score and ends with the last link the
		// app opened. The banner calls are the last two ad requests.
		Do ("click RateShare ShareNow", "click RateShare CurrentRateNow", "click RateShare ShowBannerForStart", "click RateShare Hidebanner");
		Assert.Contains ("My Best Score: 750", SocialNetworks.shared.Last ());
		Assert.EndsWith (Application.opened.Last (), SocialNetworks.shared.Last ());
		Assert.Equal (new[] { "show banner", "hide banner" }, AdsManager.Instance.asked.TakeLast (2));
		Do ("wait 0.1");
		Assert.True (Shown ("RemoveAdsButton"));
		// The remove-ads button follows RmoveAds both while the scene runs, within 0.1 s, and on a
		// fresh load.
		PlayerPrefs.SetInt ("RmoveAds", 1);
		Do ("wait 0.1");
		Assert.False (Shown ("RemoveAdsButton"));
		host.Load ("MainMenu");
		Assert.False (Shown ("RemoveAdsButton"));
	}

	[Fact]
	public void ControlType () {
		Load ("MainMenu", ("ControlType", 1));
		Do ("wait 0.1", "click Settings ShowSettingPanel");
		Assert.True (Shown ("SettingPanel") && Shown ("AccelerometerControl"));
		// Control types cycle 1, 2, 0 going forward, and go back from 0 to 2.
		Do ("click Settings NextControl");
		Assert.Equal (2, Pref ("ControlType"));
		Do ("click Settings NextControl");
		Assert.Equal (0, Pref ("ControlType"));
		Assert.True (Shown ("ButtonsControl") && !Shown ("AccelerometerControl") && !Shown ("SteeringControl"));
		Do ("click Settings Privious");
		Assert.Equal (2, Pref ("ControlType"));
		// These 29 presses leave cash at 0. One more press followed by BackToMain grants 1000 and
		// closes the panel.
		for (int i = 0; i < 29; i++)
			Do ("click Settings NextControl");
		Assert.Equal (0, Pref ("CurrentCash"));
		Do ("click Settings NextControl", "click Settings BackToMain");
		Assert.Equal (1000, Pref ("CurrentCash"));
		Assert.False (Shown ("SettingPanel"));
	}

	[Fact]
	public void ScreenNavigation () {
		Load ("MainMenu");
		Do ("wait 0.1", "click MenuScreens NextScreen");
		Assert.True (Shown ("MenuScreen1") && !Shown ("MenuScreen0"));
		Do ("click MenuScreens PriviousScreen");
		Assert.True (Shown ("MenuScreen0") && !Shown ("MenuScreen1"));
	}
}
