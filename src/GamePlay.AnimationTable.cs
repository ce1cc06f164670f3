public partial class GamePlay
{
    // The animation table, read by Anim_Update: one frame record
    // {gfx, frame, xoff, yoff, duration} showing frame 0 of the owner's graphic
    // standing on its feet (16 pixels tall),
    // then an ANIMCMD_*. Most sequences hold; the ones the code waits on end,
    // raise a flag or pass on (ANIMCMD_JUMP) to the move that follows them.
    static GamePlay()
    {
        // first[k] opens the run of sequences drawn with gfx[k], and each run ends where the next
        // begins. The last entry (ANIMSEQ_ARROW_LEFT + 1) only closes the final run, so first has
        // one entry more than gfx. The ids must ascend, or a run gets no records. Sequences
        // outside every run stay null.
        int[] first = { ANIMSEQ_FIREMAN_IDLE, ANIMSEQ_TWONK_IDLE, ANIMSEQ_SCREEB_IDLE, ANIMSEQ_FUNZEE_IDLE,
            ANIMSEQ_FIREBABY_FALL, ANIMSEQ_COIN_IDLE, ANIMSEQ_PACHINKO_IDLE, ANIMSEQ_ROBOT_IDLE,
            ANIMSEQ_EXTINGUISHER_IDLE, ANIMSEQ_BOMB_IDLE, ANIMSEQ_STICKYBOMB_IDLE, ANIMSEQ_CHEMICALS_IDLE,
            ANIMSEQ_DOORKEY_IDLE, ANIMSEQ_MINE_IDLE, ANIMSEQ_BOUNCY_MATT_IDLE, ANIMSEQ_SAFETY_MATT_IDLE,
            ANIMSEQ_SWITCH_HOLD_IDLE, ANIMSEQ_SHUTTER_HORI_CLOSED, ANIMSEQ_SHUTTER_HORI_R_CLOSED,
            ANIMSEQ_SHUTTER_VERT_CLOSED, ANIMSEQ_DOOR_CLOSED, ANIMSEQ_TELEPORT_CLOSED, ANIMSEQ_FIRE_IDLE,
            ANIMSEQ_EXIT_IDLE, ANIMSEQ_MISC_EXPLOSION, ANIMSEQ_MISC_EXPLOSION_SMALL, ANIMSEQ_MISC_TRANSPORTER,
            ANIMSEQ_MISC_SMOKE, ANIMSEQ_MISC_SPARK, ANIMSEQ_MISC_DEBRIS_GLASS, ANIMSEQ_MISC_DEBRIS_WALL,
            ANIMSEQ_ARROW_UP, ANIMSEQ_ARROW_LEFT + 1 };
        int[] gfx = { GFX_FIREMAN, GFX_TWONK, GFX_SCREEB, GFX_FUNZEE,
            GFX_FIRE, GFX_COIN, GFX_PACHINKO, GFX_ROBOT,
            GFX_EXTINGUISHER, GFX_BOMB, GFX_STICKY_BOMB, GFX_CHEMICALS,
            GFX_DOORKEY, GFX_MINE, GFX_BOUNCY_MATT, GFX_SAFETY_MATT,
            GFX_SWITCHES, GFX_SHUTTER_HORI, GFX_SHUTTER_HORI_R,
            GFX_SHUTTER_VERT, GFX_DOOR, GFX_ELEVATOR, GFX_FIRE,
            GFX_EXIT, GFX_EXPLOSION, GFX_EXPLOSION_SMALL, GFX_ELEVATOR,
            GFX_SMOKE, GFX_IMPACT, GFX_DEBRIS_GLASS, GFX_DEBRIS_CONCRETE,
            GFX_POINTER };
        // ANIMSEQ_ARROW_LEFT is the highest sequence id.
        animseq = new short[ANIMSEQ_ARROW_LEFT + 1][];
        for (int k = 0; k < gfx.Length; k++)
        {
            for (int s = first[k]; s < first[k + 1]; s++)
                animseq[s] = new short[] { (short)gfx[k], 0, 0, -16, 8, ANIMCMD_HOLD };
        }

        int[] ends = { ANIMSEQ_TWONK_SAVED_EXIT, ANIMSEQ_SCREEB_SAVED_EXIT, ANIMSEQ_FUNZEE_SAVED_EXIT,
            ANIMSEQ_COIN_COLLECT, ANIMSEQ_DOOR_OPENS, ANIMSEQ_FIRE_DIE };
        // SetAnimTail copies only the graphic from the existing record, so these calls must come
        // after the fill loop; a sequence left null there would throw. A later call on the same
        // sequence replaces an earlier tail.
        foreach (int s in ends)
            SetAnimTail(s, ANIMCMD_END);

        int[] deaths = { ANIMSEQ_FIREMAN_DIE_FALL, ANIMSEQ_TWONK_DEATH_DROPPED, ANIMSEQ_SCREEB_DEATH_DROPPED,
            ANIMSEQ_FUNZEE_DEATH_DROPPED };
        foreach (int s in deaths)
        {
            // Each death base covers four consecutive sequences, s to s + 3.
            for (int d = 0; d < 4; d++)
                SetAnimTail(s + d, ANIMCMD_SET_FLAG, ANIMFLAG_DEATH_REMOVAL, ANIMCMD_HOLD);
        }
        SetAnimTail(ANIMSEQ_ROBOT_DEATH, ANIMCMD_SET_FLAG, ANIMFLAG_DEATH_REMOVAL, ANIMCMD_HOLD);
        SetAnimTail(ANIMSEQ_TELEPORT_OPENING, ANIMCMD_SET_FLAG, ANIMFLAG_TRIGGER, ANIMCMD_HOLD);

        // {from, to}: a passing move goes on to the next one
        int[] next = { ANIMSEQ_FIREMAN_WAKEUP, ANIMSEQ_FIREMAN_IDLE, ANIMSEQ_FIREMAN_THROW, ANIMSEQ_FIREMAN_IDLE,
            ANIMSEQ_FIREMAN_READY_THROW, ANIMSEQ_FIREMAN_AIM_IDLE, ANIMSEQ_FIREMAN_RETURN_TO_CARRY, ANIMSEQ_FIREMAN_CARRY_IDLE,
            ANIMSEQ_FIREMAN_RUN_TURN, ANIMSEQ_FIREMAN_RUN, ANIMSEQ_FIREMAN_TURN_FIRE, ANIMSEQ_FIREMAN_IDLE,
            ANIMSEQ_FIREMAN_PICKUP, ANIMSEQ_FIREMAN_CARRY_IDLE, ANIMSEQ_FIREMAN_DROP, ANIMSEQ_FIREMAN_IDLE,
            ANIMSEQ_FUNZEE_PICKUP, ANIMSEQ_FUNZEE_CARRY_IDLE, ANIMSEQ_FUNZEE_DROP, ANIMSEQ_FUNZEE_IDLE,
            ANIMSEQ_FIRE_GLOAT, ANIMSEQ_FIRE_IDLE, ANIMSEQ_FIRE_BARK, ANIMSEQ_FIRE_IDLE,
            ANIMSEQ_FIRE_EAT, ANIMSEQ_FIRE_IDLE, ANIMSEQ_EXIT_OPEN, ANIMSEQ_EXIT_IDLE };
        // The entries are read in pairs, so next must keep an even length: FIREMAN_WAKEUP, for
        // one, passes on to FIREMAN_IDLE.
        for (int k = 0; k < next.Length; k += 2)
            SetAnimTail(next[k], ANIMCMD_JUMP, next[k + 1]);

        // carried things: picked up, readied and returned go on to carried or aimed idle
        int[] carried = { ANIMSEQ_TWONK_IDLE, ANIMSEQ_SCREEB_IDLE, ANIMSEQ_FUNZEE_IDLE, ANIMSEQ_PACHINKO_IDLE,
            ANIMSEQ_EXTINGUISHER_IDLE, ANIMSEQ_BOMB_IDLE, ANIMSEQ_STICKYBOMB_IDLE, ANIMSEQ_CHEMICALS_IDLE,
            ANIMSEQ_DOORKEY_IDLE };
        foreach (int b in carried)
        {
            // The ANIM_* offsets count from each thing's idle sequence.
            SetAnimTail(b + ANIM_PICKED_UP, ANIMCMD_JUMP, b + ANIM_CARRIED_IDLE);
            SetAnimTail(b + ANIM_READY_THROWN, ANIMCMD_JUMP, b + ANIM_AIMED_IDLE);
            SetAnimTail(b + ANIM_RETURN_TO_CARRIED, ANIMCMD_JUMP, b + ANIM_CARRIED_IDLE);
        }
        // Only the first three carried entries (TWONK, SCREEB, FUNZEE) get the turn tails, and
        // both turns go on to walking.
        for (int k = 0; k < 3; k++)
        {
            SetAnimTail(carried[k] + ANIM_TURN_LEDGE, ANIMCMD_JUMP, carried[k] + ANIM_WALK);
            SetAnimTail(carried[k] + ANIM_TURN_FIRE, ANIMCMD_JUMP, carried[k] + ANIM_WALK);
        }
    }

    /// <summary>
    /// Builds a fresh record of 5 + tail.Length shorts. It keeps the graphic, sets frame and xoff
    /// to 0, yoff to -16 and duration to 8, then appends the tail; (JUMP, to) gives 7 shorts. Each
    /// tail value is cut to 16 bits.
    /// </summary>
    static internal void SetAnimTail(int seq, params int[] tail)
    {
        short[] a = new short[5 + tail.Length];
        a[0] = animseq[seq][0];
        a[3] = -16;
        a[4] = 8;
        for (int i = 0; i < tail.Length; i++)
            a[5 + i] = (short)tail[i];
        animseq[seq] = a;
    }

    // Next decoded byte of RLE channel `stream` (0 reads RLEdis, 1-2 the buffers
    // given to SetupRLEDecomp). The data is a list of byte pairs (count, value):
    // `count` (1..255) copies of `value`.
    static internal int ReadRLEVal(int stream)
    {
        // A new (count, value) pair is fetched only when the current run is used up. The count is
        // read before the value.
        if (rle_run_cnt[stream] == 0)
        {
            // Buffer bytes are masked to 0..255, so a count byte 0xC8 gives a run of 200. The pair
            // (3, 7) returns 7 three times.
            rle_run_cnt[stream] = (stream == 0) ? RLEdis.read() : rle_buf[stream][rle_off[stream]++] & 0xFF;
            rle_run_val[stream] = (stream == 0) ? RLEdis.read() : rle_buf[stream][rle_off[stream]++] & 0xFF;
        }
        rle_run_cnt[stream]--;
        return rle_run_val[stream];
    }

    // Shows touch bubble `id` by object `a` this frame: BUBPOS_POSITIVE in front of it,
    // BUBPOS_NEGATIVE behind it, BUBPOS_USEOBJECT above it, BUBPOS_EXACT on it.
    static internal void showBubble(int id, int a, int posMode)
    {
        // Object coordinates are 8.8 fixed point: >> 8 gives pixels, and subtracting the scroll
        // gives the screen position.
        int x = (obj[a][OBJ_X] >> 8) - scrollx;
        int y = (obj[a][OBJ_Y] >> 8) - scrolly;
        // The front is the facing side: 28 pixels to the right, or to the left when the object is
        // flipped.
        int dx = ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0) ? -28 : 28;
        switch (posMode)
        {
            case BUBPOS_POSITIVE:
                x += dx;
                y -= 20;
                break;
            case BUBPOS_NEGATIVE:
                x -= dx;
                y -= 20;
                break;
            case BUBPOS_USEOBJECT:
                y -= 48;
                break;
        }
        bubbleX[id] = x;
        bubbleY[id] = y;
        bubbleState[id] |= BUBFLAG_SHOWME;
    }

    // Whether bubble `id` was tapped this frame (checkBubble sets the flag).
    static internal bool bubbleTapped(int id)
    {
        return (bubbleState[id] & BUBFLAG_TAPPED) != 0;
    }

    // The level script. script[] holds words; a word below SPT_END creates an object
    // of that OBJTYPE_*, the others are SPT_* commands. Operands follow their word:
    //   type x y grp               AddObject at pixel x, y (y = feet), OBJ_GROUP grp; becomes spt_lastobj
    //   SPT_END                    stop here
    //   SPT_JUMP i, SPT_CALL i, SPT_RETURN
    //   SPT_LOOP n ... SPT_ENDLOOP run the words between n times
    //   SPT_PAUSE n                wait n frames
    //   SPT_TASK t i k n (g m a)*n task slot t: once, for each of the n (1..3) conditions, group g
    //                              has message bits m (a = MSGTYPE_ANY: one object had them, MSGTYPE_ALL:
    //                              all), jump (k = TASKDEF_JUMP) or call (TASKDEF_CALL) to i
    //   SPT_REMOVETASK t
    //   SPT_WAITFOR g m a          wait for that condition
    //   SPT_WAITEVENT e            wait for EVENT_* bits e
    //   SPT_SETSTATE s a           SetObjectState(last object, s, a)
    //   SPT_SETOBJFLAG b           OBJ_FLAGS |= 1 << b
    //   SPT_CLROBJFLAG b           OBJ_FLAGS &= ~(1 << b)
    //   SPT_KILL_OBJECT            OBJFLAG_KILL
    //   SPT_GRP_SETSTATE g s a, SPT_GRP_SETOBJFLAG g b, SPT_GRP_CLROBJFLAG g b, SPT_KILL_GROUP g
    //                              the same for every object of group g
    //   SPT_LINK_TO_LAST_OBJ       OBJ_TARGET of the last object = the object made before it
    //   SPT_START_ANIM a           SetAnimation(last object, a)
    //   SPT_SETOBJTIMER t          OBJ_TIMER of the last object
    //   SPT_SETGAMEFLAG f, SPT_CLRGAMEFLAG f
    //   SPT_MISSION_COMPLETE, SPT_MISSION_FAILED
    //   SPT_GRP_FAILIFKILLED g     mission failed if group g has no object left
    //   SPT_SHAKE n                shake the screen n frames
    //   SPT_OVERLAY t, SPT_OVERLAY_HIGH t   overlay text t, wait until it is read
    //   SPT_CAPTION t, SPT_CAPTION_HIGH t   caption text t (-1 removes it)
    //   SPT_SET_REGION r x1 y1 x2 y2 (pixels), SPT_REMOVE_REGION r
    //   SPT_PLAY sfx, SPT_CHECK_TASKS
    //   SPT_NUM_ROLLBACKS n, SPT_NUM_VICTIMS n, SPT_ADD_SCORE n, SPT_SET_GAME_TIME secs
    //   SPT_TARGETS gold silver bronze (bronze -1 = none)
    static internal void ProcessScript()
    {
        CheckJump();
        // spt_timer 0 means no timer. EVENT_TIMER is raised on the call that counts it down to 0.
        if (spt_timer > 0 && --spt_timer == 0)
            spt_event |= EVENT_TIMER;
        // While waiting, nothing else runs. The awaited bits are cleared once seen, so the same
        // event cannot end the next wait.
        if (spt_waitevent != 0)
        {
            if ((spt_event & spt_waitevent) == 0)
                return;
            spt_event &= (short)~spt_waitevent;
            spt_waitevent = 0;
        }

        while (true)
        {
            int op = script[spt_index++];
            if (op < SPT_END)
            {
                // Script positions are whole pixels shifted into 8.8 fixed point: x 40 becomes
                // 10240.
                int i = AddObject(op, script[spt_index] << 8, script[spt_index + 1] << 8);
                obj[i][OBJ_GROUP] = script[spt_index + 2];
                spt_index += 3;
                // The previous last object is kept for SPT_LINK_TO_LAST_OBJ.
                spt_second2lastobj = spt_lastobj;
                spt_lastobj = (short)i;
                continue;
            }
            switch (op)
            {
                case SPT_END:
                    // The index stays on SPT_END, so every later call stops here again.
                    spt_index--;
                    return;
                case SPT_JUMP:
                    spt_index = script[spt_index];
                    break;
                case SPT_CALL:
                    spt_stackedevent[spt_stack_level] = 0;
                    // The return address is past the operand. Calls and loops share spt_stack, so
                    // they must nest: a RETURN inside an unfinished loop pops the loop's entry.
                    spt_stack[spt_stack_level++] = (short)(spt_index + 1);
                    spt_index = script[spt_index];
                    break;
                case SPT_RETURN:
                    // A wait stored for the caller's frame resumes before anything else runs.
                    spt_index = spt_stack[--spt_stack_level];
                    spt_waitevent = spt_stackedevent[spt_stack_level];
                    if (spt_waitevent != 0)
                        return;
                    break;
                case SPT_LOOP:
                    // The count and the start of the body share one stack level. The body runs
                    // before the count is tested: n = 3 runs it three times, and n of 0 or 1 runs
                    // it once.
                    spt_loop_count[spt_stack_level] = script[spt_index++];
                    spt_stack[spt_stack_level++] = spt_index;
                    break;
                case SPT_ENDLOOP:
                    if (--spt_loop_count[spt_stack_level - 1] > 0)
                        spt_index = spt_stack[spt_stack_level - 1];
                    else
                        spt_stack_level--;
                    break;
                case SPT_PAUSE:
                    spt_timer = script[spt_index++];
                    // The old EVENT_TIMER is cleared so it cannot end the pause at once. n must be
                    // 1 or more: with 0 the timer never counts down and EVENT_TIMER never comes.
                    spt_event &= ~EVENT_TIMER;
                    spt_waitevent = EVENT_TIMER;
                    return;
                case SPT_TASK:
                    {
                        // The 3n condition words are copied in script order from TASK_1_GROUP, so
                        // the TASK_1_* offsets must follow the script's (g m a) order.
                        short[] t = tasks[script[spt_index++]];
                        t[TASK_CALL] = script[spt_index++];
                        t[TASK_FRAG] = script[spt_index++];
                        int n = script[spt_index++];
                        for (int c = 0; c < n * 3; c++)
                            t[TASK_1_GROUP + c] = script[spt_index++];
                        // The count is written last. A task with no conditions is inactive.
                        t[TASK_NUM_CONDITIONS] = (short)n;
                    }
                    break;
                case SPT_REMOVETASK:
                    tasks[script[spt_index++]][TASK_NUM_CONDITIONS] = 0;
                    break;
                case SPT_WAITFOR:
                    waitfor_grp = script[spt_index++];
                    waitfor_msg = script[spt_index++];
                    waitfor_all = script[spt_index++];
                    // Checks at once so a condition already met raises EVENT_WAITFOR; the wait
                    // still ends on the next call.
                    spt_waitevent = EVENT_WAITFOR;
                    CheckTasks();
                    return;
                case SPT_WAITEVENT:
                    spt_waitevent = script[spt_index++];
                    return;
                case SPT_SETSTATE:
                case SPT_GRP_SETSTATE:
                case SPT_SETOBJFLAG:
                case SPT_GRP_SETOBJFLAG:
                case SPT_CLROBJFLAG:
                case SPT_GRP_CLROBJFLAG:
                case SPT_KILL_OBJECT:
                case SPT_KILL_GROUP:
                    {
                        // the group forms are the odd words
                        int grp = ((op & 1) != 0) ? script[spt_index++] : -1;
                        int v1 = (op < SPT_KILL_OBJECT) ? script[spt_index++] : 0;
                        int v2 = ((op & ~1) == SPT_SETSTATE) ? script[spt_index++] : 0;
                        SptObjects(op & ~1, grp, v1, v2);
                    }
                    break;
                case SPT_LINK_TO_LAST_OBJ:
                    // OBJ_TARGET gets the object created just before the last one.
                    obj[spt_lastobj][OBJ_TARGET] = spt_second2lastobj;
                    break;
                case SPT_START_ANIM:
                    SetAnimation(spt_lastobj, script[spt_index++]);
                    break;
                case SPT_SETOBJTIMER:
                    obj[spt_lastobj][OBJ_TIMER] = script[spt_index++];
                    break;
                case SPT_SETGAMEFLAG:
                    gameflags |= script[spt_index++];
                    break;
                case SPT_CLRGAMEFLAG:
                    gameflags &= (short)~script[spt_index++];
                    break;
                case SPT_MISSION_COMPLETE:
                    LeaveGame(QUITYPE_COMPLETE, true);
                    break;
                case SPT_MISSION_FAILED:
                    LeaveGame(QUITYPE_DIED, false);
                    break;
                case SPT_GRP_FAILIFKILLED:
                    // groupcount holds what CountGroups last counted.
                    if (groupcount[script[spt_index++]] == 0)
                        LeaveGame(QUITYPE_DIED, false);
                    break;
                case SPT_SHAKE:
                    shake_count = script[spt_index++];
                    break;
                case SPT_OVERLAY:
                case SPT_OVERLAY_HIGH:
                    overlay_text = script[spt_index++];
                    overlay_high = op == SPT_OVERLAY_HIGH;
                    // Returns, ending this call's run on the overlay.
                    SetupOverlayText(overlay_high ? CAPTION_HIGH : CAPTION_MIDSCREEN);
                    return;
                case SPT_CAPTION:
                case SPT_CAPTION_HIGH:
                    spt_caption = script[spt_index++];
                    spt_caption_high = op == SPT_CAPTION_HIGH;
                    Menus.initCaption(spt_caption, spt_caption_high ? CAPTION_HIGH : CAPTION_LOW);
                    break;
                case SPT_SET_REGION:
                    {
                        short[] r = region[script[spt_index++]];
                        for (int k = 0; k < 4; k++)
                            r[k] = script[spt_index++];
                        // All regions are recomputed after each change.
                        SetAllRegions();
                    }
                    break;
                case SPT_REMOVE_REGION:
                    // A first coordinate of -1 marks the region removed.
                    region[script[spt_index++]][0] = -1;
                    break;
                case SPT_PLAY:
                    GoGoRescue.PlaySFX(script[spt_index++]);
                    break;
                case SPT_CHECK_TASKS:
                    CheckTasks();
                    break;
                case SPT_NUM_ROLLBACKS:
                    SetMaxRollbacks(script[spt_index++]);
                    break;
                case SPT_NUM_VICTIMS:
                    num_victims = script[spt_index++];
                    break;
                case SPT_ADD_SCORE:
                    addScore(script[spt_index++]);
                    break;
                case SPT_SET_GAME_TIME:
                    level_time = script[spt_index++];
                    level_time_str = setTimeStr(level_time);
                    break;
                case SPT_TARGETS:
                    target_gold = script[spt_index];
                    target_silver = script[spt_index + 1];
                    target_bronze = (script[spt_index + 2] < 0) ? TARGET_ROLLBACK_BRONZE : script[spt_index + 2];
                    spt_index += 3;
                    break;
                default:
                    // unknown word: the script stops here
                    gameflags |= GFLAG_SCRIPT_ERROR;
                    // The index stays on the unknown word, so later calls stop there too.
                    spt_index--;
                    return;
            }
        }
    }

    // A script object command (SPT_SETSTATE, SPT_SETOBJFLAG, SPT_CLROBJFLAG, SPT_KILL_OBJECT)
    // on the last created object (grp < 0) or on every live object of group grp.
    static internal void SptObjects(int op, int grp, int v1, int v2)
    {
        // Walks the active list, then the inactive one. With grp < 0, only spt_lastobj matches. A
        // kill only sets OBJFLAG_KILL. For the flag commands, v1 is a bit index from 0 to 31.
        for (int l = 0; l < 2; l++)
        {
            for (int i = (l == 0) ? actlist : inactlist; i != -1; i = obj[i][OBJ_NEXT])
            {
                if ((grp < 0) ? i != spt_lastobj : obj[i][OBJ_GROUP] != grp)
                    continue;
                switch (op)
                {
                    case SPT_SETSTATE:
                        SetObjectState(i, v1, v2);
                        break;
                    case SPT_SETOBJFLAG:
                        obj[i][OBJ_FLAGS] |= 1 << v1;
                        break;
                    case SPT_CLROBJFLAG:
                        obj[i][OBJ_FLAGS] &= ~(1 << v1);
                        break;
                    default:
                        obj[i][OBJ_FLAGS] |= OBJFLAG_KILL;
                        break;
                }
            }
        }
    }

    // After the script has made the level's objects: they settle on the floor and
    // get their regions, the groups are counted and the message queues start empty.
    static internal void PreprocessObjects()
    {
        // Only active objects settle.
        for (int i = actlist; i != -1; i = obj[i][OBJ_NEXT])
        {
            if ((obj[i][OBJ_FLAGS] & OBJFLAG_SETTLE) != 0)
                SettleObj(i);
        }
        SetAllRegions();
        CountGroups();
        // Clears the messages raised while the objects were made, so no task fires on them.
        for (int g = 0; g < MAX_NUM_GROUPS; g++)
            messages[g][MSGTYPE_ANY] = messages[g][MSGTYPE_ALL] = 0;
    }

    // Queues the jump of every task whose conditions all hold (then drops the task),
    // and raises EVENT_WAITFOR when the script waits for a condition that holds.
    // A condition is group, message bits and the messages column (MSGTYPE_ANY/ALL).
    static internal void CheckTasks()
    {
        for (int t = 0; t < MAX_NUM_TASKS; t++)
        {
            short[] task = tasks[t];
            int n = task[TASK_NUM_CONDITIONS];
            if (n == 0)
                continue;
            int c = 0;
            // Stops at the first condition that fails; all n conditions must hold.
            while (c < n && (messages[task[TASK_1_GROUP + c * 3]][task[TASK_1_ALL + c * 3]] & task[TASK_1_MSG + c * 3]) != 0)
                c++;
            if (c == n)
            {
                // The task is cleared before StoreJump, so it fires only once. The jump is queued
                // here, not taken.
                task[TASK_NUM_CONDITIONS] = 0;
                StoreJump(task[TASK_CALL], task[TASK_FRAG]);
            }
        }
        if (spt_waitevent == EVENT_WAITFOR && (messages[waitfor_grp][waitfor_all] & waitfor_msg) != 0)
            spt_event |= EVENT_WAITFOR;
    }

    // Number of live (active and inactive) objects in each OBJ_GROUP.
    static internal void CountGroups()
    {
        for (int g = 0; g < MAX_NUM_GROUPS; g++)
            groupcount[g] = 0;
        for (int l = 0; l < 2; l++)
        {
            for (int i = (l == 0) ? actlist : inactlist; i != -1; i = obj[i][OBJ_NEXT])
                groupcount[obj[i][OBJ_GROUP]]++;
        }
    }
}
