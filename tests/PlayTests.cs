/*
 * Checks play in the game scene: most tests start a level with Game, place tagged triggers or bare
 * objects on or near the robots, run frames, then read positions, velocities, animator states,
 * Base.instance fields and printed lines.
 */
using System;
using UnityEngine;
using Xunit;

public class PlayTests : GameTest
{
    /// <summary>
    /// Only the PlayerLayer bit is set: were that layer 8, the mask would be 256, and layerMask
    /// &amp; (1 &lt;&lt; layer) passes only for objects on that layer.
    /// </summary>
    const int Robots = 1 << Scenes.PlayerLayer;

    /// <summary>
    /// Puts each robot in its own door at once and returns the fire door's animator.
    /// </summary>
    static Animator Doors()
    {
        Trigger("WDoor", Move.pWater, typeof(Animator), typeof(WDoor));
        return Trigger("FDoor", Move.pFire, typeof(Animator), typeof(FDoor)).GetComponent<Animator>();
    }

    static SA01 Hazard(GameObject robot)
    {
        SA01 hazard = Trigger("Hazard", robot, typeof(SA01)).GetComponent<SA01>();
        hazard._InstRDieExpObject = Scenes.Prefab("RDie");
        hazard._InstWDieExpObject = Scenes.Prefab("WDie");
        return hazard;
    }

    [Fact]
    public void GameSceneBuildsTheLevelAndPlacesTheRobots()
    {
        Game(3);
        Assert.Contains("Level04(Clone) instantiated", Output);
        Assert.True(Move.pFire.transform.position == new Vector3(-5.31f, -6.253f, 0));
        Assert.True(Move.pWater.transform.position == new Vector3(-6.06f, -6.18f, 0));
    }

    [Fact]
    public void KeysWalkJumpFromStepsAndShoot()
    {
        Game(0);
        Transform fire = Move.pFire.transform;
        float x = fire.position.x;
        // Over 60 frames in 1 s the fire robot moves by moveSpeed, so that speed is in units per
        // second; one frame of A turns it to scale x -1.
        Hold(KeyCode.D, 1);
        Assert.Equal(x + Move.moveSpeed, fire.position.x, 2);
        Hold(KeyCode.A, Frame);
        Assert.Equal(-1, fire.localScale.x);

        // W does nothing until a Steps trigger has touched the robot for a frame; after that it
        // sets the vertical velocity to jumpSpeed.
        Hold(KeyCode.W, Frame);
        Assert.Equal(0, Move.pFire.GetComponent<Rigidbody2D>().velocity.y);
        Trigger("Steps", Move.pFire);
        Engine.RunFrame(Frame);
        Hold(KeyCode.W, Frame);
        Assert.Equal(Move.jumpSpeed, Move.pFire.GetComponent<Rigidbody2D>().velocity.y);

        Hold(KeyCode.S, Frame);
        Assert.Equal(-Move.bulletSpeed, Find<R_Bullet>().GetComponent<Rigidbody2D>().velocity.x);

        Transform water = Move.pWater.transform;
        x = water.position.x;
        Hold(KeyCode.LeftArrow, 1);
        Assert.Equal((x - Move.moveSpeed, -1f), (water.position.x, water.localScale.x), (a, b) => Math.Abs(a.Item1 - b.Item1) < 0.01f && a.Item2 == b.Item2);
        Hold(KeyCode.DownArrow, Frame);
        Assert.Equal(-Move.bulletSpeed, Find<B_Bullet>().GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void BothRobotsInTheirDoorsFinishTheLevel()
    {
        Game(0);
        Base.instance.gstar[0] = 1;
        Base.instance.dieCount = 1;
        Animator fireDoor = Doors();
        // Within 0.1 s in both doors, the fire door plays DFClose and the finish particle, finish
        // panel and stop flag are set; moving the robot away makes the door play DFOpen.
        Run(0.1f);
        Assert.True(Playing(fireDoor, "DFClose"));
        Assert.True(Find<DFns>().FNSHParticle.activeSelf && Move.finishPanel.activeSelf && Move.youFinishedStopPlayer);
        Move.pFire.transform.position = new Vector3(20, 0, 0);
        Run(0.1f);
        Assert.True(Playing(fireDoor, "DFOpen"));
        // With one stored star and one death, finishing level 0 gives two stars, unlocks
        // levels[1], moves currentLevel to 1 and leaves finishLvl false.
        Load("Start");
        Assert.Equal((2, true, 1, false), (Base.instance.gstar[0], Base.instance.levels[1], Base.instance.currentLevel, Base.instance.finishLvl));

        // Three stars without a death; a better count already stored stays.
        foreach ((int stored, int deaths, int stars) in new[] { (0, 0, 3), (2, 3, 2) })
        {
            Base.instance.gstar[1] = stored;
            Base.instance.dieCount = deaths;
            Base.instance.currentLevel = 1;
            Load("Game");
            Doors();
            Run(0.1f);
            Assert.Equal(stars, Base.instance.gstar[1]);
        }
        Click("FinishReplay");
        Assert.Equal(1, Base.instance.currentLevel);

        // 23 is the last of the 24 indices: finishing it sets finishLvl and keeps currentLevel at
        // 23, also after a replay.
        Base.instance.currentLevel = 23;
        Load("Game");
        Doors();
        Run(0.1f);
        Assert.Equal((true, 23), (Base.instance.finishLvl, Base.instance.currentLevel));
        Click("FinishReplay");
        Assert.Equal(23, Base.instance.currentLevel);
    }

    [Fact]
    public void AHazardKillsARobotAndDieReplayCountsTheDeath()
    {
        Game(0);
        GameObject water = Move.pWater;
        Hazard(water);
        Run(0.1f);
        // The killed robot compares false as a destroyed object, and its death sets
        // pDieStatusWater, shows the die panel and clones WDie.
        Assert.False(water);
        Assert.True(Move.pDieStatusWater && Move.diePanel.activeSelf);
        Assert.Contains("WDie(Clone) instantiated", Output);

        PMove lost = Move;
        // Click runs one frame and the reload from DieReplay needs one more; then dieCount is 1
        // and a new PMove is in place.
        Click("DieReplay");
        Run(Frame);
        Assert.Equal(1, Base.instance.dieCount);
        Assert.NotSame(lost, Move);
    }

    [Fact]
    public void EachRobotTakesOnlyItsOwnGems()
    {
        Game(0);
        // The first red gem is taken within 0.1 s with sound on: its particle appears at the gem's
        // position and diaClip plays.
        GameObject red = Trigger("RDia", new Vector3(-5.5f, -6, 0));
        Run(0.1f);
        Assert.False(red);
        Assert.Contains("diaParticle(Clone) instantiated at (-5.50, -6.00, 0.00)", Output);
        Assert.Contains("PFire plays once diaClip", Output);

        // With sound 2, the fire robot takes its red gem and the water robot its blue one but
        // leaves the red; the single diaClip line is from the first pickup.
        Base.instance.sound = 2;
        red = Trigger("RDia", Move.pFire);
        GameObject leftByWater = Trigger("RDia", Move.pWater);
        GameObject blue = Trigger("BDia", Move.pWater);
        Run(0.1f);
        Assert.Equal((false, true, false), ((bool)red, (bool)leftByWater, (bool)blue));
        Assert.Equal(1, Count("plays once diaClip"));
    }

    [Fact]
    public void ButtonsLowerTheirLiftsAndRobotsRideLifts()
    {
        Game(0);
        Transform fire = Move.pFire.transform;
        // The box sits on the player layer at x 70, so a mask that finds robots finds it too once
        // it is put on a button.
        GameObject box = Make("Box", new Vector3(70, 0, 0), typeof(BoxCollider2D));
        box.layer = Scenes.PlayerLayer;
        // Each of the seven button types gets the same fields through dynamic; the types with a
        // btn01 field also get a second button 10 units to the right.
        foreach (Type type in new[] { typeof(SGBtn), typeof(SMBtn), typeof(SOBtn), typeof(SPBtn), typeof(SMGBtn), typeof(SMOBtn), typeof(SMPBtn) })
        {
            GameObject lift = Make("Lift", null);
            dynamic button = Make("Button", new Vector3(0, -0.6f, 0)).AddComponent(type);
            button.myMask = (LayerMask)Robots;
            button.sLift = lift;
            button.maxDownLimit = -1f;
            bool twoButtons = type.GetField("btn01") != null;
            if (twoButtons)
            {
                button.btn01 = button.gameObject;
                button.btn02 = Make("Button2", new Vector3(10, -0.6f, 0));
            }
            foreach (float x in twoButtons ? new[] { 0f, 10f } : new[] { 0f })
            {
                fire.position = new Vector3(x, 0, 0);
                // A robot on a button lowers the lift to maxDownLimit -1 within 1 s, and leaving
                // the button raises it back to about 0.
                Run(1);
                Assert.InRange(lift.transform.localPosition.y, -1.05f, -1f);
                fire.position = new Vector3(50, 0, 0);
                Run(1);
                Assert.InRange(lift.transform.localPosition.y, 0f, 0.05f);
            }

            // A box left on the button does not keep the lift down once the robot steps off, nor
            // does a second button used alone.
            fire.position = new Vector3(0, 0, 0);
            Run(1);
            box.transform.position = fire.position;
            fire.position = new Vector3(50, 0, 0);
            Run(1);
            Assert.InRange(lift.transform.localPosition.y, 0f, 0.05f);
            box.transform.position = new Vector3(70, 0, 0);
            if (twoButtons)
            {
                button.btn01 = null;
                fire.position = new Vector3(10, 0, 0);
                Run(1);
                fire.position = new Vector3(50, 0, 0);
                Run(1);
                Assert.InRange(lift.transform.localPosition.y, 0f, 0.05f);
            }
        }

        // The fire robot moves with the lift once it has touched it: a rise of 2 lifts it to y 2,
        // but after it is moved to x 60 the next rise leaves it at 0.
        GameObject ridden = Trigger("Lift", Move.pFire);
        Run(0.1f);
        ridden.transform.position += new Vector3(0, 2, 0);
        Assert.Equal(2, fire.position.y);
        fire.position = new Vector3(60, 0, 0);
        Run(0.1f);
        ridden.transform.position += new Vector3(0, 2, 0);
        Assert.Equal(0, fire.position.y);
    }

    [Fact]
    public void EachBarrierButtonAnswersOnlyToItsRobot()
    {
        Game(0);
        // Each button first sits on the other robot and leaves the barrier at full height and
        // solid; moved onto its own robot, it halves the barrier's y scale within 0.5 s and makes
        // its collider a trigger.
        foreach ((Type type, GameObject robot, GameObject other) in new[] { (typeof(SRBtn), Move.pFire, Move.pWater), (typeof(SBBtn), Move.pWater, Move.pFire) })
        {
            GameObject barrier = Make("Barrier", new Vector3(30, 0, 0), typeof(BoxCollider2D));
            GameObject button = Trigger("Button", other);
            ((dynamic)button.AddComponent(type)).sRedBarier = barrier;
            Run(0.5f);
            Assert.Equal((1f, false), (barrier.transform.localScale.y, barrier.GetComponent<BoxCollider2D>().isTrigger));
            button.transform.position = robot.transform.position;
            Run(0.5f);
            Assert.InRange(barrier.transform.localScale.y, 0.45f, 0.55f);
            Assert.True(barrier.GetComponent<BoxCollider2D>().isTrigger);
            button.transform.position = new Vector3(40, 0, 0);
        }
    }

    [Fact]
    public void FadingBlocksOpenAfterTwoSecondsAndCloseFiveLater()
    {
        Game(0);
        Transform fire = Move.pFire.transform;
        foreach ((Type type, string fade, string idle) in new[] { (typeof(SDust), "DFade", "DIdle"), (typeof(SIce), "IFade", "IIdle") })
        {
            fire.position = new Vector3(0, 1, 0);
            GameObject block = Make("Block", null, typeof(SpriteRenderer), typeof(Animator), typeof(BoxCollider2D));
            ((dynamic)block.AddComponent(type)).myMask = (LayerMask)Robots;
            BoxCollider2D box = block.GetComponent<BoxCollider2D>();
            // One frame with the robot one unit above starts the block; from there, at 1.9 s the
            // fade plays and the box is solid, from 2.1 s to 6.9 s it is a trigger, and at 7.1 s
            // it is idle and solid again.
            Engine.RunFrame(Frame);
            fire.position = new Vector3(50, 0, 0);
            Run(1.9f);
            Assert.True(Playing(block.GetComponent<Animator>(), fade) && !box.isTrigger);
            Run(0.2f);
            Assert.True(box.isTrigger);
            Run(4.8f);
            Assert.True(box.isTrigger);
            Run(0.2f);
            Assert.True(Playing(block.GetComponent<Animator>(), idle) && !box.isTrigger);
        }
    }

    [Fact]
    public void SpringLaunchesARobotUp()
    {
        Game(0);
        GameObject spring = Make("Spring", null, typeof(Animator));
        SJBox box = Trigger("SJBox", Move.pWater, typeof(SJBox)).GetComponent<SJBox>();
        box.SJSpring = spring;
        box.jumpSpeed = 9;
        // One frame in the SJBox trigger sets the water robot's vertical velocity to 9; SBJump is
        // still set at 0.9 s and cleared by 1.1 s.
        Engine.RunFrame(Frame);
        Assert.Equal(9, Move.pWater.GetComponent<Rigidbody2D>().velocity.y);
        Run(0.9f);
        Assert.True(spring.GetComponent<Animator>().GetBool("SBJump"));
        Run(0.2f);
        Assert.False(spring.GetComponent<Animator>().GetBool("SBJump"));
    }

    [Fact]
    public void EnemyPatrolsChasesAttacksAndDiesOfBullets()
    {
        Game(0);
        Transform fire = Move.pFire.transform;
        fire.position = new Vector3(0, -50, 0);
        GameObject enemy = Make("Enemy", new Vector3(0, 20, 0), typeof(Animator), typeof(BoxCollider2D), typeof(AudioSource), typeof(SM01));
        enemy.transform.localScale = new Vector3(-1, 1, 1);
        SM01 sm = enemy.GetComponent<SM01>();
        (sm.pos_2, sm.pos_1, sm.hDistance, sm.cHealth, sm.layerMask) = (-3, 3, 5, 2, Robots);
        (sm._Attack, sm._splash_L, sm._splash_R, sm._hBar) = (Make("Attack", null), Make("SplashL", null), Make("SplashR", null), Make("Bar", null));
        sm._InstDeahtGhost = Scenes.Prefab("Ghost", typeof(Rigidbody2D));
        Animator anim = enemy.GetComponent<Animator>();

        // Starting at x 0, facing left between -3 and 3, the enemy reaches -3 within 1.55 s, about
        // 2 units a second, and turns to scale 1; it then covers the 6 units to 3 in 3 s and turns
        // back.
        Run(1.55f);
        Assert.InRange(enemy.transform.position.x, -3f, -2.85f);
        Assert.Equal(1, enemy.transform.localScale.x);
        Run(3);
        Assert.InRange(enemy.transform.position.x, 2.85f, 3f);
        Assert.Equal(-1, enemy.transform.localScale.x);

        // With the robot 0.3 above it and within hDistance 5, the enemy closes in along x only,
        // keeping y 20, with its animator at speed 2.
        fire.position = new Vector3(0, 20.3f, 0);
        Run(0.5f);
        Assert.InRange(enemy.transform.position.x, 1.3f, 1.5f);
        Assert.Equal(20, enemy.transform.position.y);
        fire.position = new Vector3(0, 20, 0);
        Assert.Equal(2, anim.speed);
        while (!anim.GetBool("B_Attack"))
        {
            Assert.True(enemy.transform.position.x > 1.2f);
            Engine.RunFrame(Frame);
        }
        // Timed from the frame B_Attack is set: _Attack shows at 0.35 s, both are off by 0.65 s,
        // and B_Attack is still off at 0.9 s and on again by 1.1 s.
        Run(0.35f);
        Assert.True(sm._Attack.activeSelf);
        Run(0.3f);
        Assert.False(anim.GetBool("B_Attack") || sm._Attack.activeSelf);
        Run(0.25f);
        Assert.False(anim.GetBool("B_Attack"));
        Run(0.2f);
        Assert.True(anim.GetBool("B_Attack"));

        // youFinishedStopPlayer freezes the enemy: its animator speed drops to 0 and it does not
        // move, though the robot is in reach.
        Move.youFinishedStopPlayer = true;
        float stopped = enemy.transform.position.x;
        fire.position = new Vector3(-2, 20, 0);
        Run(0.5f);
        Assert.Equal((0f, stopped), (anim.speed, enemy.transform.position.x));
        Move.youFinishedStopPlayer = false;

        // The first shot takes cHealth from 2 to 1 and the bar's x scale to 1/2; the second
        // destroys the enemy and clones Ghost.
        Hold(KeyCode.S, Frame);
        Run(0.5f);
        Assert.Equal((1f, 0.5f), (sm.cHealth, sm._hBar.transform.localScale.x));
        Hold(KeyCode.S, Frame);
        Run(0.5f);
        Assert.False(enemy);
        Assert.Contains("Ghost(Clone) instantiated", Output);
    }

    [Fact]
    public void BulletsBurstAndEffectsGo()
    {
        Game(0);
        Hold(KeyCode.S, Frame);
        // An unblocked bullet bursts into RBD_Exp with its clip between 0.7 and 0.8 s; the burst
        // lasts between 0.9 and 1.1 s.
        Run(0.7f);
        Assert.NotNull(Find<R_Bullet>());
        Run(0.1f);
        Assert.Null(Find<R_Bullet>());
        Assert.Contains("RBD_Exp(Clone) instantiated", Output);
        Assert.Contains("plays once rBulletExpClip", Output);
        Run(0.9f);
        Assert.NotNull(Find<RBD_Exp>());
        Run(0.2f);
        Assert.Null(Find<RBD_Exp>());

        Vector3 fire = Move.pFire.transform.position;
        // A Spawn trigger 2 to the right and 0.3 up stops the bullet within 0.2 s, and the burst
        // appears at x + 2.35 and at the trigger's y.
        Trigger("Spawn", fire + new Vector3(2, 0.3f, 0));
        Hold(KeyCode.S, Frame);
        Run(0.2f);
        Assert.Null(Find<R_Bullet>());
        Assert.Equal(fire.x + 2.35f, Find<RBD_Exp>().transform.position.x, 3);
        Assert.Equal(fire.y + 0.3f, Find<RBD_Exp>().transform.position.y, 3);

        // With sound 2, the blue bullet bursts on a Ground trigger without its clip.
        Base.instance.sound = 2;
        Trigger("Ground", Move.pWater.transform.position + new Vector3(1.5f, 0, 0));
        Hold(KeyCode.DownArrow, Frame);
        Run(0.2f);
        Assert.Null(Find<B_Bullet>());
        Assert.NotNull(Find<BBD_Exp>());
        Run(1);
        Assert.Null(Find<BBD_Exp>());
        Assert.DoesNotContain("plays once bulletExpClip", Output);

        // The dust effect goes between 0.45 and 0.65 s; by then the fade object is at half alpha,
        // and the fire robot touching it destroys it.
        GameObject dust = Make("Dust", null, typeof(DExp));
        GameObject fade = Trigger("Fade", new Vector3(0, 10, 0), typeof(SpriteRenderer), typeof(SE01));
        Run(0.45f);
        Assert.True(dust);
        Run(0.2f);
        Assert.True(!dust && fade);
        Assert.InRange(fade.GetComponent<SpriteRenderer>().color.a, 0.45f, 0.55f);
        Move.pFire.transform.position = new Vector3(0, 10, 0);
        Run(0.1f);
        Assert.False(fade);
    }

    [Fact]
    public void MoversGoBetweenTheirPointsAndTurn()
    {
        // No scene is loaded: starting at x 1 between 2 and 0, the mover reaches 0 in about 1 s
        // with scale 1, then 2 after 2 s more with scale -1, while z turns 45 degrees a second
        // over 3.05 s.
        GameObject mover = Make("Mover", new Vector3(1, 0, 0), typeof(TMove), typeof(BTurn));
        (mover.GetComponent<TMove>().pos_1, mover.GetComponent<TMove>().pos_2) = (new Vector3(2, 0, 0), new Vector3(0, 0, 0));
        Run(1.05f);
        Assert.InRange(mover.transform.position.x, 0f, 0.06f);
        Assert.Equal(1, mover.transform.localScale.x);
        Run(2);
        Assert.InRange(mover.transform.position.x, 1.9f, 2f);
        Assert.Equal(-1, mover.transform.localScale.x);
        Assert.Equal(45 * 3.05f, mover.transform.eulerAngles.z, 0.1f);
    }

    [Fact]
    public void AnInterstitialShowsAtMostOnceAMinute()
    {
        Game(0);
        Hazard(Move.pFire);
        // The first death shows an interstitial and stamps adsTime with the current time; moved a
        // minute back, it lets ShowAds show a second one, the stamp survives a reload, and
        // finishing within the minute adds no third.
        Run(0.1f);
        Assert.Equal(1, Count("Interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shown"));
        Assert.InRange((DateTime.Now - Base.instance.adsTime).TotalSeconds, 0, 5);
        Base.instance.adsTime = Base.instance.adsTime.AddMinutes(-1);
        BBanner.instance.ShowAds();
        Assert.Equal(2, Count("Interstitial ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX shown"));
        DateTime shown = Base.instance.adsTime;
        Load("Start");
        Assert.Equal(shown, Base.instance.adsTime);

        Load("Game");
        Doors();
        Run(0.1f);
        Assert.True(Move.finishPanel.activeSelf);
        Assert.Equal(2, Count("Interstitial "));
    }
}
