/*
 * Checks the menus and the save file: each test loads scenes through the GameTest helpers, clicks
 * buttons by name and holds keys, then reads panels, Base.instance fields and printed lines.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// The first Load writes GameData.dat and the second reads it back, so the defaults checked
    /// come from the file: 24 false level flags, 24 zero star counts, and 1 for sound, confirm and
    /// rate.
    /// </summary>
    [Fact]
    public void ProgressIsSavedAndAForeignSaveFileCountsAsAFirstStart()
    {
        Load("Start");
        Assert.True(File.Exists(Application.persistentDataPath + "/GameData.dat"));
        Load("Start");
        Base saved = Base.instance;
        Assert.Equal(new bool[24], saved.levels);
        Assert.Equal(new int[24], saved.gstar);
        Assert.Equal((1, 1, 1), (saved.sound, saved.confirm, saved.rate));

        saved.levels[5] = true;
        saved.gstar[4] = 2;
        saved.currentLevel = 4;
        saved.Save();
        // After Save, the reload yields a new Base.instance that holds the stored flag, stars and
        // level.
        Load("Start");
        Assert.NotSame(saved, Base.instance);
        Assert.Equal((true, 2, 4), (Base.instance.levels[5], Base.instance.gstar[4], Base.instance.currentLevel));

        // A serialized object of a type the game does not define replaces the save; built staying
        // false shows its callback never ran, and the cleared flag and level show the defaults
        // were used.
        using (FileStream file = File.Create(Application.persistentDataPath + "/GameData.dat"))
        {
            new BinaryFormatter().Serialize(file, new Foreign());
        }
        Load("Start");
        Assert.Equal((false, false, 0), (Foreign.built, Base.instance.levels[5], Base.instance.currentLevel));
    }

    [Serializable]
    class Foreign
    {
        public static bool built;

        [OnDeserialized]
        void Built(StreamingContext context) { built = true; }
    }

    [Fact]
    public void StartMenuAsksOnceThenLeadsToRateExitAndLevels()
    {
        Load("Start");
        SMenu menu = Find<SMenu>();
        // The confirm panel shows only on a first start: after P_ConfirmOK prints an OpenURL line,
        // the next load of Start keeps it hidden.
        Assert.True(menu.P_Confirm.activeSelf);
        Click("P_ConfirmOK");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.robokid", Output);
        Assert.False(menu.P_Confirm.activeSelf);

        Load("Start");
        menu = Find<SMenu>();
        Assert.False(menu.P_Confirm.activeSelf);
        // Escape shows the rate panel, and P_ExitOpen swaps it for the exit panel.
        Hold(KeyCode.Escape, Frame);
        Assert.True(menu.P_Rate.activeSelf);
        Click("P_ExitOpen");
        Assert.Equal((false, true), (menu.P_Rate.activeSelf, menu.P_Exit.activeSelf));
        Click("P_ExitYes");
        Assert.True(Engine.quit);

        // Engine.quit is set but frames go on, so the start menu's GoLevelMenu still answers.
        Click("GoLevelMenu");
        Assert.NotNull(Find<Level>());
    }

    [Fact]
    public void SoundSwitchMutesAndTheMusicFollowsIt()
    {
        Load("Start");
        CSound sound = Find<CSound>();
        Assert.True(sound.GetComponent<AudioSource>().isPlaying);
        // SoundBtn switches sound between 1 (music on, SOpen sprite) and 2 (music off, SClose);
        // the reload shows that both come back from the save.
        Click("SoundBtn");
        Assert.Equal((false, 2, "SClose"), (sound.GetComponent<AudioSource>().isPlaying, Base.instance.sound, sound.Sound.image.sprite.name));

        Load("Start");
        sound = Find<CSound>();
        Assert.Equal((false, "SClose"), (sound.GetComponent<AudioSource>().isPlaying, sound.Sound.image.sprite.name));
        Click("SoundBtn");
        Assert.Equal((true, 1, "SOpen"), (sound.GetComponent<AudioSource>().isPlaying, Base.instance.sound, sound.Sound.image.sprite.name));

        // Each setting is written straight into Base.instance, and the level-menu music and the
        // game music must both follow it; the game picks one of three clips.
        foreach (int setting in new[] { 1, 2 })
        {
            Base.instance.sound = setting;
            Load("Level");
            Assert.Equal(setting == 1, Find<MClip>().GetComponent<AudioSource>().isPlaying);
            Load("Game");
            AudioSource music = Find<GClip>().GetComponent<AudioSource>();
            Assert.Equal(setting == 1, music.isPlaying);
            Assert.Matches("^gameClip0[123]$", music.clip.name);
        }
    }

    [Fact]
    public void LevelSelectShowsLocksAndStarsAndStartsTheChosenLevel()
    {
        Load("Start");
        Base.instance.levels[1] = true;
        Base.instance.gstar[0] = 3;
        Base.instance.dieCount = 2;
        Load("Level");
        Level level = Find<Level>();
        // With levels[1] set, lock 0 is hidden with its name shown, lock 1 stays shown with button
        // 1 disabled, gstar[0] of 3 shows as star_3, and opening the menu resets dieCount from 2
        // to 0.
        Assert.Equal((false, true), (level.lockIcons[0].gameObject.activeSelf, level.levelName[0].activeSelf));
        Assert.Equal((true, false), (level.lockIcons[1].gameObject.activeSelf, level.levelButtons[1].enabled));
        Assert.Equal("star_3", level.starLock[0].sprite.name);
        Assert.Equal(0, Base.instance.dieCount);

        // LBtn3 leaves the level menu open, while LBtn2 starts a game and stores currentLevel 1.
        Click("LBtn3");
        Assert.NotNull(Find<Level>());
        Click("LBtn2");
        Assert.NotNull(Find<PMove>());
        Load("Start");
        Assert.Equal(1, Base.instance.currentLevel);

        // currentLevel 13 opens the level menu on page L02, and 0 opens it on page L01.
        foreach ((int index, string page) in new[] { (13, "L02"), (0, "L01") })
        {
            Base.instance.currentLevel = index;
            Load("Level");
            Assert.True(Playing(Find<LAnim>().Anim, page));
        }
        Click("StartGame");
        Assert.NotNull(Find<PMove>());
        Load("Level");
        Click("StartMenu");
        Assert.NotNull(Find<SMenu>());
    }

    [Fact]
    public void GameMenuPausesRatesAndLeaves()
    {
        Game(0);
        GMenu menu = Find<GMenu>();
        Transform fire = Move.pFire.transform;
        Click("OpenPausePanel");
        // While paused, Time.timeScale is 0 and half a second of D leaves the fire robot in place.
        float x = fire.position.x;
        Hold(KeyCode.D, 0.5f);
        Assert.Equal((0f, true, x), (Time.timeScale, menu.P_Pause.activeSelf, fire.position.x));
        Click("ClosePausePanel");
        Hold(KeyCode.D, 0.5f);
        Assert.True(fire.position.x > x);

        Click("RateOpenGameIN");
        // RateOK stores rate 2 and hides RateButton; the later reload shows that rate 2 was saved.
        Click("RateOK");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.robokid", Output);
        Assert.Equal((2, false), (Base.instance.rate, menu.RateButton.activeSelf));
        Hold(KeyCode.Escape, Frame);
        // Escape opens the rate panel, and RateClose hands over to the exit panel.
        Click("RateClose");
        Assert.Equal((false, true), (menu.P_Rate.activeSelf, menu.P_Exit.activeSelf));
        Click("ExitNO");
        Assert.False(menu.P_Exit.activeSelf);

        Click("OpenPausePanel");
        Click("PauseReplay");
        Assert.NotSame(menu, Find<GMenu>());
        Assert.Equal(1f, Time.timeScale);
        Load("Start");
        Assert.Equal(2, Base.instance.rate);
        Game(0);
        Click("OpenPausePanel");
        Click("LevelMenu");
        Assert.NotNull(Find<Level>());
    }

    [Fact]
    public void TheHostExamplePlaysTypedCommands()
    {
        // On a fresh save levels[1] is false, so LBtn2 leaves the level menu open and only LBtn1
        // starts a game, at level index 0, giving one Scene Game line and a Level01 clone.
        Console.SetIn(new StringReader("click GoLevelMenu\nclick LBtn2\nclick LBtn1\nhold D 1\nkey Escape\nclick Nowhere\njump\n"));
        Program.Main();
        Assert.Contains("Scene Level", Output);
        Assert.Equal(1, Count("Scene Game"));
        Assert.Contains("Level01(Clone) instantiated", Output);
        Assert.Contains("PFire (-2.71, -6.25, 0.00), PWater (-4.53, -6.20, 0.00)", Output);
        Assert.Contains("P_Rate shown", Output);
        Assert.Contains("No button named Nowhere", Output);
        Assert.Contains("Unknown command: jump", Output);
    }
}
