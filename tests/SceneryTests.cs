/*
 * Checks the scenery: parallax layers following the moving camera and jumping ahead when left
 * behind, layer scales fitted to the view, the fps overlay text, the store links per platform, the
 * rate button, MonoSingleton's handling of duplicates and a missing instance, and the star
 * overlay.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : SceneTest
{
    [Fact]
    public void TheLayersScrollWithTheMovingCameraAndOneLeftBehindMovesAheadByDelta()
    {
        Load();
        Transform far = s.layers[0].transform, near = s.layers[1].transform, cam = s.cameraMove.transform;
        s.cameraMove.move = true;
        // After 180 frames the camera is at 16 and the far layer sits exactly on it. The near
        // layer moves 0.5 a second: 5.5, then 6.5 two seconds later.
        Wait(3);
        Assert.Equal(16, cam.position.x, 2);
        Assert.Equal(cam.position.x, far.position.x);
        Assert.Equal(5.5f, near.position.x, 1);
        Wait(2);
        Assert.Equal(6.5f, near.position.x, 1);
        Wait(0.1f);
        // Left behind, the near layer jumps ahead by 35.56: 4 + 0.5 × 5.1 + 35.56 = 42.11.
        Assert.Equal(4 + 0.5f * 5.1f + 35.56f, near.position.x, 1);
    }

    [Fact]
    public void ScaleXFitsTheViewsWidthAndScaleXYFixTheLargerSideOnBothAxes()
    {
        Load();
        // 10 × 1920 / 1080 / 10 is about 1.778 on x, with y left at 1. The far layer is scaled 2
        // on both axes.
        Assert.Equal(10 * 1920 / 1080f / 10, s.layers[1].transform.localScale.x, 3);
        Assert.Equal(1, s.layers[1].transform.localScale.y);
        Assert.Equal(2, s.layers[0].transform.localScale.x, 3);
        Assert.Equal(2, s.layers[0].transform.localScale.y, 3);
    }

    [Fact]
    public void TheFpsOverlayShowsTheSmoothedFrameTime()
    {
        Load();
        s.fps.SetActive(true);
        string output = Output(() => Wait(2));
        // At 60 frames a second a frame takes 1000 / 60 ≈ 16.7 ms. The last line of output
        // containing " ms " is compared.
        Assert.Equal("16.7 ms (60 fps)", output.Split('\n').Last(line => line.Contains(" ms ")).Trim());
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "https://play.example.com/")]
    [InlineData(RuntimePlatform.IPhonePlayer, "https://apps.example.com/")]
    [InlineData(RuntimePlatform.LinuxPlayer, null)]
    public void StoreLinksOpenThePlatformsPage(RuntimePlatform platform, string store)
    {
        Load();
        Application.platform = platform;
        string output = Output(() =>
        {
            s.openURL.RateGame();
            s.openURL.MoreGame();
            s.openURL.LikeGame();
        });
        // Each of the three calls prints "open URL " followed by the store and its page, and
        // nothing is printed on Linux. The \r characters are stripped so Windows line endings
        // compare equal.
        string expected = store == null ? "" : string.Concat(new[] { "rate", "more", "like" }.Select(page => "open URL " + store + page + "\n"));
        Assert.Equal(expected, output.Replace("\r", ""));
    }

    [Fact]
    public void TheRateButtonOpensTheDialogAndResetsTheCount()
    {
        Load(("Count", 5));
        s.rateButton.onClick.Invoke();
        Assert.True(s.rateController.rateDialog.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Count"));
    }

    [Fact]
    public void MonoSingletonDropsADuplicateAndMakesItsOwnWhenTheSceneHasNone()
    {
        Load();
        var duplicate = new GameObject("Duplicate", typeof(RateController));
        // The duplicate RateController is removed as soon as it is added, so GetComponent finds
        // none and Instance stays the scene's.
        Assert.Null(duplicate.GetComponent<RateController>());
        Assert.Same(s.rateController, MonoSingleton<RateController>.Instance);
        Application.Quit();
        // After Application.Quit there is no scene instance, so Instance creates its own object
        // under this name.
        Assert.Equal("Temp Instance of RateController", MonoSingleton<RateController>.Instance.gameObject.name);
    }

    [Fact]
    public void AStarFillsAndEmptiesItsOverlay()
    {
        Load();
        // Child 1 of the star is the fill overlay. Empty hides it and leaves child 0 showing.
        GameObject fill = s.stars[2].transform.GetChild(1).gameObject;
        s.stars[2].Fill();
        Assert.True(fill.activeSelf);
        s.stars[2].Empty();
        Assert.False(fill.activeSelf);
        Assert.True(s.stars[2].transform.GetChild(0).gameObject.activeSelf);
    }
}
