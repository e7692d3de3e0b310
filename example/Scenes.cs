/*
 * Builds the Start, Level and Game scenes out of plain objects. Register gives the engine one
 * builder per scene name, and the engine runs that builder when the scene loads, so Register has
 * to come before the first load or the name only prints an error. Each builder makes root objects
 * with Make, then fills the scripts' fields with inactive panels, new clips and sprites, and
 * prefabs. It also adds buttons named after the handler each one calls, and that name is what a
 * click command uses.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the scenes that src/ loads by name, wired as the Unity scenes would be. Clips and sprites
/// are blank placeholders named after their fields; the level layouts are blank prefabs.
/// </summary>
public static class Scenes
{
    public const int PlayerLayer = 8;

    public static void Register()
    {
        Engine.RegisterScene("Start", BuildStart);
        Engine.RegisterScene("Level", BuildLevel);
        Engine.RegisterScene("Game", BuildGame);
    }

    /// <summary>Makes an object with the given components, under parent when one is given.</summary>
    public static GameObject Make(string name, Transform parent, params Type[] components)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        foreach (Type type in components)
        {
            made.AddComponent(type);
        }
        return made;
    }

    /// <summary>An object with the components, taken out of the scene to be cloned by Instantiate.</summary>
    public static GameObject Prefab(string name, params Type[] components)
    {
        // Make puts the object in the scene first; MakePrefab then marks it and its children out
        // of it, so its scripts get no Awake, Start or Update of their own and only their
        // Instantiate clones run.
        return Engine.MakePrefab(Make(name, null, components));
    }

    static GameObject Panel(string name, Transform parent = null)
    {
        GameObject panel = Make(name, parent);
        // Starts inactive, so a panel shows only once a script activates it.
        panel.SetActive(false);
        return panel;
    }

    /// <summary>A Button named after each handler, whose onClick calls it.</summary>
    static GameObject Buttons(GameObject parent, params Action[] handlers)
    {
        // Returns the last button made, or null when no handler is given; with one handler that is
        // its button, which is how RateButton and Sound get theirs.
        GameObject button = null;
        foreach (Action handler in handlers)
        {
            // Names can repeat: RateOK and LevelMenu each get several buttons, and a click goes to
            // the first one found in play with an enabled Button, so the inactive panels keep them
            // apart.
            button = Button(parent, handler.Method.Name, handler);
        }
        return button;
    }

    static GameObject Button(GameObject parent, string name, Action handler)
    {
        GameObject button = Make(name, parent.transform, typeof(Button), typeof(Image));
        button.GetComponent<Button>().onClick.AddListener(handler);
        return button;
    }

    static void BuildStart()
    {
        Make("Base", null, typeof(Base));

        SMenu menu = Make("SMenu", null, typeof(SMenu)).GetComponent<SMenu>();
        menu.P_Exit = Panel("P_Exit");
        menu.P_Csoon = Panel("P_Csoon");
        menu.P_Confirm = Panel("P_Confirm");
        menu.P_Rate = Panel("P_Rate");
        // Each button takes its method's name, so the command click GoLevelMenu calls
        // menu.GoLevelMenu.
        Buttons(menu.gameObject, menu.P_RateOpen, menu.GoLevelMenu, menu.OpenRate, menu.P_CsoonOpen);
        Buttons(menu.P_Rate, menu.RateOK, menu.P_ExitOpen);
        Buttons(menu.P_Exit, menu.P_ExitClose, menu.P_ExitYes);
        Buttons(menu.P_Csoon, menu.P_CsoonClose);
        Buttons(menu.P_Confirm, menu.P_ConfirmOK, menu.P_ConfirmClose);

        CSound sound = Make("CSound", null, typeof(AudioSource), typeof(CSound)).GetComponent<CSound>();
        sound.introClip = new AudioClip("introClip");
        sound.SOpen = new Sprite("SOpen");
        sound.SClose = new Sprite("SClose");
        sound.Sound = Buttons(sound.gameObject, sound.SoundBtn).GetComponent<Button>();
    }

    static void BuildLevel()
    {
        Level level = Make("Level", null, typeof(Level)).GetComponent<Level>();
        level.star_1 = new Sprite("star_1");
        level.star_2 = new Sprite("star_2");
        level.star_3 = new Sprite("star_3");
        // levels[i] is read for entry i - 1, so the arrays start at LBtn2 and LBtn1 stays open.
        level.levelButtons = new Button[23];
        level.levelName = new GameObject[23];
        level.lockIcons = new Image[23];
        level.starLock = new Image[24];
        // i = 0 makes LBtn1 with only a Star image; i = 1 makes LBtn2, stored at index 0 of the
        // three 23-long arrays; i = 23 makes LBtn24 at index 22, while starLock keeps all 24.
        for (int i = 0; i < 24; i++)
        {
            // All 24 buttons share LoadLevel; a click sets
            // EventSystem.current.currentSelectedGameObject to the button before calling it, which
            // is how one handler can tell them apart.
            GameObject button = Button(level.gameObject, "LBtn" + (i + 1), level.LoadLevel);
            level.starLock[i] = Make("Star", button.transform, typeof(Image)).GetComponent<Image>();
            if (i > 0)
            {
                level.levelButtons[i - 1] = button.GetComponent<Button>();
                level.lockIcons[i - 1] = Make("Lock", button.transform, typeof(Image)).GetComponent<Image>();
                level.levelName[i - 1] = Panel("Name", button.transform);
            }
        }

        LMenu menu = Make("LMenu", null, typeof(LMenu)).GetComponent<LMenu>();
        menu.P_Rate = Panel("P_Rate");
        menu.P_Exit = Panel("P_Exit");
        Buttons(menu.gameObject, menu.StartGame, menu.StartMenu);
        Buttons(menu.P_Rate, menu.RateOK, menu.P_ExitOpen);
        Buttons(menu.P_Exit, menu.P_ExitClose, menu.P_ExitYes);

        LAnim anim = Make("LAnim", null, typeof(Animator), typeof(LAnim)).GetComponent<LAnim>();
        anim.Anim = anim.GetComponent<Animator>();
        Buttons(anim.gameObject, anim.Anim0115, anim.Anim1530);

        Make("MClip", null, typeof(AudioSource), typeof(MClip)).GetComponent<MClip>().introClip = new AudioClip("introClip");
    }

    static void BuildGame()
    {
        GMenu menu = Make("GMenu", null, typeof(GMenu)).GetComponent<GMenu>();
        menu.P_Pause = Panel("P_Pause");
        menu.P_Exit = Panel("P_Exit");
        menu.P_Rate = Panel("P_Rate");
        menu.P_RateGameIN = Panel("P_RateGameIN");
        menu.RateButton = Buttons(menu.gameObject, menu.RateOpenGameIN);
        Buttons(menu.gameObject, menu.OpenPausePanel);
        Buttons(menu.P_Pause, menu.ClosePausePanel, menu.PauseReplay, menu.LevelMenu);
        Buttons(menu.P_Rate, menu.RateOK, menu.RateClose);
        Buttons(menu.P_RateGameIN, menu.RateOK, menu.RateCloseGameIN);
        Buttons(menu.P_Exit, menu.ExitOK, menu.ExitNO);

        PMove move = Make("PMove", null, typeof(PMove)).GetComponent<PMove>();
        move.pFire = Player("PFire");
        PF fire = move.pFire.AddComponent<PF>();
        fire.diaClip = new AudioClip("diaClip");
        fire.diaParticle = Prefab("diaParticle");
        move.pWater = Player("PWater");
        PW water = move.pWater.AddComponent<PW>();
        water.diaClip = new AudioClip("diaClip");
        water.diaParticle = Prefab("diaParticle");

        // Each burst prefab is made before its bullet so the bullet's _InstDestroyObject can point
        // at it; since it lies outside the bullet's tree, every bullet clone still points at this
        // one prefab.
        GameObject rBurst = Prefab("RBD_Exp", typeof(AudioSource), typeof(RBD_Exp));
        rBurst.GetComponent<RBD_Exp>().rBulletExpClip = new AudioClip("rBulletExpClip");
        move.rBullet = Bullet("R_Bullet", typeof(R_Bullet));
        move.rBullet.GetComponent<R_Bullet>()._InstDestroyObject = rBurst;
        GameObject bBurst = Prefab("BBD_Exp", typeof(AudioSource), typeof(BBD_Exp));
        bBurst.GetComponent<BBD_Exp>().bulletExpClip = new AudioClip("bulletExpClip");
        move.bBullet = Bullet("B_Bullet", typeof(B_Bullet));
        move.bBullet.GetComponent<B_Bullet>()._InstDestroyObject = bBurst;

        // PMove activates these two panels when a robot dies or both reach their doors; their
        // buttons call GMenu handlers.
        move.diePanel = Panel("DiePanel");
        Buttons(move.diePanel, menu.DieReplay, menu.LevelMenu);
        move.finishPanel = Panel("FinishPanel");
        Buttons(move.finishPanel, menu.FinishReplay, menu.FinishNext, menu.LevelMenu);

        LInstance levels = Make("LInstance", null, typeof(LInstance)).GetComponent<LInstance>();
        levels.SLevel = new GameObject[24];
        // ToString("00") pads the number: i = 0 gives Level01, i = 23 gives Level24.
        for (int i = 0; i < 24; i++)
        {
            levels.SLevel[i] = Prefab("Level" + (i + 1).ToString("00"));
        }

        GClip clip = Make("GClip", null, typeof(AudioSource), typeof(GClip)).GetComponent<GClip>();
        clip.gameClip01 = new AudioClip("gameClip01");
        clip.gameClip02 = new AudioClip("gameClip02");
        clip.gameClip03 = new AudioClip("gameClip03");

        Make("DFns", null, typeof(DFns)).GetComponent<DFns>().FNSHParticle = Panel("FNSHParticle");
        Make("BBanner", null, typeof(BBanner));
    }

    static GameObject Player(string tag)
    {
        // The Rigidbody2D carries the velocity PMove sets; the collider is not a trigger, and a
        // contact needs a trigger on one side, so the two robots never touch each other but do
        // touch triggers such as bullets.
        GameObject player = Make(tag, null, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(AudioSource));
        player.tag = tag;
        player.layer = PlayerLayer;
        return player;
    }

    static GameObject Bullet(string name, Type script)
    {
        GameObject bullet = Prefab(name, typeof(Rigidbody2D), typeof(BoxCollider2D), script);
        // As a trigger with its own Rigidbody2D, a bullet gets trigger messages against any
        // enabled collider in play that it overlaps, robots included.
        bullet.tag = "Bullet";
        bullet.GetComponent<BoxCollider2D>().isTrigger = true;
        return bullet;
    }
}
