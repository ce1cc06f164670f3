/*
 * Runs one frame of normal play for every object on the active list, which is a singly linked
 * chain through OBJ_NEXT starting at actlist and ending at -1. A first pass unlinks objects
 * flagged OBJFLAG_KILL. If the game is paused it stops there. Otherwise a tap can switch the
 * active fireman, and a second pass updates each object: its animation, then carried handling or
 * per-type logic, then the fuse countdown for activated bombs. Positions and speeds are fixed
 * point with 8 fractional bits (256 = one pixel), and objects share the obj rows, active,
 * gameflags and the camfocus2 fields.
 */
using System;

/// <summary>
/// ***************************************
/// Game Play Module
/// ***************************************
/// </summary>

public partial class GamePlay
{
    /// <summary>
    /// Normal play mode - Update all objects
    /// </summary>
    internal static void UpdateObjects()
    {
        // Any object updated later in this pass may overwrite the secondary focus with its own
        // position, so the last writer in list order wins; -1 stays only if none writes.
        camfocus2_x = camfocus2_y = -1;
            // don't change camera focus by default

        // remove deleted objects first
        int a, a_prev;
        // The next index is read before RemoveObject, so the walk does not depend on the removed
        // entry's link; objects flagged KILL during this frame are removed at the start of the
        // next call.
        for (a = actlist; a != -1; a = a_prev)
        {
            a_prev = obj[a][OBJ_NEXT];
            if ((obj[a][OBJ_FLAGS] & OBJFLAG_KILL) != 0)
            {
                RemoveObject(a);
            }
        }
        // While paused, pending deletions still happen, but taps, animations and object logic are
        // all skipped.
        if ((gameflags & GFLAG_PAUSED) != 0)
        {
            return;
        }
        // if user tapped on a fireman, make him the active one

        if (GoGoRescue.tapX >= 0 && GoGoRescue.tapY >= 0 &&
            (gameflags & GFLAG_DARWIN_EXITING) == 0)
        {
            // A negative tap coordinate means no tap. Taps are ignored while a darwin is exiting,
            // and only living, non-comatose firemen other than the current one qualify.
            for (a = actlist; a != -1; a = obj[a][OBJ_NEXT])
            {
                if (obj[a][OBJ_TYPE] == OBJTYPE_FIREMAN  &&  a != active)
                {
                    int state = obj[a][OBJ_STATE];
                    if (state < STATE_DEAD  &&  state != STATE_COMATOSE)
                    {
                        // The fixed-point position is shifted to pixels and the tap is moved into
                        // world space by adding the scroll. The hit box is 16 px either side and
                        // up to 48 px above the object's position, e.g. tapX 90, scrollx 20,
                        // fireman at 100 px gives dx 10, inside.
                        int dx = GoGoRescue.tapX - (obj[a][OBJ_X] >> 8) + scrollx;
                        int dy = GoGoRescue.tapY - (obj[a][OBJ_Y] >> 8) + scrolly;
                        if (dx >= -16  && dx <= 16  &&  dy >= -48  &&  dy <= 0)
                        {
                            // The loop does not stop on a hit, so overlapping firemen each get the
                            // focus message and the last match in list order ends up active.
                            arrow_time = 16;
                            arrow_obj = a;
                            active = a;
                            // A flipped sprite faces left (-1); otherwise the active direction is
                            // +1.
                            active_dir = ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0) ? -1 : +1;
                            SendMessage(active, MSG_CONTROL_FOCUS);
                        }
                    }
                }
            }
        }

        // update rest of objects one by one
        for (a = actlist; a != -1; a = obj[a][OBJ_NEXT])
        {
            // While a darwin is exiting, everything not itself exiting or marked DONTFREEZE is
            // skipped completely, including its animation and the bomb fuse countdown below.
            if ((gameflags & GFLAG_DARWIN_EXITING) != 0  &&  obj[a][OBJ_STATE] != STATE_EXITING  &&
                (obj[a][OBJ_FLAGS] & OBJFLAG_DONTFREEZE) == 0)
            {
                continue;
            }
            // Animation stepping is chosen per type through Game.obj_props, not per object.
            if ((Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_FLAGS] & OBJFLAG_USE_ANIMS) != 0)
            {
                Anim_Update(a);
            }
            // BOUNCED is cleared before this object's update, so the bit never carries over from
            // the previous frame.
            obj[a][OBJ_FLAGS] = obj[a][OBJ_FLAGS] & (~OBJFLAG_BOUNCED);

            // Carried objects skip both the catch-flag handling and the per-type switch below, but
            // still reach the fuse countdown at the end.
            if (obj[a][OBJ_STATE] == STATE_CARRIED)
            {
                UpdateCarriedObject(a);
            }
            else
            {
                // DONT_CATCH_ME lasts only while the object is flying and still near its
                // OBJ_TARGET. It is dropped once it lands or gets 16 px apart horizontally or 32
                // px vertically, e.g. dx 10 and dy 40 clears it.
                if ((obj[a][OBJ_FLAGS] & OBJFLAG_DONT_CATCH_ME) != 0)
                {
                    if (obj[a][OBJ_STATE] != STATE_FLYING)
                    {
                        obj[a][OBJ_FLAGS] &= ~OBJFLAG_DONT_CATCH_ME;
                    }
                    else
                    {
                        int tgt = obj[a][OBJ_TARGET];
                        // The subtraction is done in fixed point and then shifted, so the
                        // distances are whole pixels.
                        int dy = Math.Abs((obj[a][OBJ_Y] - obj[tgt][OBJ_Y]) >> 8);
                        int dx = Math.Abs((obj[a][OBJ_X] - obj[tgt][OBJ_X]) >> 8);
                        if (dx >= 16  ||  dy >= 32)
                        {
                            obj[a][OBJ_FLAGS] &= ~OBJFLAG_DONT_CATCH_ME;
                        }
                    }
                }
                switch (obj[a][OBJ_TYPE])
                {
                case OBJTYPE_FIREMAN:
                    UpdateFireman(a);
                    break;
                case OBJTYPE_ROBOT:
                    switch (obj[a][OBJ_STATE])
                    {
                    // Patrol: an idle animation (0) is replaced by walk animation 3, and the robot
                    // moves 1 px per frame in its facing direction.
                    case STATE_NORMAL:
                    {
                        if (GetAnimation(a) == 0)
                        {
                            SetAnimation(a, 3);
                        }
                        bool reachedEnd;
                        if ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) == 0)
                        {
                            reachedEnd = MoveSideways(a, true, +256);
                        }
                        else
                        {
                            reachedEnd = MoveSideways(a, true, -256);
                        }
                        // A wall hit or the end reported by MoveSideways turns the robot around;
                        // HITWALL is cleared so the turn happens once per hit.
                        if ((obj[a][OBJ_FLAGS] & OBJFLAG_HITWALL) != 0  ||  reachedEnd)
                        {
                            obj[a][OBJ_FLAGS] &= ~OBJFLAG_HITWALL;
                            obj[a][OBJ_FLAGS] ^= OBJFLAG_XFLIP;
                        }
                        // The first fireman in list order that IsValidTarget accepts is chosen,
                        // and the robot switches to chasing it.
                        for (int targetToAttack = actlist;
                            targetToAttack != -1;
                            targetToAttack = obj[targetToAttack][OBJ_NEXT])
                        {
                            if (obj[targetToAttack][OBJ_TYPE] == OBJTYPE_FIREMAN  &&
                                IsValidTarget(a, targetToAttack))
                            {
                                obj[a][OBJ_TARGET] = targetToAttack;
                                SetObjectState(a, STATE_CHASING, 4);
                                break;
                            }
                        }
                        break;
                    }
                    case STATE_CHASING:
                    {
                        int dx;
                        if ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) == 0)
                        {
                            // 768 is 3 px per frame, three times the patrol speed.
                            dx = +768;
                        }
                        else
                        {
                            dx = -768;
                        }
                        bool reachedEnd = MoveSideways(a, true, dx);

                        // While chasing, running out of ground starts the run-off sequence instead
                        // of turning. The counter and vertical speed are reset for it.
                        if (reachedEnd)
                        {
                            obj[a][OBJ_COUNT] = 0;
                            SetObjectState(a, STATE_RUN_OFF, 6);
                            obj[a][OBJ_SPEED_Y] = 0;
                            break;
                        }
                        if ((obj[a][OBJ_FLAGS] & OBJFLAG_HITWALL) != 0)
                        {
                            obj[a][OBJ_FLAGS] &= ~OBJFLAG_HITWALL;
                            obj[a][OBJ_FLAGS] ^= OBJFLAG_XFLIP;
                        }

                       //
                       // check that target stays valid
                       //
                        if (!IsValidTarget(a, obj[a][OBJ_TARGET]))
                        {
                            // A target that stops being valid sends the robot back to patrol with
                            // no target.
                            obj[a][OBJ_TARGET] = -1;
                            SetObjectState(a, STATE_NORMAL, 5);
                        }
                        break;
                    }
                    case STATE_ATTACKING:
                        // Pre-increment: the robot leaves the attack when the incremented count
                        // exceeds 10, i.e. after 11 frames if it entered at 0.
                        if (++obj[a][OBJ_COUNT] > 10)
                        {
                            SetObjectState(a, STATE_NORMAL, 3);
                        }
                        break;

                    case STATE_RUN_OFF:
                    {
                        // The robot keeps moving at 3 px per frame only for counts 0 to 6. It then
                        // stands until the post-incremented count reaches 16, so the fall starts
                        // on the 17th frame from a reset counter.
                        if (obj[a][OBJ_COUNT] < 7)
                        {
                            int dx;
                            if ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) == 0)
                            {
                                dx = +768;
                            }
                            else
                            {
                                dx = -768;
                            }
                            MoveSideways(a, false, dx);
                        }
                        if (obj[a][OBJ_COUNT]++ >= 16)
                        {
                            SetObjectState(a, STATE_FLYING, 2);
                            // Both speeds are zeroed so ProgressThrow starts the fall from rest.
                            obj[a][OBJ_SPEED_Y] = 0;
                            obj[a][OBJ_SPEED_X] = 0;
                        }
                        break;
                    }

                    case STATE_FLYING:
                    {
                        // While ProgressThrow reports true the robot is still in the air. Once it
                        // ends, the drop is measured from OBJ_MAX_Y, and a drop larger than
                        // DEATH_DROP kills the robot.
                        if (!ProgressThrow(a))
                        {
                            int depth = obj[a][OBJ_Y] - obj[a][OBJ_MAX_Y];
                            if (depth > DEATH_DROP)
                            {//death
                                SetObjectState(a, STATE_DEAD, 1);
                            }
                            else
                            {
                                SetObjectState(a, STATE_NORMAL, 8);
                            }
                        }
                        break;
                    }
                    
                    case STATE_DEAD:
                    {
                        // A dead robot pulls the secondary camera focus until its death animation
                        // sets DEATH_REMOVAL. It is then launched upward at 8 px per frame and
                        // ExplodeBomb is run on it.
                        camfocus2_x = obj[a][OBJ_X];
                        camfocus2_y = obj[a][OBJ_Y];
                        if ((obj[a][OBJ_ANIM1_FLAGS] & ANIMFLAG_DEATH_REMOVAL) != 0)
                        {
                            obj[a][OBJ_SPEED_X] = 0;
                            obj[a][OBJ_SPEED_Y] = -2048;
                            obj[a][OBJ_STATE] = STATE_DEAD_REMOVAL;
                            ExplodeBomb(a);
                        }
                        break;
                    }

                    case STATE_DEAD_REMOVAL:
                    {
                        // Gravity adds 1 px/frame to the speed each frame, so -2048 rises for 8
                        // frames before falling. The robot is killed once it is more than 1.5
                        // screen heights below the scroll top.
                        obj[a][OBJ_Y] += obj[a][OBJ_SPEED_Y];
                        obj[a][OBJ_SPEED_Y] += 0x100;
                        if (((obj[a][OBJ_Y] >> 8) - scrolly) > canvas_height * 3 / 2)
                        {
                            obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
                        }
                        break;
                    }
                    }
                    // These run for every robot state, after the state logic.
                    CheckObjectInRegion(a);
                    IncPlatformCounts(a);
                    break;

                case OBJTYPE_TWONK:
                case OBJTYPE_SCREEB:
                case OBJTYPE_FUNZEE:
                    // Each of the three darwin types is driven entirely by UpdateDarwin.
                    UpdateDarwin(a);
                    break;
                case OBJTYPE_EXTINGUISHER:
                case OBJTYPE_DOOR_KEY:
                    // Thrown or dropped items pull the camera and are flown by ProgressThrow. They
                    // return to STATE_NORMAL on the frame the flight ends; other states need no
                    // per-frame work.
                    if (obj[a][OBJ_STATE] == STATE_FLYING  ||  obj[a][OBJ_STATE] == STATE_DROPPED)
                    {
                        camfocus2_x = obj[a][OBJ_X];
                        camfocus2_y = obj[a][OBJ_Y];
                        CheckControlFocus(a);

                        if (ProgressThrow(a))
                        {
                            break;
                        }
                        SetObjectState(a, STATE_NORMAL, 0);
                        break;
                    }
                    break;

                // A pachinko object that lands switches to ACTIVATED and rolls rather than coming
                // to rest.
                case OBJTYPE_PACHINKO:
                    if (obj[a][OBJ_STATE] == STATE_FLYING  ||  obj[a][OBJ_STATE] == STATE_DROPPED)
                    {
                        camfocus2_x = obj[a][OBJ_X];
                        camfocus2_y = obj[a][OBJ_Y];

                        if (ProgressThrow(a))
                        {
                            break;
                        }
                        SetObjectState(a, STATE_ACTIVATED, 0);
                        break;
                    }
                    if (obj[a][OBJ_STATE] == STATE_ACTIVATED)
                    {
                        camfocus2_x = obj[a][OBJ_X];
                        camfocus2_y = obj[a][OBJ_Y];
                        // Rolling uses the object's own OBJ_SPEED_X, whose sign is the direction.
                        MoveSideways(a, false, obj[a][OBJ_SPEED_X]);
                        // The tile 1 px below the object is tested. Bit 0 of its property starts a
                        // new fall from a reset counter and zero vertical speed.
                        if ((( GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] + 256) ) & 1) != 0)
                        {
                            obj[a][OBJ_COUNT] = 0;
                            SetObjectState(a, STATE_FLYING, 2);
                            obj[a][OBJ_SPEED_Y] = 0;
                            break;
                        }
                        if ((obj[a][OBJ_FLAGS] & OBJFLAG_HITWALL) == 0)
                        {
                            break;
                        }
                        // A wall reverses both the sprite flip and the rolling speed, so facing
                        // and motion stay in step.
                        obj[a][OBJ_FLAGS] &= ~OBJFLAG_HITWALL;
                        obj[a][OBJ_FLAGS] ^= OBJFLAG_XFLIP;
                        obj[a][OBJ_SPEED_X] = -obj[a][OBJ_SPEED_X];
                    }
                    break;
                case OBJTYPE_BOMB:
                case OBJTYPE_BOMB_STICKY:
                case OBJTYPE_CHEMICALS:
                case OBJTYPE_MINE:
                    if (obj[a][OBJ_STATE] == STATE_FLYING  ||  obj[a][OBJ_STATE] == STATE_DROPPED)
                    {
                        camfocus2_x = obj[a][OBJ_X];
                        camfocus2_y = obj[a][OBJ_Y];
                        CheckControlFocus(a);

                        // When flight ends, a thrown sticky bomb starts ticking where it hit. Any
                        // other bomb, or a dropped sticky one, is pushed out of walls first. An
                        // already activated bomb is given state argument 12 instead of 0.
                        if (!ProgressThrow(a))
                        {
                            if (obj[a][OBJ_TYPE] == OBJTYPE_BOMB_STICKY  &&  obj[a][OBJ_STATE] != STATE_DROPPED)
                            {
                                StartBombTicking(a);
                            }
                            else
                            {
                                MoveObjFromWall(a);
                            }

                            if ((obj[a][OBJ_FLAGS] & OBJFLAG_ACTIVATED) != 0)
                            {
                                SetObjectState(a, STATE_NORMAL, 12);
                            }
                            else
                            {
                                SetObjectState(a, STATE_NORMAL, 0);
                            }
                        }
                    }
                    // This check sits outside the flight branch, so a bomb in STATE_DEAD is
                    // flagged for removal whatever led there.
                    if (obj[a][OBJ_STATE] == STATE_DEAD)
                    {
                        obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
                    }
                    break;
                case OBJTYPE_DOOR:
                    // The door acts only once it is ACTIVATED and its first animation channel is
                    // on sequence 0. Moving to STATE_ACTIVE makes message 1 fire a single time.
                    if (obj[a][OBJ_STATE] != STATE_ACTIVATED  ||  obj[a][OBJ_ANIM1_SEQ] != 0)
                    {
                        break;
                    }
                    obj[a][OBJ_STATE] = STATE_ACTIVE;
                    SendMessage(a, 1);
                    break;
                case OBJTYPE_TELEPORTER:
                    // The sending side waits for its animation to raise ANIMFLAG_TRIGGER and
                    // clears it so the handoff runs once. The passenger index stored in slot 16 is
                    // passed to the partner in OBJ_TARGET, which starts its receive animation.
                    if (obj[a][OBJ_STATE] == STATE_TELEPORT_FROM)
                    {
                        if ((obj[a][OBJ_ANIM1_FLAGS] & ANIMFLAG_TRIGGER) == 0)
                        {
                            break;
                        }
                        obj[a][OBJ_ANIM1_FLAGS] &= ~ANIMFLAG_TRIGGER;
                        SetObjectState(a, STATE_NORMAL, 0);
                        int other = obj[a][OBJ_TARGET];
                        int obj2appear = obj[a][16];
                        SetObjectState(other, STATE_TELEPORT_TO, 1);
                        obj[other][16] = obj2appear;
                        // The passenger and anything it carries are hidden but left where they are
                        // until the receiving side fires.
                        obj[obj2appear][OBJ_ANIM1_FLAGS] |= ANIMFLAG_INVISIBLE;
                        int p = obj[obj2appear][OBJ_CARRY_LINK];
                        if (p != -1)
                        {
                            obj[p][OBJ_ANIM1_FLAGS] |= ANIMFLAG_INVISIBLE;
                        }
                        // 1 << 10 is 4 px. The four puffs alternate right and left of the pad,
                        // stepping up 4 px each to 16 px above it.
                        int dx = 1 << 10;
                        Effects.CreateSmokeRand(obj[a][OBJ_X] + dx, obj[a][OBJ_Y] - dx);
                        Effects.CreateSmokeRand(obj[a][OBJ_X] - dx, obj[a][OBJ_Y] - dx * 2);
                        Effects.CreateSmokeRand(obj[a][OBJ_X] + dx, obj[a][OBJ_Y] - dx * 3);
                        Effects.CreateSmokeRand(obj[a][OBJ_X] - dx, obj[a][OBJ_Y] - dx * 4);
                    }
                    else if (obj[a][OBJ_STATE] == STATE_TELEPORT_TO)
                    {
                        // The camera follows the arrival pad only when the passenger is a fireman,
                        // and does so from the first frame, before the trigger.
                        int pt = obj[a][16];
                        if (obj[pt][OBJ_TYPE] == OBJTYPE_FIREMAN)
                        {
                            camfocus2_x = obj[a][OBJ_X];
                            camfocus2_y = obj[a][OBJ_Y];
                        }
                        if ((obj[a][OBJ_ANIM1_FLAGS] & ANIMFLAG_TRIGGER) == 0)
                        {
                            break;
                        }
                        obj[a][OBJ_ANIM1_FLAGS] &= ~ANIMFLAG_TRIGGER;
                        SetObjectState(a, STATE_NORMAL, 0);
                        obj[pt][OBJ_COUNT] = 0;
                        // On the trigger the passenger is placed on the pad and settled. It is
                        // then made visible with movement unfrozen, and its carried object is
                        // shown again.
                        obj[pt][OBJ_X] = obj[a][OBJ_X];
                        obj[pt][OBJ_Y] = obj[a][OBJ_Y];
                        SettleObj(pt);
                        obj[pt][OBJ_ANIM1_FLAGS] &= ~(ANIMFLAG_INVISIBLE | ANIMFLAG_FREEZE_MOVEMENT);
                        int pt2 = obj[pt][OBJ_CARRY_LINK];
                        if (pt2 != -1)
                        {
                            obj[pt2][OBJ_ANIM1_FLAGS] &= ~ANIMFLAG_INVISIBLE;
                        }

                        int dx = 1 << 10;
                        Effects.CreateSmokeRand(obj[a][OBJ_X] + dx, obj[a][OBJ_Y] - dx);
                        Effects.CreateSmokeRand(obj[a][OBJ_X] - dx, obj[a][OBJ_Y] - dx * 2);
                        Effects.CreateSmokeRand(obj[a][OBJ_X] + dx, obj[a][OBJ_Y] - dx * 3);
                        Effects.CreateSmokeRand(obj[a][OBJ_X] - dx, obj[a][OBJ_Y] - dx * 4);
                    }
                    break;
                case OBJTYPE_SWITCH_TIMED:
                case OBJTYPE_SWITCH_HOLD:
                case OBJTYPE_SWITCH_TOGGLE:
                case OBJTYPE_SWITCH_SINGLE:
                {
                    // ACTIVATED is consumed every frame, so something must set it again each frame
                    // for the switch to count as pressed. State 10 means pressed and 0 released,
                    // and work is done only on a change.
                    int shouldBeOpen = (obj[a][OBJ_FLAGS] & OBJFLAG_ACTIVATED) != 0 ? 10 : 0;
                    obj[a][OBJ_FLAGS] &= ~OBJFLAG_ACTIVATED;
                    if (obj[a][OBJ_STATE] != shouldBeOpen)
                    {
                        obj[a][OBJ_STATE] = shouldBeOpen;
                        int target = obj[a][OBJ_TARGET];
                        if (shouldBeOpen == 10)
                        {
                            bool openOrClose = true;
                            if (obj[a][OBJ_TYPE] == OBJTYPE_SWITCH_TOGGLE)
                            {
                                // A toggle switch opens on even counts and closes on odd ones,
                                // counting each press. E.g. count 0 opens and becomes 1, so the
                                // next press closes.
                                openOrClose = (obj[a][OBJ_COUNT] & 1) == 0;
                                obj[a][OBJ_COUNT]++;
                            }
                            SetShutterState(target, openOrClose);
                            SetAnimation(a, openOrClose ? 1 : 0);
                        }
                        else if (obj[a][OBJ_TYPE] == OBJTYPE_SWITCH_HOLD)
                        {
                            // On release only hold switches close their shutter at once. Single
                            // and toggle switches do nothing on release.
                            SetShutterState(target, false);
                            SetAnimation(a, 0);
                        }
                        else if (obj[a][OBJ_TYPE] == OBJTYPE_SWITCH_TIMED)
                        {
                            // A timed switch starts counting down on release from OBJ_TIMER, or 32
                            // frames if that is not positive. Slot 6 is set to -1 so the first
                            // countdown frame always shows a digit.
                            int amt = 32;
                            if (obj[a][OBJ_TIMER] > 0)
                            {
                                amt = obj[a][OBJ_TIMER];
                            }
                            obj[a][OBJ_COUNT] = amt;
                            obj[a][6] = -1;
                        }
                    }
                    // The countdown runs only for a released timed switch with frames left.
                    if (obj[a][OBJ_TYPE] != OBJTYPE_SWITCH_TIMED  ||  obj[a][OBJ_STATE] != 0  ||  obj[a][OBJ_COUNT] <= 0)
                    {
                        break;
                    }
                    obj[a][OBJ_COUNT]--;
                    // Slot 6 holds the last shown value, so a digit effect spawns only when
                    // count/20 changes. E.g. from 32 the first frame gives 31/20 = 1 and shows
                    // subtype 2, and count 19 shows subtype 1.
                    int amounttoshow = obj[a][OBJ_COUNT] / 20;
                    if (amounttoshow != obj[a][6])
                    {
                        obj[a][6] = amounttoshow;
                        int aID = AddObject(OBJTYPE_EFFECT_DIGITS, obj[a][OBJ_X], obj[a][OBJ_Y]);
                        obj[aID][OBJ_SUBTYPE] = amounttoshow + 1;
                    }
                    if (obj[a][OBJ_COUNT] != 0)
                    {
                        break;
                    }
                    // When the count reaches exactly 0 the target shutter closes and the switch
                    // animation resets.
                    SetShutterState(obj[a][OBJ_TARGET], false);
                    SetAnimation(a, 0);
                    break;
                }
                case OBJTYPE_SECURITY_SHUTTER_HORI:
                case OBJTYPE_SECURITY_SHUTTER_VERT:
                case OBJTYPE_SECURITY_SHUTTER_HORI_R:
                {
                    // Unlike switches, shutters never clear ACTIVATED here, so the flag reflects a
                    // held state set elsewhere.
                    int shouldBeOpen = (obj[a][OBJ_FLAGS] & OBJFLAG_ACTIVATED) != 0 ? 10 : 0;
                    if (obj[a][OBJ_STATE] != shouldBeOpen)
                    {
                        if (shouldBeOpen == 10)
                        {
                            obj[a][OBJ_STATE] = shouldBeOpen;
                            SetAnimation(a, 1);
                            // Collision is removed before CheckForFallingObjects, so that check
                            // sees the shutter already open.
                            SetDoorCollision(a, 0);
                            CheckForFallingObjects();
                        }
                        else if ((obj[a][OBJ_FLAGS] & OBJFLAG_STILL_IN_RANGE) == 0 && justRewound == 0)
                        {
                            obj[a][OBJ_STATE] = shouldBeOpen;
                            SetAnimation(a, 3);
                            SetDoorCollision(a, 4097);
                        }
                        else
                        {
                            SetAnimation(a, 4);
                        }
                    }
                    // STILL_IN_RANGE is cleared every frame and must be set again each frame to
                    // keep blocking the close.
                    obj[a][OBJ_FLAGS] &= ~OBJFLAG_STILL_IN_RANGE;
                    break;
                }
                case OBJTYPE_FIRE:
                    if (obj[a][OBJ_STATE] == STATE_DEAD)
                    {
                        // A dead fire is removed only once its first animation channel is back on
                        // sequence 0.
                        if (obj[a][OBJ_ANIM1_SEQ] != 0)
                        {
                            break;
                        }
                        obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
                        break;
                    }
                    if (obj[a][OBJ_STATE] == STATE_FLYING)
                    {
                        // A flying fire returns to normal when Check_flying reports true.
                        if (!Check_flying(a, false))
                        {
                            break;
                        }
                        SetObjectState(a, STATE_NORMAL, 0);
                        break;
                    }
                    if (obj[a][OBJ_ANIM1_SEQ] != ANIMSEQ_FIRE_IDLE)
                    {
                        break;
                    }
                    // Only an idle fire counts down. When the count drops below 0 it plays
                    // animation 2 unflipped and picks a new delay from the 256-entry random table.
                    if (--obj[a][OBJ_COUNT] >= 0)
                    {
                        break;
                    }
                    SetAnimation(a, 2);
                    obj[a][OBJ_FLAGS] &= ~OBJFLAG_XFLIP;
                    // The delay is in 0..31, e.g. a table value of 20 gives (16 + 20) & 31 = 4.
                    // Masking rndi with 0xff wraps the index.
                    obj[a][OBJ_COUNT] = (16 + rnd[(rndi++) & 0xff]) & 31;
                    break;
                case OBJTYPE_COIN:
                    if (obj[a][OBJ_STATE] != STATE_DEAD  ||  obj[a][OBJ_ANIM1_SEQ] != 0)
                    {
                        break;
                    }
                    obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
                    break;
                case OBJTYPE_EFFECT_DIGITS:
                    // Floating digits rise 1 px per frame and are removed once the counter reaches
                    // 8, i.e. after 8 frames from 0.
                    obj[a][OBJ_Y] -= 256;
                    if (++obj[a][OBJ_COUNT] >= 8)
                    {
                        obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
                    }
                    break;
                case OBJTYPE_EFFECT_LETTER:
                    // Letter effects follow the same 8-frame, 1 px-per-frame rise as the digits.
                    obj[a][OBJ_Y] -= 256;
                    if (++obj[a][OBJ_COUNT] >= 8)
                    {
                        obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
                    }
                    break;
                case OBJTYPE_HAZARD_WATER:
                    if ((obj[a][OBJ_FLAGS] & OBJFLAG_SETUP) == 0)
                    {
                        // On first update the water is placed at X 0, 20 px below the lowest map
                        // coordinate.
                        obj[a][OBJ_FLAGS] |= OBJFLAG_SETUP;
                        obj[a][OBJ_X] = 0;

                        obj[a][OBJ_Y] = map_y_maxcoord + 5120;
                    }
                    // OBJ_DIR holds a pixel height. Until the surface reaches it the water rises 2
                    // px per frame, and after that by OBJ_SPEED per frame.
                    if (obj[a][OBJ_Y] > (obj[a][OBJ_DIR] << 8))
                    {
                        obj[a][OBJ_Y] -= 512;
                    }
                    else
                    {
                        obj[a][OBJ_Y] -= obj[a][OBJ_SPEED];
                    }

                    for (int darwin = actlist; darwin != -1; darwin = obj[darwin][OBJ_NEXT])
                    {
                        // Only objects whose Y is greater than the surface, i.e. below it, are
                        // affected, and NOCOL objects are ignored.
                        if ((obj[darwin][OBJ_FLAGS] & OBJFLAG_NOCOL) != 0  ||  obj[darwin][OBJ_Y] <= obj[a][OBJ_Y])
                        {
                            continue;
                        }
                        switch (obj[darwin][OBJ_TYPE])
                        {
                        // Robots are unaffected by water.
                        case OBJTYPE_ROBOT:
                            continue;
                        case OBJTYPE_FIREMAN:
                            if (obj[darwin][OBJ_STATE] == STATE_FLYING)
                            {
                                // The splash sounds only for objects that hit the water while
                                // flying.
                                GoGoRescue.PlaySFX(SFX_WATER_SPLASH);
                            }
                            // Firemen drop whatever they carry before dying, with state argument
                            // 17.
                            DropObject(darwin);
                            SetObjectState(darwin, STATE_DEAD, 17);
                            continue;
                        case OBJTYPE_TWONK:
                        case OBJTYPE_SCREEB:
                        case OBJTYPE_FUNZEE:
                            if (obj[darwin][OBJ_STATE] == STATE_FLYING)
                            {
                                GoGoRescue.PlaySFX(SFX_WATER_SPLASH);
                            }
                            SetObjectState(darwin, STATE_DEAD, 17);
                            continue;
                        case OBJTYPE_EXTINGUISHER:
                            if (obj[darwin][OBJ_STATE] == STATE_FLYING)
                            {
                                GoGoRescue.PlaySFX(SFX_WATER_SPLASH);
                            }
                            // Extinguishers float: they are reset to normal and snapped to the
                            // surface height.
                            obj[darwin][OBJ_STATE] = STATE_NORMAL;
                            obj[darwin][OBJ_Y] = obj[a][OBJ_Y];
                            continue;
                        case OBJTYPE_FIRE:
                            break;
                        default:
                            continue;
                        }
                    // Only the fire case breaks out of the inner switch, so this is reached only
                    // for fires, which are put out with a sound.
                    SetObjectState(darwin, STATE_DEAD, 1);
                    GoGoRescue.PlaySFX(SFX_FIRE_OUT);
                    }
                    break;
                case OBJTYPE_HAZARD_FIRE:
                    if ((obj[a][OBJ_FLAGS] & OBJFLAG_SETUP) == 0)
                    {
                        // The fire wall starts 20 px left of the map edge at Y 0.
                        obj[a][OBJ_FLAGS] |= OBJFLAG_SETUP;
                        obj[a][OBJ_X] = -5120;
                        obj[a][OBJ_Y] = 0;
                    }
                    // It advances 2 px per frame until reaching the pixel X in OBJ_DIR, then by
                    // OBJ_SPEED per frame.
                    if (obj[a][OBJ_X] < (obj[a][OBJ_DIR] << 8))
                    {
                        obj[a][OBJ_X] += 512;
                    }
                    else
                    {
                        obj[a][OBJ_X] += obj[a][OBJ_SPEED];
                    }

                    for (int darwin = actlist; darwin != -1; darwin = obj[darwin][OBJ_NEXT])
                    {
                        // Objects whose X is less than the wall's are caught. Robots,
                        // extinguishers and all other types fall through the switch unharmed.
                        if ((obj[darwin][OBJ_FLAGS] & OBJFLAG_NOCOL) != 0  ||  obj[darwin][OBJ_X] >= obj[a][OBJ_X])
                        {
                            continue;
                        }
                        switch (obj[darwin][OBJ_TYPE])
                        {
                            case OBJTYPE_FIREMAN:
                                // The breaks here leave only the inner switch, so the scan
                                // continues over the rest of the list.
                                DropObject(darwin);
                                SetObjectState(darwin, STATE_DEAD, 16);
                                break;

                            case OBJTYPE_TWONK:
                            case OBJTYPE_SCREEB:
                            case OBJTYPE_FUNZEE:
                                SetObjectState(darwin, STATE_DEAD, 16);
                                break;

                            case OBJTYPE_FIRE:
                                SetObjectState(darwin, STATE_DEAD, 1);
                                break;
                        }
                    }
                    break;
                case OBJTYPE_EXIT:
                    // The exit leaves its exiting state only when no darwin is exiting and its
                    // animation is back to 0.
                    if (obj[a][OBJ_STATE] != STATE_EXITING || (gameflags & GFLAG_DARWIN_EXITING) != 0 || GetAnimation(a) != 0)
                    {
                        break;
                    }
                    obj[a][OBJ_STATE] = STATE_NORMAL;
                    break;
                case OBJTYPE_TRAJ_LINE:
                    // State 0 means hidden. The line starts following the active object as soon as
                    // it aims and copies the carry type it shows.
                    if (obj[a][OBJ_STATE] == 0)
                    {
                        if (active != -1  &&  obj[active][OBJ_STATE] == STATE_AIMING)
                        {
                            BoxALApplication.DebugOut(0, "Start aim line");
                            obj[a][OBJ_STATE] = STATE_AIMING;
                            obj[a][OBJ_TARGET] = active;
                            obj[a][OBJ_DIR] = 99999;   // forces the trajectory to be recomputed below
                            obj[a][OBJ_CARRY_TYPE] = obj[active][OBJ_CARRY_TYPE];
                        }
                    }
                    else if (obj[a][OBJ_TARGET] != active  ||  obj[active][OBJ_STATE] != STATE_AIMING)
                    {
                        obj[a][OBJ_STATE] = 0;// hide
                        BoxALApplication.DebugOut(0, "Stop aim line");
                    }

                    if (obj[a][OBJ_STATE] == 0)
                    {
                        break;
                    }

                    // While aiming, a change in direction, position or facing makes the line copy
                    // them, recompute speeds from the active object with SetThrowSpeeds, and
                    // restart its length.
                    if (obj[a][OBJ_DIR] != obj[active][OBJ_DIR] ||
                        obj[a][OBJ_X] != obj[active][OBJ_X] ||
                        obj[a][OBJ_Y] != obj[active][OBJ_Y] ||
                        (obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) != (obj[active][OBJ_FLAGS] & OBJFLAG_XFLIP)) // we begin drawing when we find this difference
                    {
                        obj[a][OBJ_DIR] = obj[active][OBJ_DIR];
                        obj[a][OBJ_X] = obj[active][OBJ_X];
                        obj[a][OBJ_Y] = obj[active][OBJ_Y];
                        obj[a][OBJ_FLAGS] &= ~OBJFLAG_XFLIP;
                        obj[a][OBJ_FLAGS] |= obj[active][OBJ_FLAGS] & OBJFLAG_XFLIP;

                        SetThrowSpeeds(active, a);
                        obj[a][OBJ_COUNT] = 0;
                        // Slot 8 is reset together with the count whenever the trajectory is
                        // recomputed.
                        obj[a][8] = 0;
                        obj[a][OBJ_STATE] = STATE_AIMING;
                    }

                    if (obj[a][OBJ_STATE] != STATE_AIMING)
                    {
                        break;
                    }
                    // The length grows 2 per frame and is clamped at trajline_max.
                    obj[a][OBJ_COUNT] += 2;
                    if (obj[a][OBJ_COUNT] <= trajline_max)
                    {
                        break;
                    }
                    obj[a][OBJ_COUNT] = trajline_max;
                    break;

                case OBJTYPE_ARROW:
                    // Arrows need only a one-time setup, which picks the animation from
                    // OBJ_SUBTYPE.
                    if ((obj[a][OBJ_FLAGS] & OBJFLAG_SETUP) != 0)
                    {
                        break;
                    }
                    obj[a][OBJ_FLAGS] |= OBJFLAG_SETUP;
                    SetAnimation(a, obj[a][OBJ_SUBTYPE]);
                    break;

                case OBJTYPE_EXPLOSION:
                    if ((obj[a][OBJ_FLAGS] & OBJFLAG_SETUP) == 0)
                    {
                        // SETUP and KILL are set together, so an explosion spawns its effects
                        // exactly once and is removed at the start of the next call.
                        obj[a][OBJ_FLAGS] |= (OBJFLAG_SETUP | OBJFLAG_KILL);

                        switch (obj[a][OBJ_SUBTYPE])
                        {
                        case 3:// roof explosion
                            Effects.CreateEffect(Effects.FX_EXPLOSION_SML, obj[a][OBJ_X],
                                    obj[a][OBJ_Y],
                                    0, 0);
                            GoGoRescue.PlaySFX(SFX_EXPLOSION);

                            break;
                        case 2://bomb explosion
                            // 1024 is 4 px. The four puffs sit on the diagonals around the centre.
                            int offset = 1024;
                            Effects.CreateSmokeRand(obj[a][OBJ_X] + offset, obj[a][OBJ_Y] + offset);
                            Effects.CreateSmokeRand(obj[a][OBJ_X] + offset, obj[a][OBJ_Y] - offset);
                            Effects.CreateSmokeRand(obj[a][OBJ_X] - offset, obj[a][OBJ_Y] + offset);
                            Effects.CreateSmokeRand(obj[a][OBJ_X] - offset, obj[a][OBJ_Y] - offset);

                            break;
                        case 1:// vent
                            Effects.CreateSmokeRand(obj[a][OBJ_X], obj[a][OBJ_Y]);
                            break;
                        default:
                            Effects.CreateSmoke(obj[a][OBJ_X], obj[a][OBJ_Y]);
                            break;
                        }
                    }
                    break;
                }
            }
            // Fuse countdown for activated bombs. It runs after the type update even for carried
            // or flying bombs, but not for objects frozen above.
            if ((obj[a][OBJ_FLAGS] & OBJFLAG_ACTIVATED) != 0)
            {
                int b = obj[a][OBJ_TYPE];
                if (b == OBJTYPE_BOMB ||
                    b == OBJTYPE_BOMB_STICKY ||
                    b == OBJTYPE_CHEMICALS ||
                    b == OBJTYPE_MINE)
                {
                        // Slot 6 is the fuse in frames, and the bomb explodes on the frame it
                        // reaches 0 or less.
                        obj[a][6] -= 1;
                   if (obj[a][6] <= 0)
                   {
                       ExplodeBomb(a);
                   }
                   else
                   {
                       // Slot 8 holds the last shown value, so a digit appears 10 px above the
                       // bomb only when fuse/20 changes. E.g. 45 becomes 44, and 44/20 = 2 shows
                       // subtype 3.
                       int amounttoshow = obj[a][6] / 20;
                       if (amounttoshow != obj[a][8])
                       {
                           obj[a][8] = amounttoshow;
                           int aid = AddObject(OBJTYPE_EFFECT_DIGITS, obj[a][OBJ_X], obj[a][OBJ_Y] - 2560);
                           obj[aid][OBJ_SUBTYPE] = amounttoshow + 1;
                       }
                   }
                }
            }
        }
    }
}
