/*
 * Runs one level of the game from setup through play to the results screen, with all state held in
 * static fields that the methods share. setLevel splits the level value into a number and flag
 * bits and picks medal targets and intro text from those flags. InitLevel resets play state, runs
 * script and object setup, and then InitLevel2 places the camera. Each frame Tick updates and Draw
 * renders, in one of four modes checked in this order: the results sequence, the minimap with
 * rewind, the overlay, and normal play with optional look-around. completeLevel picks the medal,
 * saves any improvement, and starts the results animation that updateCompletion steps through
 * states 2 to 6.
 */
using System;
using System.Collections;

public partial class GamePlay
{
    #region MEMBERS
    //other stuff
    internal Random rand = new Random();

    /// <summary>
    /// Allocates the jagged work arrays at fixed sizes and stores the parent. Draw reads obj as
    /// obj[object][OBJ_ field], so obj holds 64 object rows of 31 ints. InitLevel resets three
    /// entries of region. ScreenManagement runs before anything here that needs canvas sizes, and
    /// the 256-entry rnd table is filled with random bytes.
    /// </summary>
    internal GamePlay(GoGoRescue parent)
    {
        platforms = RectangularArrays.ReturnRectangularIntArray(16, 7);
        bgdtiles = RectangularArrays.ReturnRectangularSbyteArray(32, 32);
        obj = RectangularArrays.ReturnRectangularIntArray(64, 31);
        messages = RectangularArrays.ReturnRectangularShortArray(16, 2);
        tasks = RectangularArrays.ReturnRectangularShortArray(9, 12);
        region = RectangularArrays.ReturnRectangularShortArray(3, 4);
        p = parent;

        ScreenManagement();

        // rand.Next() gives a non-negative int, and the sbyte cast keeps only its low 8 bits, so
        // each entry lands anywhere from -128 to 127.
        for (int a = 0; a < 256; a++)
            rnd[a] = (sbyte)rand.Next();
        rndi = 0;

        scr_scrollx = scr_scrolly = 0;

        last_scrollx = 0;
        last_scrolly = 0;
    }



    #endregion MEMBERS


    #region ADAPT_TO_SCREEN
    /// <summary>
    /// Copies the canvas metrics from GoGoRescue and derives the tile counts and overlay box from
    /// them. It must run again whenever the canvas size changes. The tile count is two more than
    /// the number of whole 16-pixel tiles that fit: a 240-pixel-wide canvas gives 240/16 + 2 = 17
    /// columns.
    /// </summary>
    internal static void ScreenManagement()
    {
        canvas_height = GoGoRescue.canvas_height;
        canvas_width = GoGoRescue.canvas_width;
        canvas_midx = GoGoRescue.canvas_midx;
        canvas_midy = GoGoRescue.canvas_midy;

        num_x_tiles = ((canvas_width / 16) + 2);
        num_y_tiles = ((canvas_height / 16) + 2);

        // For a 320x240 canvas with canvas_midy 120, this gives a box at x 5, y 120, with ov_xs
        // 310 and ov_ys 105.
        ov_x = 5;
        ov_y = canvas_midy;
        ov_yh = 5;
        ov_xs = canvas_width - 10;
        ov_ys = canvas_midy - 15;
    }

    /// <summary>
    /// Resets the clip to the full canvas, so that clipping left by earlier drawing does not cut
    /// off what is drawn next.
    /// </summary>
    internal static void SetGameWindow()
    {
        g.setClip(0, 0, canvas_width, canvas_height);
    }
    #endregion ADAPT_TO_SCREEN

    /// <summary>
    /// The level value carries the level number in its low 8 bits and flag bits above them. For
    /// example, 0x0205 gives level_num 5 and level_flags 0x0200. The timer flag is tested before
    /// the score flag, so a level with both uses timer targets here.
    /// </summary>
    internal static void setLevel(int level)
    {
        level_num = level & 0xFF;
        level_flags = level & ~0xFF;

        //target for the reward medals!
        if ((level_flags & LEVEL_HAS_TIMER) != 0)
        {
            // Timer targets are in seconds and compared with <=, so finishing within 120 earns
            // gold and within 300 earns silver. The huge bronze value means any time still
            // qualifies.
            target_gold = 120;
            target_silver = 300;
            target_bronze = 999999999;
        }
        else if ((level_flags & LEVEL_HAS_SCORE) != 0)
        {
            // Score targets are points compared with >=.
            target_gold = 1000;
            target_silver = 500;
            target_bronze = 250;
        }
        else
        {
            // Levels with neither flag are judged by rollbacks_used: 0 earns gold, up to 3 earns
            // silver, and anything more still earns bronze.
            target_gold = 0;
            target_silver = 3;
            target_bronze = 999999999;
        }
        //set the intro title
        string tmp;
        // Island.district is 1-based, which is why 1 is subtracted to index districtNames.
        if ((level_flags & LEVEL_INTRO) != 0)
        {
            tmp = BoxALApplication.dictionary(TXT_DISTRICT_INTRO);
            introTitle = GoGoRescue.hfont[MENUFONT].getFromString(BoxALApplication.dictionary(Island.districtNames[Island.district - 1]));
        }
        else
            tmp = BoxALApplication.dictionary(TXT_LOOK_AROUND);
        introStr = new ArrayList();
        // The intro text is wrapped to 5/8 of the canvas width, for example 200 pixels on a
        // 320-pixel canvas. Draw shows only the first resulting line.
        Menus.textSplitLines(tmp, canvas_width * 5 / 8, introStr, 0);

        trajline_max = 80;
        trajline_extra = 48;
    }

    /// <summary>
    /// target_value is the next threshold set by SetHUDTargets. Once the score reaches it, the HUD
    /// target moves up a step.
    /// </summary>
    internal static void addScore(int score)
    {
        level_score += score;
        if (level_score >= target_value)
            SetHUDTargets();
    }

    /// <summary>
    /// target_current codes the HUD state. For score levels, 2 means aiming at bronze, 3 at silver,
    /// 4 at gold, and 5 means all are passed. For timer levels, 4 means gold is still reachable, 3
    /// means only silver, and 2 means only bronze. target_flash starts a 40-frame flash whenever
    /// the target changes after the first call.
    /// </summary>
    internal static void SetHUDTargets()
    {
        int nt;
        if ((level_flags & LEVEL_HAS_SCORE) != 0)
        {
            nt = 2;
            if (level_score >= target_gold)
                nt = 5;
            else if (level_score >= target_silver)
                nt = 4;
            else if (level_score >= target_bronze)
                nt = 3;
            // Score targets only ever move forward. Example: with target_current 2 and a score of
            // 600, nt becomes 4 (600 >= 500), target_value becomes gold at 1000, and the HUD shows
            // "01000".
            if (nt > target_current)
            {
                target_current = nt;
                if (target_current > 2)
                    target_flash = 40;
                switch (nt)
                {
                    case 2:
                        target_value = target_bronze;
                        break;
                    case 3:
                        target_value = target_silver;
                        break;
                    case 4:
                        target_value = target_gold;
                        break;
                    // Setting target_value this high stops addScore from calling here again. The
                    // early return leaves the previous target_str on screen.
                    case 5:
                        target_value = 99999999;
                        target_flash = 99999999;
                        return;
                }
                // The value is left-padded with five zeros and the last five characters are kept,
                // so 250 becomes "00000250" and then "00250".
                string ts = "00000" + target_value;
                target_str = GoGoRescue.hfont[LRGFONT].getFromString(ts.Substring(ts.Length - 5));
            }
        }
        if ((level_flags & LEVEL_HAS_TIMER) != 0)
        {
            nt = 2;
            if (level_time <= target_gold)
                nt = 4;
            else if (level_time <= target_silver)
                nt = 3;
            // Unlike the score case, this uses != because the timer state falls as time rises. At
            // 0 seconds nt is 4, with target 120 shown as "2:00". At 121 it becomes 3, with target
            // 300 and a flash. Past 300 it becomes 2 and the target text is cleared.
            if (nt != target_current)
            {
                target_current = nt;
                if (target_current != 4)
                    target_flash = 40;
                switch (nt)
                {
                    case 2:
                        target_value = 999999999;
                        target_str = null;
                        break;
                    case 3:
                        target_value = target_silver;
                        target_str = setTimeStr(target_value);
                        break;
                    case 4:
                        target_value = target_gold;
                        target_str = setTimeStr(target_value);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Builds the HUD font glyphs for a time given in seconds.
    /// </summary>
    internal static sbyte[] setTimeStr(int time)
    {
        string ts = setTimeString(time);
        return GoGoRescue.hfont[LRGFONT].getFromString(ts);
    }

    /// <summary>
    /// Formats seconds as minutes:seconds, with the seconds always two digits and the minutes
    /// unpadded. For 125, l is 2 and the remainder 5 splits into tens 0 and units 5, giving "2:05".
    /// </summary>
    internal static string setTimeString(int time)
    {
        int l = time / 60;
        int m = time - l * 60;
        int s = m / 10;
        m -= s * 10;
        return l + ":" + s + m;
    }

    /// <summary>
    /// Resets per-level state, then runs setup in a fixed order: SetupScript, InitObjectLists,
    /// ProcessScript, PreprocessObjects. SetHUDTargets comes last, because it relies on
    /// target_current being 0 and on level_time already being set. completeState 0 makes Tick and
    /// Draw run normal play.
    /// </summary>
    internal static void InitLevel()
    {
        GoGoRescue.debug("Init Level " + level_num);
        gamemode = GMODE_RUNNING;
        GoGoRescue.game_running = true;
        completeState = 0;
        quittype = QUITYPE_NONE;
        quittimer = 0;
        gameflags = 0;
        cycle = 0;
        lastmapref = -1;
        duration = 0;
        shake_count = 0;
        cameramode = CAM_CONSTANT;
        overlay_fail = false;
        dont_climb = false;
        num_victims = 0;
        killed_victims = 0;
        aim_speed = 0;
        showReaper = true;
        arrow_obj = -1;
        arrow_time = 0;
        disable_time = 0;
        minimap = false;
        bLookAround = false;
        duration = 0;
        stored_rollbacks = 0;
        rollbacks_used = 0;
        // At most five rollbacks are offered. The minimap caps both its selection and its bar
        // count at this value.
        max_rollbacks = 5;
        rollbacklist = new ArrayList(max_rollbacks);
        tempString_init();
        level_score = 0;
        level_time = 0;
        // Time-limit levels count down from 60 seconds. All others count up from 0.
        if ((level_flags & LEVEL_HAS_TIMELIMIT) != 0)
            level_time = 60;
        level_time_str = setTimeStr(level_time);
        target_current = 0;
        // Only the three region entries get their first field marked -1.
        for (int i = 0; i < 3; i++)
            region[i][0] = -1;
        active = -1;
        camfocus2_x = aimend_x = -1;
        active_dir = 0;
        BoxALApplication.DebugOut(0, "SetupScript()");
        SetupScript();

        scrollx_target = scrolly_target = -1;

        BoxALApplication.DebugOut(0, "InitObjectLists()");
        InitObjectLists();

        BoxALApplication.DebugOut(0, "ProcessScript()");
        ProcessScript();
        BoxALApplication.DebugOut(0, "PreprocessObjects()");
        PreprocessObjects();
        SetHUDTargets();
    }

    /// <summary>
    /// Called after InitLevel to move the camera onto the player and apply the scroll. It also
    /// clears key state before play resumes.
    /// </summary>
    internal static void InitLevel2()
    {
        SetScrollToPlayer();
        Scroll();
        p.ResetKeys();
        gamemode = GMODE_RUNNING;
        BoxALApplication.DebugOut(0, "Init Level OK");
    }

    /// <summary>
    /// The default track is district + 1, so district 1 plays song 2. The danger, panic and bonus
    /// flags override this in that order of priority.
    /// </summary>
    internal static void InitLevelTune()
    {
        int song = Island.district + 2 - 1;
        if ((level_flags & LEVEL_DANGER) != 0)
            song = 7;
        else if ((level_flags & LEVEL_PANIC) != 0)
            song = 8;
        else if ((level_flags & LEVEL_BONUS) != 0)
            song = 9;
        GoGoRescue.PlayMusic(song, true);
    }

    /// <summary>
    /// Drops the large per-level map and tile data and the temp strings. Every path from here back
    /// to the island state calls it first.
    /// </summary>
    internal static void release()
    {
        maptiles = null; //no point in wasting RAM
        maptiles2 = null; //no point in wasting RAM

        mapinfo = null; //using lots of RAM!
        tileprops = null;

        tempString_release();
    }

    /// <summary>
    /// Reloads the map and repeats the full InitLevel and InitLevel2 sequence, then restarts the
    /// music.
    /// </summary>
    internal static void RestartLevel()
    {
        ReadMapArray();
        InitLevel();
        InitLevel2();
        GoGoRescue.RestartMusic();
        p.ResetKeys();
    }

    /// <summary>
    /// Stops play, swaps in the results-screen graphics, and decides the medal. It saves progress
    /// only when the new medal beats the stored one, builds every results string, and then runs the
    /// first step of updateCompletion.
    /// </summary>
    internal static void completeLevel()
    {
        GoGoRescue.game_running = false;
        p.SetSoftkeyTags(-1, -1, -1);
        GoGoRescue.clearAllButtons();

        Game.ClearRequestedGFX();
        Game.RequestListedGFX(Game.commonGFX, 0);
        Game.RequestGFX(GFX_LEVEL_END);
        Game.RequestGFX(GFX_MEDAL_ICONS);
        Game.RequestGFX(GFX_LEVEL_LIGHTS);
        Game.UnloadSurplusGFX();
        // Blocks until every requested graphic has loaded, since LoadNextGFX keeps returning true
        // while work remains.
        do
        {
        }
        while (Game.LoadNextGFX());
        BoxALApplication.diskill();

        // State 2 starts the slide-in, with the panel one full canvas width off the left edge.
        completeState = 2;
        completeX = -canvas_width;
        completeCount = 0;
        completeLights = 0;
        completeHiLite = -1;
        // These offsets centre the level-end image on the canvas.
        lc_gap_y = (canvas_height - GoGoRescue.image[GFX_LEVEL_END].getHeight()) >> 1;
        lc_gap_x = (canvas_width - GoGoRescue.image[GFX_LEVEL_END].getWidth()) >> 1;

        int earnedLevel = 0;
        int titleStr = TXT_MISSION_COMPLETE;
        int str2 = TXT_ROLLBACKSUSED;
        int str3 = 0;
        string str4 = "" + rollbacks_used;
        int fstr1 = 0;
        int fstr2 = 0;
        int fstr3 = 0;

        //medal decision
        if ((level_flags & LEVEL_TUTORIAL) != 0)
        {
            earnedLevel = 1;
            titleStr = TXT_TUTORIAL_COMPLETE;
            str2 = 0;
            str3 = TXT_WON_ROSETTE;
        }
        else
        if (quittype == QUITYPE_DIED)
        {
            titleStr = TXT_LEVEL_FAILED;
            str2 = 0;
        }
        else
        {
            if ((level_flags & LEVEL_HAS_TIMELIMIT) != 0)
                titleStr = TXT_TIME_UP;

            if ((level_flags & LEVEL_PANIC) != 0)
                titleStr = TXT_LEVEND_PANIC_COMPLETE;

            // Score levels are checked before timer levels here. A score below bronze fails the
            // level with earnedLevel 0.
            if ((level_flags & LEVEL_HAS_SCORE) != 0)
            {
                str2 = TXT_POINTS_SCORED;
                str4 = "" + level_score;
                if (level_score >= target_gold)
                {
                    earnedLevel = 4;
                    str3 = TXT_WON_GOLD;
                }
                else if (level_score >= target_silver)
                {
                    earnedLevel = 3;
                    str3 = TXT_WON_SILVER;
                }
                else if (level_score >= target_bronze)
                {
                    earnedLevel = 2;
                    str3 = TXT_WON_BRONZE;
                }
                else
                {
                    titleStr = TXT_LEVEL_FAILED;
                }
            }
            else if ((level_flags & LEVEL_HAS_TIMER) != 0)
            {
                str2 = TXT_TIME_TAKEN;
                str4 = setTimeString(level_time);
                if (level_time <= target_gold)
                {
                    earnedLevel = 4;
                    str3 = TXT_WON_GOLD;
                }
                else if (level_time <= target_silver)
                {
                    earnedLevel = 3;
                    str3 = TXT_WON_SILVER;
                }
                else
                {
                    earnedLevel = 2;
                    str3 = TXT_WON_BRONZE;
                }
            }
            else if (rollbacks_used <= target_gold)
            {
                earnedLevel = 4;
                str3 = TXT_WON_GOLD;
            }
            else if (rollbacks_used <= target_silver)
            {
                earnedLevel = 3;
                str3 = TXT_WON_SILVER;
            }
            else
            {
                earnedLevel = 2;
                str3 = TXT_WON_BRONZE;
            }
        }

        //check for failure!
        bigMedal = 0;
        bNoImprove = false;
        completeMedal = 0;
        // Progress is stored and saved only on improvement, and only then is the big medal graphic
        // for the new level loaded.
        if (earnedLevel > GoGoRescue.level_state[level_num])
        {
            GoGoRescue.level_state[level_num] = earnedLevel;
            Island.new_reward = earnedLevel;
            GoGoRescue.SD_Save();
            bigMedal = bigMedals[earnedLevel];
            Game.RequestGFX(bigMedal);
            Game.LoadNextGFX();
        }
        else
        {
            str3 = 0;
            bNoImprove = true;
            int oldLevel = GoGoRescue.level_state[level_num];
            completeMedal = smallMedals[oldLevel];
            if (completeMedal > 0)
            {
                Game.RequestGFX(completeMedal);
                Game.LoadNextGFX();
            }
            if (oldLevel >= 1)
            {
                // Picks consecutive text ids by the medal already held. For example, oldLevel 3
                // gives TXT_LEVEND_ALREADYROSETTE + 2.
                fstr1 = TXT_LEVEND_ALREADYROSETTE + oldLevel - 1; //you already have a
                if ((level_flags & LEVEL_DANGER) != 0)
                {
                    // On danger levels, bronze and silver holders get their own second line and
                    // share TXT_LEVEND_DANGER_01. A rosette or gold holder gets the general danger
                    // text.
                    if (oldLevel == 2)
                    {
                        fstr2 = TXT_LEVEND_DANGER_A;
                        fstr3 = TXT_LEVEND_DANGER_01;
                    }
                    else if (oldLevel == 3)
                    {
                        fstr2 = TXT_LEVEND_DANGER_B;
                        fstr3 = TXT_LEVEND_DANGER_01;
                    }
                    else
                    {
                        fstr2 = TXT_LEVEND_DANGER;
                        fstr3 = TXT_LEVEND_DANGER_02;
                    }
                }
                else if ((level_flags & LEVEL_BONUS) != 0)
                {
                    fstr2 = TXT_LEVEND_BONUS;
                    if (oldLevel == 4)
                        fstr3 = TXT_LEVEND_BONUS_02;
                    else if (Island.district == 5)
                        fstr3 = TXT_LEVEND_BONUS_04;
                    else if ((level_flags & LEVEL_HAS_TIMER) != 0)
                        fstr3 = TXT_LEVEND_BONUS_03;
                    else
                        fstr3 = TXT_LEVEND_BONUS_01;
                }
                else if ((level_flags & LEVEL_TUTORIAL) != 0)
                    fstr2 = TXT_LEVEND_LESSON;
                else if ((level_flags & LEVEL_PANIC) != 0)
                {
                    fstr2 = TXT_LEVEND_PANIC; //This is a panic mode level. To earn another medal, play the
                    fstr3 = TXT_LEVEND_PANIC_01;
                }
                else
                {
                    fstr2 = TXT_LEVEND_PUZZLE;
                    if (oldLevel == 4)
                        fstr3 = TXT_LEVEND_PUZZLE_02;
                    else
                        fstr3 = TXT_LEVEND_PUZZLE_01;
                }
            }
            else
                fstr3 = TXT_LEVEND_FAILED_01;
        }
        string str1 = BoxALApplication.dictionary(titleStr);
        titleLen = str1.Length;
        // There is one drop offset per title character plus one more. All start at -9999 until the
        // lights stage assigns each letter a value from titleBounce.
        titleDrop = new int[titleLen + 1];
        for (int i = 0; i <= titleLen; i++)
            titleDrop[i] = -9999;
        completeStr1 = GoGoRescue.hfont[MENUFONT].getFromString(str1);
        titleWidth = GoGoRescue.hfont[MENUFONT].getWidth(completeStr1);

        // Text id 0 means "none" for every results string, so these checks leave the matching
        // field null and drawCompletion skips it.
        if (str2 > 0)
        {
            completeStr2 = GoGoRescue.hfont[MENUFONT].getFromString(BoxALApplication.dictionary(str2) + "  " + str4);
        }
        else
        {
            completeStr2 = null;
        }
        if (str3 > 0)
        {
            completeStr3 = GoGoRescue.hfont[MENUFONT].getFromString(BoxALApplication.dictionary(str3));
        }
        else
        {
            completeStr3 = null;
        }

        completeFail1 = null;
        completeFail2 = null;
        completeFail3 = null;
        if (fstr1 > 0)
        {
            completeFail1 = GoGoRescue.hfont[SMLFONT].getFromString(BoxALApplication.dictionary(fstr1));
        }
        if (fstr2 > 0)
        {
            completeFail2 = GoGoRescue.hfont[SMLFONT].getFromString(BoxALApplication.dictionary(fstr2));
        }
        if (fstr3 > 0)
        {
            completeFail3 = new ArrayList();
            // The failure hint is wrapped at a fixed 500-pixel width, and each line is drawn on
            // its own row.
            Menus.textSplitLines(BoxALApplication.dictionary(fstr3), 500, completeFail3, 0);
        }
        updateCompletion();
    }

    /// <summary>
    /// Advances the results animation by one frame. Tick calls it whenever completeState is
    /// non-zero. The states run in order: 2 slides the panel in, 3 bounces it, 4 drops the title
    /// letters, 5 waits before the secondary text, and 6 waits for the player to continue.
    /// </summary>
    internal static void updateCompletion()
    {
        switch (completeState)
        {
            case 2:	//left to right
                completeCount++;
                // The slide takes 8 frames. On a 240-pixel canvas, frame 1 puts the panel at -210
                // and frame 8 at 0.
                completeX = -((8 - completeCount) * canvas_width / 8);
                if (completeCount == 8)
                {
                    completeCount = 0;
                    ++completeState;
                }
                break;

            case 3:	//banging on the barrier
                // The bounce table is read until an entry of 0 is found, which ends the state. The
                // table must contain a 0.
                completeX = bounce[completeCount++];
                if (completeX == 0)
                {
                    completeCount = 0;
                    ++completeState;
                }
                break;


            // Each letter starts dropping two frames after the one before it. Letter k reaches
            // bounce frame completeLights - 2k. For example, at completeLights 5, letters 2, 1 and
            // 0 are at frames 1, 3 and 5. Frames past titleBounceLen hold the letter at offset 0.
            case 4:	//lights
                ++completeLights;
                int lightPos = completeLights >> 1;
                int dropFrame = completeLights & 1;
                for (; lightPos >= 0; lightPos--)
                {
                    if (lightPos < titleLen)
                    {
                        if (dropFrame < titleBounceLen)
                            titleDrop[lightPos] = titleBounce[dropFrame];
                        else
                            titleDrop[lightPos] = 0;
                    }
                    dropFrame += 2;
                }
                // One smoke puff per frame sweeps across the title width while letters are still
                // appearing. Coordinates are shifted left 8 bits into fixed point, and the
                // addition happens before the shift, so y is (lc_gap_y + 64) << 8.
                if (completeLights < titleLen << 1)
                {
                    int smokeX = completeLights * titleWidth / (titleLen << 1) + canvas_midx - (titleWidth >> 1);
                    Effects.CreateSmokeRand(smokeX << 8, lc_gap_y + 64 << 8);
                }
                // The stage ends once every letter has finished its bounce, and in any case no
                // sooner than frame 20.
                if (completeLights > (titleLen + titleBounceLen) << 1 && completeLights > 19)
                {
                    completeState++;
                    completeCount = 0;
                }
                break;

            case 5:	//secondary text
                completeCount++;
                // The secondary text gets 21 frames, or is skipped at once when there is none. The
                // continue button then appears near the bottom-right corner.
                if (completeCount > 20 || completeStr2 == null)
                {
                    completeState++;
                    GoGoRescue.showButton(0, canvas_width - 43 - 4, canvas_height - 25 - 4);
                }
                break;
            case 6:
                {
                    completeCount++;
                    bool tappedSoftkey = ((GoGoRescue.dbkeys & GKEY_SELECT) != 0);
                    if (GoGoRescue.buttonClicked(0))
                        tappedSoftkey = true;
                    if (tappedSoftkey)
                    {
                        // The level data is released before switching to the island state.
                        release();
                        p.setGameState(GoGoRescue.GAMESTATE_ISLAND);
                    }
                    break;
                }
            default:
                completeCount++;
                break;
        }
        // From the lights stage onward, completeHiLite cycles from 0 up to MENU_HILITE_CYCLE - 1.
        if (completeState >= 4)
        {
            completeHiLite++;
            if (completeHiLite >= MENU_HILITE_CYCLE)
                completeHiLite = 0;
        }
        // Effects are processed on every results frame so the smoke keeps moving.
        Effects.ProcessAll();
    }

    /// <summary>
    /// Paints the results background as a gradient, then the medal and title. Further lines appear
    /// as completeState reaches 5 and 6. Rows are placed in 32nds of the canvas height.
    /// </summary>
    internal static void drawCompletion()
    {
        // The colour channels carry 4 extra fraction bits. Each band moves them 1/64 of the way
        // toward 4096, which is 256 after the shift. Red 192 (3072) becomes (63*3072 + 4096) >> 6
        // = 3088, or 193, so the bands lighten down the screen.
        int intensity = 192 << 4;
        int rs = 64 << 4;
        int bs = 128 << 4;

        // The band height is canvas_height/32, so this loop needs a canvas at least 32 pixels tall
        // for sy to advance.
        int sh = canvas_height >> 5;
        int sy = 0;
        do
        {
            g.setColor(intensity >> 4, rs >> 4, bs >> 4);
            intensity *= 63;
            intensity += 4096;
            intensity >>= 6;
            bs *= 63;
            bs += 4096;
            bs >>= 6;
            rs *= 63;
            rs += 4096;
            rs >>= 6;

            g.fillRect(0, sy, canvas_width, sh);
            sy += sh;
        }
        while (sy < canvas_height);
        if (completeState >= 6 && bigMedal > 0)
        {
            GoGoRescue.image[bigMedal].draw(g, canvas_width >> 1, 31 * (canvas_height >> 5), 0, Graphics.HCENTER | Graphics.BOTTOM);
        }
        GoGoRescue.hfont[MENUFONT].drawTextLine(g, completeStr1, canvas_midx, canvas_height >> 4, Graphics.HCENTER | Graphics.TOP, titleDrop, 0, titleLen + 1);
        if (completeState >= 5)
        {
            if (completeStr2 != null)
            {
                GoGoRescue.hfont[MENUFONT].drawTextLine(g, completeStr2, canvas_midx, 112 + lc_gap_y, Graphics.HCENTER | Graphics.TOP, null, 0, 0);
            }

            if (completeState >= 6)
            {
                if (bNoImprove)
                {
                    if (completeMedal > 0)
                    {
                        GoGoRescue.image[completeMedal].draw(g, canvas_midx, canvas_midy, 0, 0);
                    }
                    if (completeFail1 != null)
                    {
                        GoGoRescue.hfont[SMLFONT].drawTextLine(g, completeFail1, canvas_midx, 23 * (canvas_height >> 5), Graphics.HCENTER | Graphics.BOTTOM, null, 0, 0);
                    }
                    if (completeFail2 != null)
                    {
                        GoGoRescue.hfont[SMLFONT].drawTextLine(g, completeFail2, canvas_midx, 25 * (canvas_height >> 5), Graphics.HCENTER | Graphics.BOTTOM, null, 0, 0);
                    }
                    if (completeFail3 != null)
                    {
                        int sz = completeFail3.Count;
                        for (int i = 0; i < sz; i++)
                        {
                            GoGoRescue.hfont[SMLFONT].drawTextLine(g, (sbyte[])completeFail3[i], canvas_midx, (27 + i) * (canvas_height >> 5), Graphics.HCENTER | Graphics.BOTTOM, null, 0, 0);
                        }
                    }
                }

                // The medal text blinks, showing on three frames out of every four of
                // completeCount.
                if ((completeCount & 3) != 0 && completeStr3 != null)
                {
                    GoGoRescue.hfont[MENUFONT].drawTextLine(g, completeStr3, canvas_midx, 26 * (canvas_height >> 5), Graphics.HCENTER | Graphics.BOTTOM, null, 0, 0);
                }
            }
        }
    }

    /// <summary>
    /// Runs one frame of game logic. The results sequence and the minimap each take over the whole
    /// frame and return early. Otherwise the frame handles the overlay and look-around input, runs
    /// the script, applies shake and the level clock, updates objects when not disabled, scrolls,
    /// and checks the pause, skip and rewind buttons.
    /// </summary>
    internal static void Tick()
    {
        GoGoRescue.refresh = true;
        if (completeState != 0)
        {
            updateCompletion();
            return;
        }

        // When quittimer runs out, intro levels go straight back to the island. All other levels
        // go to the results screen.
        if (quittimer > 0)
        {
            if (--quittimer <= 0)
            {
                if ((level_flags & LEVEL_INTRO) != 0)
                {
                    release();
                    p.setGameState(GoGoRescue.GAMESTATE_ISLAND);
                    return;
                }
                else
                {
                    completeLevel();
                    return;
                }
            }
        }
        // cycle is frozen while the overlay is showing, except when the minimap is open.
        if (gamemode != GMODE_OVERLAY || minimap)
            cycle++;
        // Rewind is offered only when snapshots exist and the level is not an intro. The
        // disable-rollback flag blocks it unless the rewind cheat is on.
        bool bRewind = (stored_rollbacks > 0) && ((level_flags & LEVEL_INTRO) == 0) && (((gameflags & GFLAG_DISABLE_ROLLBACK) == 0) || (GoGoRescue.bRewindCheat == true));

        //minimap handler
        bool enterMinimap = false;
        if (!minimap && GoGoRescue.buttonClicked(5))
        {
            enterMinimap = true;
        }

        if (enterMinimap)
        {
            minimap = true;
            GoGoRescue.dbkeys = 0;
            // The minimap draws 8 pixels per map tile. The shift binds after the subtraction, so
            // the map is centred. A 240-pixel map on a 320-pixel canvas starts at -40.
            mini_scroll_w = map_x_size * 8;
            mini_scroll_h = map_y_dispsize * 8;
            mini_scroll_x = -(canvas_width - mini_scroll_w >> 1);
            mini_scroll_y = -(canvas_height - mini_scroll_h >> 1);
            mini_rollback = 0;
            mini_frame = 0;
            mini_cycle = 0;
            mini_tutor = 0;
            rb_num = stored_rollbacks;
            if (rb_num > max_rollbacks)
                rb_num = max_rollbacks;
            // The rollback bar layout spans max_rollbacks + 1 bar cells minus one gap, and rb_w is
            // half of that. With 10-pixel elements, that is (6*12 - 2) >> 1 = 35.
            if (rb_num > 0)
            {
                rb_gap = 2;
                rb_bw = GoGoRescue.image[GFX_RB_BARS].getElementWidth() + rb_gap;
                rb_bh = GoGoRescue.image[GFX_RB_BARS].getElementHeight();
                rb_y = canvas_height - 20 - rb_bh;
                rb_w = ((max_rollbacks + 1) * rb_bw - rb_gap) >> 1;
            }
            // The rewind tutorial steps through four captions on button 0. Finishing it clears
            // GFLAG_REWIND_TUTORIAL, so it is shown only once.
            if ((gameflags & GFLAG_REWIND_TUTORIAL) != 0)
            {
                mini_tutor = 1;
                Menus.initCaption(TXT_TUTOR_REWIND_1, 10);
            }
            GoGoRescue.clearAllButtons();
            if (mini_tutor > 0)
            {
                GoGoRescue.clearButton(0);
                GoGoRescue.showButton(0, canvas_midx - 21, Menus.cap_h + Menus.cap_y);
            }
            else if (bRewind)
            {
                GoGoRescue.clearButton(0);
                GoGoRescue.showButton(0, canvas_width - 43 - 4, canvas_height - 25 - 4);
                GoGoRescue.showButton(5, canvas_midx - 43 - 2, rb_y + (rb_bh >> 1) + 4);
                GoGoRescue.showButton(6, canvas_midx + 2, rb_y + (rb_bh >> 1) + 4);
            }

            // The current state is saved first, so that rewind previews can be undone.
            // mini_duration records the time on entry, for labelling how far back each snapshot
            // is.
            rollbackNow = SaveRollback();
            mini_duration = duration;
            string ts = BoxALApplication.dictionary(TXT_REWIND_NOW);
            mini_when = GoGoRescue.hfont[SMLFONT].getFromString(ts);
        }

        if (minimap)
        {
            bool exitMenus = false;
            bool cancelMinimap = false;

            bool doTutor = false;
            bool doRollback = false;
            bool doAccept = false;

            if (GoGoRescue.buttonClicked(1))
                cancelMinimap = true;
            if (GoGoRescue.buttonClicked(0))
            {
                if (mini_tutor > 0)
                    doTutor = true;
                else
                    exitMenus = true;
            }
            if (GoGoRescue.buttonClicked(6))
                doRollback = true;
            if (GoGoRescue.buttonClicked(5))
                doAccept = true;
            if (mini_tutor == 0)
            {
                // Cancelling always restores the present state through snapshot 0. Leaving with a
                // snapshot selected commits it, tells the active object, sets justRewound for two
                // frames of play, and restarts the music.
                if (exitMenus || cancelMinimap)
                {
                    GoGoRescue.dbkeys = 0;
                    minimap = false;
                    p.ResetKeys();
                    if (cancelMinimap)
                    {
                        mini_rollback = 0;
                        GetProgress(mini_rollback);
                    }
                    if (mini_rollback > 0)
                    {
                        FixRollbackLevel(mini_rollback);
                        SendMessage(active, MSG_ROLLBACK_OCCURS);
                        justRewound = 2;
                        GoGoRescue.RestartMusic();
                    }
                    // If the minimap was opened over an overlay, the overlay's previous mode is
                    // restored and the script is flagged to read it.
                    if (gamemode == GMODE_OVERLAY)
                    {
                        gamemode = oldgamemode;
                        spt_event |= EVENT_READOVERLAY;
                    }
                    SetTouchButtons();
                    return;
                }
            }
            if (doTutor && mini_tutor > 0)
            {
                mini_tutor++;
                if (mini_tutor > 4)
                {
                    mini_tutor = 0;
                    Menus.resetCaption();
                    gameflags &= ~GFLAG_REWIND_TUTORIAL;

                    GoGoRescue.clearButton(0);
                    GoGoRescue.showButton(0, canvas_width - 43 - 4, canvas_height - 25 - 4);
                    GoGoRescue.showButton(5, canvas_midx - 43 - 2, rb_y + (rb_bh >> 1) + 4);
                    GoGoRescue.showButton(6, canvas_midx + 2, rb_y + (rb_bh >> 1) + 4);
                }
                else
                {
                    Menus.initCaption(TXT_TUTOR_REWIND_1 + mini_tutor - 1, 10);
                    GoGoRescue.clearButton(0);
                    GoGoRescue.showButton(0, canvas_midx - 21, Menus.cap_h + Menus.cap_y);
                }
            }
            // mini_rollback is 0 for now, and higher values go further back. Button 5 steps back
            // in time and button 6 steps forward, both wrapping at min(stored_rollbacks,
            // max_rollbacks). With 3 stored, button 5 cycles 0, 1, 2, 3 and back to 0.
            if (bRewind && max_rollbacks > 0)
            {
                int oldrb = mini_rollback;
                if (doAccept)
                {
                    mini_rollback++;
                    if (mini_rollback > max_rollbacks || mini_rollback > stored_rollbacks)
                        mini_rollback = 0;
                }
                if (doRollback)
                {
                    mini_rollback--;
                    if (mini_rollback < 0)
                    {
                        mini_rollback = stored_rollbacks;
                        if (mini_rollback > max_rollbacks)
                            mini_rollback = max_rollbacks;
                    }
                }
                if (oldrb != mini_rollback)
                {
                    // Each change loads that snapshot for preview. The label then shows
                    // mini_duration minus the duration as it stands after loading, as a negative
                    // number of seconds.
                    GetProgress(mini_rollback);
                    SortObjects();
                    string ts;
                    if (mini_rollback == 0)
                    {
                        ts = BoxALApplication.dictionary(TXT_REWIND_NOW);
                    }
                    else
                    {
                        ts = "-" + (mini_duration - duration) + BoxALApplication.dictionary(TXT_REWIND_SECONDS);
                    }
                    mini_when = GoGoRescue.hfont[SMLFONT].getFromString(ts);
                }
            }
            //enable scroll buttons as appropriate
            scrollDirs = 0;
            if (mini_scroll_y > -4)
            {
                scrollDirs |= GKEY_UP;
                if ((GoGoRescue.keys & GKEY_DIR_UP) != 0)
                    mini_scroll_y -= 2;
            }
            if (mini_scroll_y < mini_scroll_h - canvas_height + 4)
            {
                scrollDirs |= GKEY_DOWN;
                if ((GoGoRescue.keys & GKEY_DIR_DOWN) != 0)
                    mini_scroll_y += 2;
            }
            if (mini_scroll_x > -4)
            {
                scrollDirs |= GKEY_LEFT;
                if ((GoGoRescue.keys & GKEY_DIR_LEFT) != 0)
                    mini_scroll_x -= 2;
            }
            if (mini_scroll_x < mini_scroll_w - canvas_width + 4)
            {
                scrollDirs |= GKEY_RIGHT;
                if ((GoGoRescue.keys & GKEY_DIR_RIGHT) != 0)
                    mini_scroll_x += 2;
            }
            return;
        }
        gameLSK = -1;
        gameRSK = TXT_PAUSE;
        // Input is ignored for the first 500 ms the overlay is up. After that, the select key,
        // button 0 or a tap anywhere dismisses it and returns to the previous mode.
        if (gamemode == GMODE_OVERLAY)
        {
            bool exitlooking = false;
            if (BoxALApplication.timeInMillis() - overlay_time >= 500)
            {
                if ((GoGoRescue.dbkeys & GKEY_SELECT) != 0)
                    exitlooking = true;
                if (GoGoRescue.buttonClicked(0))
                    exitlooking = true;
                if (GoGoRescue.pointTapped(0, 0, canvas_width, canvas_height))
                    exitlooking = true;
            }
            if (exitlooking)
            {
                Menus.resetCaption();
                GoGoRescue.clearButton(0);
                gamemode = oldgamemode;
                spt_event |= EVENT_READOVERLAY;
                return;
            }
            gameLSK = TXT_CONTINUE;
        }
        // Button 4 toggles look-around, which switches the camera mode and clears debounced keys
        // so the same press does nothing else.
        if (!bLookAround && GoGoRescue.buttonClicked(4))
        {
            bLookAround = true;
            cameramode = CAM_LOOKAROUND;
            GoGoRescue.dbkeys = 0;
        }
        if (bLookAround)
        {
            if (GoGoRescue.buttonClicked(4))
            {
                bLookAround = false;
                cameramode = CAM_CONSTANT;
                GoGoRescue.dbkeys = 0;
            }
            else
            {
                scrollDirs = 0;
                int cursor_keys = GoGoRescue.keys;
                int pointerMargin = GoGoRescue.image[GFX_POINTER].getElementHeight();
                // A pointer held still within one pointer-image height of an edge acts as a
                // direction key for that edge.
                if (GoGoRescue.bPtrTouching && GoGoRescue.movedX == 0 && GoGoRescue.movedY == 0)
                {
                    if ((BoxALApplication.pointerX <= pointerMargin))
                        cursor_keys |= GKEY_LEFT;
                    if (BoxALApplication.pointerX >= canvas_width - pointerMargin)
                        cursor_keys |= GKEY_RIGHT;
                    if (BoxALApplication.pointerY <= pointerMargin)
                        cursor_keys |= GKEY_UP;
                    if (BoxALApplication.pointerY >= canvas_height - pointerMargin)
                        cursor_keys |= GKEY_DOWN;
                }
                // Each direction scrolls 4 pixels per frame until the scroll limit. A drag moves
                // the view against the finger's motion, and that movement is consumed.
                if (scrolly > scroll_miny)
                {
                    scrollDirs |= GKEY_UP;
                    if ((cursor_keys & GKEY_DIR_UP) != 0)
                        scrolly -= 4;
                    if (GoGoRescue.movedY > 0)
                    {
                        scrolly -= GoGoRescue.movedY;
                        GoGoRescue.movedY = 0;
                    }
                }
                if (scrolly < scroll_maxy)
                {
                    scrollDirs |= GKEY_DOWN;
                    if ((cursor_keys & GKEY_DIR_DOWN) != 0)
                        scrolly += 4;
                    if (GoGoRescue.movedY < 0)
                    {
                        scrolly -= GoGoRescue.movedY;
                        GoGoRescue.movedY = 0;
                    }
                }
                if (scrollx > scroll_minx)
                {
                    scrollDirs |= GKEY_LEFT;
                    if ((cursor_keys & GKEY_DIR_LEFT) != 0)
                        scrollx -= 4;
                    if (GoGoRescue.movedX > 0)
                    {
                        scrollx -= GoGoRescue.movedX;
                        GoGoRescue.movedX = 0;
                    }
                }
                if (scrollx < scroll_maxx)
                {
                    scrollDirs |= GKEY_RIGHT;
                    if ((cursor_keys & GKEY_DIR_RIGHT) != 0)
                        scrollx += 4;
                    if (GoGoRescue.movedX < 0)
                    {
                        scrollx -= GoGoRescue.movedX;
                        GoGoRescue.movedX = 0;
                    }
                }
                // All keys are cleared so that gameplay ignores them while looking around.
                GoGoRescue.keys = 0;
                GoGoRescue.dbkeys = 0;
            }
        }

        // Group counting and the script run on every non-minimap frame, including during the
        // overlay and look-around.
        CountGroups();
        ProcessScript(); //the cutscene engine!




        // shake_count gives a decaying shake that alternates axes. At count 5, the next frames get
        // y 4, x 3, y 2, x 1, and then 0.
        shake_x = 0;
        shake_y = 0;
        if (shake_count > 0)
        {
            shake_count--;
            if ((shake_count & 1) == 0)
                shake_y = shake_count;
            else
                shake_x = shake_count;
        }

        // While the shake flag is set, the screen jitters 2 pixels, alternating axis by cycle
        // parity, and the device vibrates each frame.
        if ((gameflags & GFLAG_SHAKE_SCREEN) != 0)
        {
            if ((cycle & 1) == 0)
                shake_y = 2;
            else
                shake_x = 2;
            GoGoRescue.vibrate(100);
        }

        if (gamemode == GMODE_RUNNING)
        {
            if ((gameflags & GFLAG_PAUSED) == 0 && quittimer == 0)
            {
                // The level clock advances one second every 20 ticks, but only when play is not
                // paused and no quit is pending.
                if ((level_time_ticks = level_time_ticks + 1) >= 20)
                {
                    level_time_ticks = 0;
                    duration++;
                    if ((level_flags & LEVEL_HAS_TIMELIMIT) != 0)
                    {
                        level_time--;
                        // On time-limit levels, reaching 0 ends the level as completed, which
                        // gives the time-up title.
                        if (level_time == 0)
                        {
                            LeaveGame(QUITYPE_COMPLETE, false);
                        }
                    }
                    else
                    {
                        level_time++;
                        // Timer levels recheck the HUD target only once time reaches the current
                        // threshold.
                        if ((level_flags & LEVEL_HAS_TIMER) != 0 && level_time >= target_value)
                        {
                            SetHUDTargets();
                        }
                    }
                    level_time_str = setTimeStr(level_time);
                }
            }
            // While disable_time counts down, no effects, objects, platforms or collisions update.
            if (disable_time > 0)
                disable_time--;
            else
            {
                if ((GoGoRescue.dbkeys & GoGoRescue.GKEY_GAMEACTION_C) != 0)
                    CycleFiremen();

                if (justRewound > 0)
                    justRewound--;
                Effects.ProcessAll();
                // Platform counts are cleared before UpdateObjects on each frame.
                ZeroPlatformCounts();

                UpdateObjects(); //main part of the game engine!
                UpdatePlatforms();

                ObjObjCollision();
            }
        }

        Scroll();
        if (bLookAround)
        {
            gameLSK = TXT_CONTINUE;
            gameRSK = -1;
        }
        if (GoGoRescue.buttonClicked(3))
        {
            p.setGameState(GoGoRescue.GAMESTATE_GAMEPAUSED);
        }
        if ((level_flags & LEVEL_INTRO) != 0 && GoGoRescue.buttonClicked(6))
        {
            release();
            p.setGameState(GoGoRescue.GAMESTATE_ISLAND);
        }
        // The in-play rewind button is shown only while rewind is available and the game state is
        // the main game. Otherwise it is hidden.
        if (bRewind && max_rollbacks > 0 && GoGoRescue.game_state == GAMESTATE_GAME)
        {
            GoGoRescue.showButton(5, canvas_width - 94, canvas_height - 25 - 4);
            return;
        }
        GoGoRescue.clearButton(5);
    }


    /// <summary>
    /// Renders the frame in the same mode order as Tick: results screen, minimap, then normal play.
    /// Normal play draws tiles, objects, touch icons, the look-around frame, the HUD, the pointer
    /// arrow, captions and intro bars.
    /// </summary>
    internal static void Draw()
    {
        if (completeState != 0)
        {
            drawCompletion();
            return;
        }

        if (minimap)
        {
            DrawMiniMapToScreen(mini_scroll_x, mini_scroll_y);
            DisplayScrollArrows();
            DrawRewindOverlay();
            return;
        }

        // Objects are sorted before drawing on every frame.
        SortObjects();
        DisplayTiles();
        DisplayObjects();
        if (BoxALApplication.bEnableTouch)
            DisplayTouchIcons();
        if (bLookAround)
        {
            // Frame 0 goes at the centre, and frames 1 to 4 go into the four corners, inset by the
            // element height.
            int corner = GoGoRescue.image[GFX_LOOK_AROUND].getElementHeight();
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, canvas_midx, canvas_midy, 0, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, corner, corner, 1, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, canvas_width - corner, corner, 2, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, corner, canvas_height - corner, 3, 0);
            GoGoRescue.image[GFX_LOOK_AROUND].draw(g, canvas_width - corner, canvas_height - corner, 4, 0);
            DisplayScrollArrows();
        }

        DisplayHUD();

        if ((gameflags & GFLAG_DISABLE_EVERYTHING) == 0)
        {
            if (arrow_time > 0)
            {
                arrow_time--;
                // Object positions are fixed point with 8 fraction bits. The arrow bobs by
                // arrow_time & 7 pixels as it counts down.
                int hx = (obj[arrow_obj][OBJ_X] >> 8) - scrollx;
                int hy = (obj[arrow_obj][OBJ_Y] >> 8) - scrolly + (arrow_time & 7);
                GoGoRescue.image[GFX_POINTER].drawimage(g, hx, hy, 0, 0);
            }
            // Outside the overlay, a caption is drawn only while spt_caption is set. In the
            // overlay it is always drawn.
            if (gamemode != GMODE_OVERLAY && spt_caption != -1)
                Menus.displayCaption();
            if (gamemode == GMODE_OVERLAY)
                Menus.displayCaption();
        }
        // Intro levels get 64-pixel bars at the top and bottom, edged with a border image created
        // on first use and tiled across the width.
        if ((level_flags & LEVEL_INTRO) != 0)
        {
            int height = 64;
            g.setColor(ALPHA);
            g.fillRect(0, 0, canvas_width, height);
            g.fillRect(0, canvas_height - height, canvas_width, height);
            if (GoGoRescue.image[GFX_INTRO_BORDER] == null)
            {
                GoGoRescue.image[GFX_INTRO_BORDER] = BoxImage.createBoxImage(180, 0x4000);
                GoGoRescue.image[GFX_INTRO_BORDER].finalise();
            }
            int width = GoGoRescue.image[GFX_INTRO_BORDER].getWidth();
            for (int x = 0; x <= canvas_width; x += width)
            {
                GoGoRescue.image[GFX_INTRO_BORDER].drawimage(g, x, height, 0, Graphics.BOTTOM);
                GoGoRescue.image[GFX_INTRO_BORDER].drawimage(g, x, canvas_height - height, 0, 1024);
            }
            // ripplePos steps down from 11 to 0 and wraps, driving the 12-step ripple over the
            // district title.
            if (--ripplePos < 0)
                ripplePos = 11;
            GoGoRescue.hfont[SMLFONT].drawTextLine(g, (sbyte[])introStr[0], canvas_midx, 0, Graphics.HCENTER | Graphics.TOP, null, 0, 0);
            GoGoRescue.hfont[MENUFONT].drawTextLine(g, introTitle, canvas_midx, height >> 1, Graphics.HCENTER, introRipple, ripplePos, 12);
        }
    }

    /// <summary>
    /// Resets the clip before drawing, so earlier clipping cannot cut the caption.
    /// </summary>
    internal static void DisplaySmallCaption(string str, int x, int y)
    {
        SetGameWindow();
        GoGoRescue.hfont[SMLFONT].drawString(g, str, x, y, 0);
    }
} /* END CLASS DECL GamePlay*/
