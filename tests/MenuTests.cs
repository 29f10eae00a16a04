/*
 * Tests the scene-switch buttons, the main menu and the banner-ad canvas, each case starting from
 * Engine.Reset. They read the outcome through SceneManager's active build index, where -1 means no
 * scene has been loaded yet, and through private fields fetched with Game.Field.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SceneButtonsResetTheGameAndLoadTheirSceneAfter40Frames()
    {
        // Each pair is a button's pil value and the build index it must load: 1 gives 0, 2 gives
        // 1, 1954 gives 4, and 7 loads nothing, so the index stays -1.
        foreach (var (pil, scene) in new[] { (1, 0), (2, 1), (1954, 4), (7, -1) })
        {
            Engine.Reset();
            var button = Game.Add<tombolantarscene>("tombol scene");
            button.pil = pil;
            MainScript.kalah = MainScript.ritualberhasil = true;
            MainScript.eventnumber = 4;
            // The first frame, before any press, clears kalah, ritualberhasil and eventnumber.
            Engine.Step();
            Assert.False(MainScript.kalah || MainScript.ritualberhasil);
            Assert.Equal(0, MainScript.eventnumber);
            button.konfirmasitombolvr();
            // The load waits exactly 40 frames: nothing after 39, the scene on the 40th.
            Engine.Step(39);
            Assert.Equal(-1, SceneManager.GetActiveScene().buildIndex);
            Engine.Step();
            Assert.Equal(scene, SceneManager.GetActiveScene().buildIndex);
        }
    }

    [Fact]
    public void MainMenuQuitsGoesBackShowsPrivacyAndLoadsTheGameBehindABar()
    {
        Engine.Reset();
        var ads = Game.Add<untukiklan>("Canvas menu");
        var menu = Game.Add<tombolmenuscript>("menu");
        var loading = Game.Field<GameObject>(menu, "kanvasloading");
        var bar = Game.Field<Slider>(menu, "sliderloading");
        loading.SetActive(false);
        MainScript.menang = true;
        // The menu's first frame clears menang.
        Engine.Step();
        Assert.False(MainScript.menang);
        menu.keluar();
        Assert.True(Application.hasQuit);
        menu.menu();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Contains("privacy", Game.Log(menu.klikprivacy));
        // Starting the game hides and destroys the banner, shows the loading canvas and fills the
        // bar over frames: 0.4 to 0.7 after 5 frames, 1 once scene 1 is active.
        menu.mulaipermainan(1);
        var banner = Game.Field<BannerView>(ads, "bannerView");
        Assert.True(banner.hidden && banner.destroyed && loading.activeSelf);
        Engine.Step(5);
        Assert.InRange(bar.value, 0.4f, 0.7f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        LiftScene.Until(() => SceneManager.GetActiveScene().buildIndex == 1, 20);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(1f, bar.value);
    }

    [Fact]
    public void BannerLoadsAtTheTopAndGoesWhenRemovedOrOpened()
    {
        foreach (bool opened in new[] { false, true })
        {
            Engine.Reset();
            var ads = Game.Add<untukiklan>("Canvas menu");
            // The first frame initialises MobileAds and loads a banner at the top.
            string log = Game.Log(() => Engine.Step());
            Assert.Contains("MobileAds.Initialize", log);
            Assert.Contains("Top", log);
            var banner = Game.Field<BannerView>(ads, "bannerView");
            Assert.True(banner.loaded && !banner.hidden);
            // Opening the banner and calling hilangkaniklan must each leave it hidden and
            // destroyed.
            if (opened)
                banner.Open();
            else
                ads.hilangkaniklan();
            Assert.True(banner.hidden && banner.destroyed);
        }
    }
}
