/*
 * Checks the Manager's saved progress: the texts and bar shown from PlayerPrefs, experience and
 * levels from UpdateExp, milestone pictures, the level 90 cap, closing the picture popup and the
 * background music toggle saved under bgmusic.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests : SceneTest
{
    [Fact]
    public void SavedProgressShowsAndTheFourthKillMakesALevel()
    {
        // An expLevel of 50 starts the bar at 0.5. At level 4 each UpdateExp adds 0.25: 0.5
        // becomes 0.75, then full. A full bar raises the level to 5, empties the bar and adds 8
        // coins, so 10 becomes 18.
        PlayerPrefs.SetFloat("expLevel", 50);
        Load(("coin", 10), ("level", 4), ("bestscore", 3));
        Manager m = s.manager;
        Assert.Equal("10", m._coinText.text);
        Assert.Equal("Level 4", m._levelText.text);
        Assert.Equal("3", m.hightScoreText.text);
        Assert.Equal(0.5f, m._levelValue.fillAmount);
        // Read before the level-up so the change in the filter colour can be checked.
        Color filter = s.fillterPanel.GetComponent<Image>().color;
        m.UpdateExp();
        Assert.Equal(0.75f, m._levelValue.fillAmount);
        Assert.Equal(4, m._level);
        m.UpdateExp();
        Assert.Equal(5, PlayerPrefs.GetInt("level"));
        Assert.Equal(0, m._levelValue.fillAmount);
        Assert.Equal(18, PlayerPrefs.GetInt("coin"));
        Assert.NotEqual(filter, s.fillterPanel.GetComponent<Image>().color);
        Assert.True(m.screenShoot.activeSelf);
        Assert.Same(m.screenShots[0], m.sreenShotImage.sprite);
        // A score of 4 beats the saved best of 3, so the new-record text shows and 4 is saved.
        m.UpdateScore(4);
        Assert.True(m.newText.gameObject.activeSelf);
        Assert.Equal(4, PlayerPrefs.GetInt("bestscore"));
    }

    [Theory]
    [InlineData(5, -1)]
    [InlineData(59, 4)]
    public void APictureShowsOnlyAtMilestoneLevels(int level, int picture)
    {
        Load(("level", level));
        for (int i = 0; i < 4; i++)
        {
            s.manager.UpdateExp();
        }
        // After four UpdateExp calls, level 5 shows no picture and level 59 shows picture 4. With
        // no picture, the sprite stays null.
        Assert.Equal(picture >= 0, s.manager.screenShoot.activeSelf);
        Assert.Same(picture >= 0 ? s.manager.screenShots[picture] : null, s.manager.sreenShotImage.sprite);
    }

    [Fact]
    public void NoExperienceFromLevel90()
    {
        Load(("level", 90));
        s.manager.UpdateExp();
        // From level 90, no experience is added. The coin count still reaches 4, which is what the
        // kill test shows a kill paying.
        Assert.Equal(0, s.manager._expLevel);
        Assert.Equal(4, PlayerPrefs.GetInt("coin"));
    }

    [Fact]
    public void ThePicturePopupCloses()
    {
        Load(("level", 4));
        for (int i = 0; i < 4; i++)
        {
            s.manager.UpdateExp();
        }
        s.manager.screenShoot.GetComponent<SetActiveScreenShot>().ActiveFalse();
        Assert.False(s.manager.screenShoot.activeSelf);
    }

    [Fact]
    public void MusicIsOnWhenNothingIsSavedAndTheButtonTogglesAndSavesIt()
    {
        Load();
        AudioSource music = s.manager.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        s.manager.OnClickBgMusic();
        Assert.False(music.isPlaying);
        Assert.True(s.manager.btnOffBgMusic.activeSelf);
        Assert.False(s.manager.btnOnBgMusic.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("bgmusic"));
        // Application.Quit ends the first scene. The saved bgmusic of 1 carries into the second
        // Load, so the music starts off there, and the toggle turns it on and saves 0.
        Application.Quit();
        Load();
        Assert.False(s.manager.isBgMusic);
        s.manager.OnClickBgMusic();
        Assert.True(s.manager.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("bgmusic"));
    }
}
