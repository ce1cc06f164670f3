/*
 * Runs a set of gameplay helpers over shared static state: the touch bubbles, throwing and
 * carrying objects, choosing which fireman is controlled, the minimap, the rewind overlay and its
 * snapshots, script setup, fixed-point maths, and loading the level map. Objects live in the obj
 * table, one int array per object indexed by OBJ_ fields, and are chained into actlist, inactlist
 * and sleeperlist through OBJ_NEXT. Positions carry 8 fractional bits, and a map tile is 16
 * pixels, so a tile is 4096 units. ReadMapArray sets the map sizes and then calls FixScrollLimits,
 * whose bCanScroll result SetTouchButtons reads later. SaveRollback and RestoreRollback must write
 * and read fields in exactly the same order.
 */
using System;
using System.Windows.Forms;

public partial class GamePlay
{
    static internal void checkBubble(int id)
    {
        // bubbleState packs flags and a state in its upper bits and an animation counter in its
        // low 8 bits. The SHOWME flag is shifted down one bit and OR'd into the value after bits
        // 12–15 are cleared.
        int bub = bubbleState[id];
        int za = (bubbleState[id] & BUBFLAG_SHOWME) >> 1;
        bub = (bub & unchecked((int)0xffff0fff)) | za;

        // Taps are only tested while the player is not looking around, and only on a bubble that
        // was shown last frame.
        if (!bLookAround && (bub & BUBFLAG_SHOWNLAST) != 0)
        {
            bool bIsTap = false;
            // A pending tap is marked by tapX and tapY not being -1. Without one, the current
            // pointer position is used, but it can never set TAPPED.
            int x = GoGoRescue.tapX;
            int y = GoGoRescue.tapY;
            if (x != -1 && y != -1)
            {
                bIsTap = true;
            }
            else
            {
                x = BoxALApplication.pointerX;
                y = BoxALApplication.pointerY;
            }

            int dx = x - bubbleX[id];
            int dy = y - bubbleY[id];
            if (dx < 0)
                dx = -dx;
            if (dy < 0)
                dy = -dy;
            // Cheap distance estimate: the longer axis plus half the shorter one. For example,
            // dx=12 and dy=8 gives 12+4=16, which is within the 20-pixel radius.
            int longest = (dx > dy) ? dx + (dy >> 1) : dy + (dx >> 1);
            int md = 20; // Mouse distance
            if (longest <= md)
            {
                if (bIsTap)
                {
                    bub |= BUBFLAG_TAPPED;
                    // The tap is consumed, so a second bubble checked in the same frame cannot
                    // also claim it.
                    GoGoRescue.tapX = GoGoRescue.tapY = -1;
                    GoGoRescue.bPtrTouching = false;
                }
            }
        }

        bubbleState[id] = bub;
    }

    static internal void drawBubble(int id)
    {
        // The flag and state bits are split from the 8-bit frame counter, and both are recombined
        // when the value is written back below.
        int bub = bubbleState[id] & 0xffff00;
        int cycle = bubbleState[id] & 0xff;

        int x = bubbleX[id];
        int y = bubbleY[id];

        bool shown = !((bub & BUBFLAG_SHOWNLAST) == 0);
        bool hover = !((bub & BUBFLAG_HOVVER) == 0);
        bool activated = !((bub & BUBFLAG_TAPPED) == 0);

        // High priority states

        if (activated)
        {
            // A tap overrides every other state and restarts the animation. The mask clears bits
            // 8–11 and bit 13 before the new state bits are OR'd in.
            bub = bub & unchecked((int)0xffffd0ff) | BUBSTATE_SELECTED | BUBFLAG_DO_SELECT;
            cycle = 0;
        }
        else if (shown && (bub & (BUBSTATE_APPEAR | BUBSTATE_IS_ON | BUBSTATE_SELECTED)) == 0)
        {
            // A bubble that has just become visible and is in none of the appear, on or selected
            // states starts its appear animation from frame 0.
            bub = bub & unchecked((int)0xffffd0ff) | BUBSTATE_APPEAR;
            cycle = 0;
        }
        else if (!shown && (bub & (BUBSTATE_APPEAR | BUBSTATE_IS_ON)) != 0)
        {
            // A bubble that is no longer shown, but was appearing or on, switches to vanishing.
            bub = bub & unchecked((int)0xffffd0ff) | BUBSTATE_VANISH;
            cycle = 0;
        }

        // Pick a frame

        int f = -1; // sentinel
        if ((bub & BUBSTATE_SELECTED) != 0)
        {
            // Each frame table ends with a negative entry. Reading that entry ends the animation
            // and moves the bubble to its next state.
            f = bubbleFrames_Activated[cycle++];
            if (f < 0)
            {
                if (shown)
                {
                    bub = (bub & unchecked((int)0xfffff0ff)) | BUBSTATE_IS_ON;
                }
                else
                {
                    // The state set here falls through into the vanish block below in the same
                    // call, so frame 0 of the vanish animation is drawn straight away.
                    bub = bub & unchecked((int)0xfffff0ff) | BUBSTATE_VANISH;
                    cycle = 0;
                }
            }
        }
        if ((bub & BUBSTATE_APPEAR) != 0)
        {
            // When the appear table runs out, IS_ON is set. The IS_ON block below then chooses the
            // frame in this same call, so no frame is skipped.
            f = bubbleFrames_Appear[cycle++];
            if (f < 0)
            {
                // looping
                bub = bub & unchecked((int)0xfffff0ff) | BUBSTATE_IS_ON;
            }
        }
        if ((bub & BUBSTATE_VANISH) != 0)
        {
            f = bubbleFrames_Vanish[cycle++];
            if (f < 0)
            {
                // bah, just kill the state.
                bub &= unchecked((int)0xfffff0ff);
            }
        }
        if ((bub & BUBSTATE_IS_ON) != 0)
        {
            // A steady bubble uses frame 0, or a hover frame driven by the shared bubbleCycle
            // counter rather than by its own counter.
            f = hover ? bubbleFrames_Hover[bubbleCycle >> 1] : 0;
        }

        // Put the state back
        bubbleState[id] = bub | (cycle & 0xff);

        // Icon frame for this bubble
        int x1 = iconFrames[BUBBLE_STARTFRAME[id] + iconCycle];

        // Finally, draw the bubble with or without its icon
        if (f >= 0)
        {
            // Bubble coordinates are used as screen coordinates directly, with no scroll offset.
            GoGoRescue.image[GFX_TOUCH_BUBBLE].draw(g, x, y, f, 0);

            // Now an icon frame, if any.
            if (f < 5)
            {
                // The icon is mirrored when the controlled fireman is flipped, so it faces the
                // same way he does.
                int tr = 0;
                if (active != -1 && (obj[active][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0)
                {
                    tr = 0x200; // mirrored
                }
                GoGoRescue.image[GFX_TOUCH_ICONS].draw(g, x, y, x1, tr);
            }
        }
    }

    // Draw an aiming dot along the trajectory line
    static internal void DrawTrajectoryDot(bool bGreen)
    {
        // Both branches convert the trajectory object's fixed-point position to screen pixels by
        // dropping 8 fractional bits and subtracting the scroll.
        int x, y;
        if (!bGreen)
        {
            x = (obj[trajectory_line][OBJ_X] >> 8) - scrollx;
            y = (obj[trajectory_line][OBJ_Y] >> 8) - scrolly;
            int gr = unchecked((int)0xff808080);

            g.setColor(gr);
            // These four grey strips outline a 2x2 square without filling it, which gives a hollow
            // ring.
            g.fillRect(x, y - 1, 2, 1);
            g.fillRect(x, y + 2, 2, 1);
            g.fillRect(x - 1, y, 1, 2);
            g.fillRect(x + 2, y, 1, 2);
        }
        else
        {

            x = (obj[trajectory_line][OBJ_X] >> 8) - scrollx;
            y = (obj[trajectory_line][OBJ_Y] >> 8) - scrolly;
            int gr = ALPHA;

            g.setColor(unchecked((int)0xff00ff00));
            // The green dot is a filled 4x4 square, and the strips around it frame it in the ALPHA
            // colour.
            g.fillRect(x - 1, y - 1, 4, 4);
            g.setColor(gr);
            g.fillRect(x - 1, y - 2, 4, 1);
            g.fillRect(x - 1, y + 3, 4, 1);
            g.fillRect(x - 2, y - 1, 1, 4);
            g.fillRect(x + 3, y - 1, 1, 4);
        }
    }

    static internal void SetThrowSpeeds(int a, int n)
    {
        // OBJ_DIR is an angle whose upper bits select a table slot (angle>>3) and whose low 3 bits
        // blend toward the next slot. The tables therefore need an entry at a1+1.
        int angle = obj[a][OBJ_DIR];
        int a1 = angle >> 3;
        int s1 = throw_speeds[a1];
        int s2 = throw_speeds[a1 + 1];
        // The two weights always sum to 8, so this shift of 2 gives twice the weighted average.
        // For example, angle 13 gives a1=1 and a blend of (s1*3 + s2*5)>>2. The angle blend below
        // uses a shift of 3, which gives the plain average.
        int s = (s1 * (8 - (angle & 7)) + (s2) * (angle & 7)) >> 2;

        int a1i = throw_angles[a1];
        int a2i = throw_angles[a1 + 1];
        int ai = (a1i * (8 - (angle & 7)) + (a2i) * (angle & 7)) >> 3;

        obj[n][OBJ_X] = obj[a][OBJ_X];
        obj[n][OBJ_Y] = obj[a][OBJ_Y];
        // Sin and Cos return table values, and the product is scaled down by 8 to give a velocity
        // per step. This velocity is then added straight to the fixed-point position.
        obj[n][OBJ_SPEED_X] = (Sin(ai) * s) >> 3;
        obj[n][OBJ_SPEED_Y] = (Cos(ai) * s) >> 3;

        // Now factor in the direction the firemen are facing
        if ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0)
        {
            // The tables hold a throw to one side only, so the horizontal speed is negated when
            // the thrower faces the other way.
            obj[n][OBJ_SPEED_X] = -obj[n][OBJ_SPEED_X];
        }
    }

    /// <summary>
    /// Advances a thrown object or a trajectory probe by one step. It returns true while the flight
    /// should continue and false when it stops, lands or has an outcome.
    /// </summary>
    static internal bool ProgressThrow(int n)
    {
        if (Check_flying(n, true))
        {
            return false;
        }

        // Progress forwards
        obj[n][OBJ_X] = obj[n][OBJ_X] + obj[n][OBJ_SPEED_X];

        // Bounce off left and right edges of the map
        if (obj[n][OBJ_X] < 0)
        {
            // At the map edges the horizontal speed is reversed and the position is clamped inside
            // the map, so GetTileProp below never reads outside it.
            obj[n][OBJ_SPEED_X] = -obj[n][OBJ_SPEED_X];
            obj[n][OBJ_X] = 0;
        }
        else if (obj[n][OBJ_X] >= map_x_maxcoord)
        {
            obj[n][OBJ_SPEED_X] = -obj[n][OBJ_SPEED_X];
            obj[n][OBJ_X] = map_x_maxcoord - 1;
        }

        int flags = 0;

        // Bounce and disappear depending on tile value
        flags = GetTileProp(obj[n][OBJ_X], obj[n][OBJ_Y]);

        // A trajectory probe reaching glass ends the test here, before any glass-breaking logic
        // runs, and reports that it is still going.
        if (obj[n][OBJ_TYPE] == OBJTYPE_TRAJ_LINE
            && ((flags & TILEPROP_GLASS) != 0))
        {
            // Dangerous zone
            return true;
        }

        if ((obj[n][OBJ_FLAGS] & OBJFLAG_CAN_BREAK_GLASS) != 0 && CheckBreakingGlass(obj[n][OBJ_X], obj[n][OBJ_Y]))
        {
            // Broken glass no longer counts as solid, so the bounce test below is skipped for this
            // step.
            flags = 0;


            if (obj[n][OBJ_TYPE] == OBJTYPE_CHEMICALS)
            {
                StartBombTicking(n);
                return false;
            }
            else if (obj[n][OBJ_TYPE] == OBJTYPE_TRAJ_LINE && obj[n][OBJ_CARRY_TYPE] == OBJTYPE_CHEMICALS)
            {
                // A throw_result of 5 is how a probe that carries chemicals reports its outcome to
                // the code that reads throw_result.
                throw_result = 5;
                return false;
            }
        }

        if ((flags & TILEPROP_SOLID) != 0)
        {
            // Gotta bounce the other way
            BounceX(n, obj[n][OBJ_SPEED_X], 0);
            // The object is pushed back out with BounceX using its old speed before the speed is
            // reversed. The flip flag is then made to match the new direction.
            obj[n][OBJ_SPEED_X] = -obj[n][OBJ_SPEED_X];
            if (obj[n][OBJ_SPEED_X] < 0)
                obj[n][OBJ_FLAGS] |= OBJFLAG_XFLIP;
            else
                obj[n][OBJ_FLAGS] &= ~OBJFLAG_XFLIP;

            // -bounce. Other stuff
            if (obj[n][OBJ_TYPE] == OBJTYPE_BOMB_STICKY)
            {
                return false;
            }

            if (obj[n][OBJ_TYPE] == OBJTYPE_CHEMICALS)
            {
                // Start the bomb ticking
                StartBombTicking(n);
                return false;
            }

            if (obj[n][OBJ_TYPE] == OBJTYPE_TRAJ_LINE)
            {
                int carried = obj[n][OBJ_CARRY_TYPE];
                if (carried == OBJTYPE_BOMB_STICKY || carried == OBJTYPE_CHEMICALS)
                {
                    // Oops! Drop it!
                    throw_result = 5;
                    return false;
                }
            }
        }
        return true;
    }

    static internal void PickupObject(int a, int b)
    {
        // The link is made in both directions, and CARRY_TYPE caches the carried object's type.
        // DropObject treats a CARRY_TYPE of zero as carrying nothing.
        obj[a][OBJ_CARRY_LINK] = b;
        obj[a][OBJ_CARRY_TYPE] = obj[b][OBJ_TYPE];
        SetObjectState(a, STATE_CARRYING, 20);
        obj[b][OBJ_CARRY_LINK] = a;
        SetObjectState(b, STATE_CARRIED, 3);
        // The pickup message goes out through SendMessage, which does nothing for objects in group
        // 0.
        SendMessage(b, MSG_OBJ_PICKED_UP);
        if ((obj[b][OBJ_FLAGS] & OBJFLAG_DARWIN) != 0)
        {
            // Woah.
            SendMessage(a, MSG_PICKUP_DARWIN);
        }
    }

    /// <summary>
    /// Kills an object. If something is carrying it, both ends of the carry link are broken first
    /// and the carrier returns to STATE_NORMAL.
    /// </summary>
    static internal void UseUpObject(int a)
    {
        int carrier;
        if (obj[a][OBJ_STATE] == STATE_CARRIED)
        {
            // Release it from its carrier
            carrier = obj[a][OBJ_CARRY_LINK];
            obj[carrier][OBJ_CARRY_LINK] = -1;
            obj[carrier][OBJ_CARRY_TYPE] = 0;
            SetObjectState(carrier, STATE_NORMAL, 0);
            obj[a][OBJ_CARRY_LINK] = -1;
        }

        obj[a][OBJ_STATE] = STATE_DEAD;
        // NOCOL and KILL are set together with STATE_DEAD, so the object stops colliding at once.
        obj[a][OBJ_FLAGS] |= OBJFLAG_NOCOL | OBJFLAG_KILL;
    }

    /// <summary>
    /// Returns the index of the object that was dropped, or -1 when a is carrying nothing. The
    /// dropped object starts to fall from rest.
    /// </summary>
    static internal int DropObject(int a)
    {
        if (obj[a][OBJ_CARRY_TYPE] == 0)
        {
            return (-1);
        }
        int carried = obj[a][OBJ_CARRY_LINK];
        obj[carried][OBJ_CARRY_LINK] = -1;
        SetObjectState(carried, STATE_FLYING, 6);
        obj[carried][OBJ_SPEED_Y] = 0;
        obj[carried][OBJ_SPEED_X] = 0;
        SendMessage(carried, MSG_OBJ_DROPPED);
        obj[a][OBJ_CARRY_LINK] = -1;
        obj[a][OBJ_CARRY_TYPE] = 0;
        SetObjectState(a, STATE_NORMAL, 23);

        BoxALApplication.DebugOut(0, "Object dropped");
        return (carried);
    }

    static internal bool CycleFiremen()
    {
        // The round-robin search starts at the slot after the active one and wraps at
        // MAX_NUM_OBJS. It stops when it comes back to active, so the current fireman itself is
        // never chosen in the loop.
        int xx = active + 1;
        if (xx == MAX_NUM_OBJS)
            xx = 0;
        do
        {
            if (obj[xx][OBJ_TYPE] == OBJTYPE_FIREMAN)
            {
                int state = obj[xx][OBJ_STATE];
                // States are ordered so that any value below STATE_DEAD counts as alive. A
                // comatose fireman is skipped even though its state is below STATE_DEAD.
                if (state < STATE_DEAD && state != STATE_COMATOSE)
                {
                    // The arrow is shown for 16 ticks over the newly selected fireman, and that
                    // fireman is told it has gained control focus.
                    arrow_time = 16;
                    arrow_obj = xx;
                    active = xx;
                    active_dir = 0;
                    SendMessage(active, MSG_CONTROL_FOCUS);
                    return true; // hit one, that's us.
                }
            }
            xx++;
            if (xx == MAX_NUM_OBJS)
                xx = 0;
        } while (xx != active);

        // The current one can still be controlled.
        if (obj[active][OBJ_STATE] < STATE_DEAD)
            return true;

        return false; // No others are any good.
    }

    static internal void CheckControlFocus(int _ref)
    {
        // Finds the nearest fireman in STATE_NORMAL that is in the same region as _ref, using the
        // squared distance in pixels.
        int smallest = 9999999;
        int newactive = -1;
        int x1, y1, d;
        int xx = obj[_ref][OBJ_X];
        int yy = obj[_ref][OBJ_Y];

        int reg = GetRegion(_ref);

        // The region is stored on _ref even when it is -1, and then the search is abandoned.
        obj[_ref][OBJ_REGION] = reg;
        if (reg == -1)
        {
            // nvr mind.
            return;
        }

        int i = actlist;
        while (i != -1)
        {
            if (obj[i][OBJ_TYPE] == OBJTYPE_FIREMAN
                && obj[i][OBJ_STATE] == STATE_NORMAL
                && obj[i][OBJ_REGION] == reg)
            {
                // The offsets are reduced to pixels before they are squared, which keeps d small
                // enough for an int across a whole map.
                x1 = (obj[i][OBJ_X] - xx) >> 8;
                y1 = (obj[i][OBJ_Y] - yy) >> 8;
                d = x1 * x1 + y1 * y1;
                if (d < smallest)
                {
                    smallest = d;
                    newactive = i;
                    // active is updated every time a closer fireman is found, so when the loop
                    // ends it holds the nearest one. If none matches, active is left as it was.
                    active = i;
                    active_dir = 0;
                }
            }
            i = obj[i][OBJ_NEXT];
        }

        // The arrow moves only when a new nearest fireman differs from the one it marks. The fade
        // and input-disable timers start only if an arrow was already showing.
        if ((newactive != arrow_obj) & (newactive != -1))
        {
            if (arrow_obj != -1)
            {
                arrow_time = 16;
                disable_time = 16;
            }
            arrow_obj = newactive;
        }
    }

    static internal void LeaveGame(int exittype, bool celebrate)
    {
        // Only the first call while quittimer is zero has any effect. Later calls during the
        // countdown cannot change the exit type or restart the timer.
        if (quittimer == 0)
        {
            quittype = exittype;
            quittimer = 83;
            if ((level_flags & LEVEL_INTRO) != 0)
            {
                // Endless levels don't celebrate or change music
                return;
            }
            if (celebrate)
            {
                // Every fireman in the active list is set dancing, whatever state it is in.
                int i = actlist;
                while (i != -1)
                {
                    if (obj[i][OBJ_TYPE] == OBJTYPE_FIREMAN)
                    {
                        SetObjectState(i, Game.STATE_DANCING, 1);
                    }
                    i = obj[i][OBJ_NEXT];
                }
            }

            int music = TUNE_LEV_COMPLETE;

            GoGoRescue.PlayMusic(music, false);
        }
    }

    static internal void DrawMiniMapToScreen(int x, int y)
    {
        int i, j, t, d;

        int pos;
        // Mini tile indices: the platform and ladder styles for this map are looked up once here
        // and used for every tile below.
        int lmp = mini_platforms[map_block];
        int lmp2 = mini_ladders[map_ladder];

        // mini_frame moves on once every 16 calls and wraps to 0 after mini_max_frame.
        // DisplayMiniObject uses it to choose which object group flashes.
        mini_cycle++;
        if (mini_cycle >= 16)
        {
            mini_cycle = 0;
            mini_frame++;
            if (mini_frame > mini_max_frame)
                mini_frame = 0;
        }

        g.setColor(0);
        g.fillRect(0, 0, canvas_width, canvas_height);

        int w = GoGoRescue.image[GFX_MAP_BACK].getWidth();
        int h = GoGoRescue.image[GFX_MAP_BACK].getHeight();
        // The background image is tiled across the whole minimap area, shifted by the scroll
        // position (x, y). The clip keeps the tiles inside that area.
        g.setClip(-x, -y, mini_scroll_w, mini_scroll_h);
        for (j = 0; j < mini_scroll_h; j += h)
        {
            for (i = 0; i < mini_scroll_w; i += w)
            {
                GoGoRescue.image[GFX_MAP_BACK].drawimage(g, i - x, j - y, 0);
            }
        }

        g.setClip(0, 0, canvas_width, canvas_height);

        // Lay in the building
        for (j = 0; j < map_y_dispsize; j++)
        {
            for (i = 0; i < map_x_size; i++)
            {
                // Each map tile becomes an 8x8 mini tile. When flags overlap, glass wins over
                // crackable, crackable over wood, and wood over solid. Climbable tiles are drawn
                // on top as ladders.
                t = tileprops[i][j];
                pos = -1;
                if ((t & TILEPROP_NOTONMINIMAP) == 0)
                {
                    if ((t & TILEPROP_GLASS) != 0)
                        pos = 0;
                    else if ((t & TILEPROP_CRACKABLE) != 0)
                        pos = 1;
                    else if ((t & TILEPROP_WOOD) != 0)
                        pos = 2;
                    else if ((t & TILEPROP_SOLID) != 0)
                        pos = lmp;
                }
                if (pos >= 0)
                    GoGoRescue.image[GFX_MINITILES].drawimage(g, i * 8 - x, j * 8 - y, pos, 0);
                if ((t & TILEPROP_CLIMABLE) != 0)
                    GoGoRescue.image[GFX_MINITILES].drawimage(g, i * 8 - x, j * 8 - y, lmp2, 0);
            }
        }

        // Put the sprites in the correct order
        for (int k = 0; k < 24; k++)
        {
            d = bucket_sort[k];
            while (d != -1)
            {
                DisplayMiniObject(g, d, x, y);
                d = obj[d][OBJ_BUCKETLIST];
            }
        }

        // Draw some border
        g.setColor(255, 255, 255);
        // The white frame sits just outside the map area, and the grey frame is drawn one pixel
        // further out.
        g.fillRect(-x - 1, -y - 1, mini_scroll_w + 1, 1);
        g.fillRect(-x - 1, -y - 1, 1, mini_scroll_h + 1);
        g.fillRect(-x - 1, -y + mini_scroll_h, mini_scroll_w + 1, 1);
        g.fillRect(-x + mini_scroll_w, -y - 1, 1, mini_scroll_h + 2);

        g.setColor(138, 138, 138);
        g.fillRect(-x - 2, -y - 2, mini_scroll_w + 3, 1);
        g.fillRect(-x - 2, -y - 2, 1, mini_scroll_h + 3);
        g.fillRect(-x - 2, -y + mini_scroll_h + 1, mini_scroll_w + 3, 1);
        g.fillRect(-x + mini_scroll_w + 1, -y - 1, 1, mini_scroll_h + 3);
    }

    static internal void DisplayMiniObject(Graphics g, int a, int x, int y)
    {
        int type, iNum, _ref;

        // Equivalent thingy
        int[] o = obj[a];

        type = o[OBJ_TYPE];
        // An object is skipped when its type is above 30 or when its OBJPROP_MAP image number is
        // 0.
        iNum = Game.obj_props[type][OBJPROP_MAP];
        if (type > 30 || iNum == 0)
            return; // Not shown on the map.

        // The shift by 12 turns a fixed-point coordinate into tiles, and the multiply by 8 turns
        // tiles into mini pixels. For example, X = 0x5800, which is tile 5.5, gives 0x2C000 >> 12
        // = 44.
        int sx = o[OBJ_X] * 8 >> 12;
        int sy = o[OBJ_Y] * 8 >> 12;

        // Not if below the displayed part of the map
        if (o[OBJ_Y] > map_y_dispsize << 12)
            return;

        if (a == active)
        {
            // Da-dum
            sy -= (mini_cycle >> 1) & 1;
        }

        // Flashing objects
        int fflag = 0;
        if (type >= OBJTYPE_SWITCH_HOLD && type <= 9 || type == OBJTYPE_DOOR)
        {
            // Objects whose group matches the current mini_frame blink out on alternate two-tick
            // phases.
            if (o[OBJ_GROUP] == mini_frame && (mini_cycle & 2) != 0)
                return;

            if (type >= 7 && type <= 9
                && (tileprops[o[OBJ_X] >> 12][o[OBJ_Y] >> 12] & 1) == 0)
            {
                fflag = 1; // Alternate frame when not on a floor tile
            }
        }

        if (type == 25 && o[OBJ_STATE] != 0)
            return; // not in this state

        if (type == OBJTYPE_HAZARD_WATER)
        {
            g.setColor(0x099ede);
            // Water is drawn as a band from the object's height down to the bottom of the map
            // area, rather than as an icon.
            g.fillRect(-x, sy - y, mini_scroll_w, mini_scroll_h - sy);
            return;
        }
        if (type == OBJTYPE_HAZARD_FIRE)
        {
            g.setColor(0xf35630);
            // Fire is drawn as a band from the left edge of the map up to the object's x position.
            g.fillRect(-x, -y, sx, mini_scroll_h);
            return;
        }

        GoGoRescue.image[iNum].drawimage(g, sx - x, sy - y, fflag, 0);
    }

    static internal void DrawRewindOverlay()
    {
        if (rb_num > 0)
        {
            // Draw the dots at the top
            int n, x, frame;

            // There are max_rollbacks+1 slots. Slots with n >= max_rollbacks - stored_rollbacks
            // are shown as filled. For example, max 5 and stored 2 fills slots 3, 4 and 5.
            for (n = 0; n <= max_rollbacks; n++)
            {
                x = canvas_midx - rb_w + n * rb_bw + (rb_bw >> 1);
                frame = 0;

                if (n >= max_rollbacks - stored_rollbacks)
                {
                    frame = 1;
                }

                // Put a marble in
                GoGoRescue.image[GFX_RB_BARS].draw(g, x, rb_y, frame, 0);
            }

            // Clock at the left
            int cs = rb_w + (rb_bw * 3 >> 1);
            GoGoRescue.image[GFX_RB_CLOCK].draw(g, canvas_midx - cs, rb_y, 0, 0);


            // Musical note guy at the right
            int tr = (cycle >> 2) & 3;
            if (killed_victims > 0)
            {
                GoGoRescue.image[GFX_RB_DEATH].draw(g, canvas_midx + cs, rb_y, tr, 0);
            }

            // Little pointer
            x = canvas_midx - rb_w + rb_bw * (max_rollbacks - mini_rollback) + (rb_bw >> 1);
            GoGoRescue.image[GFX_RB_ARROW].draw(g, x, rb_y - (rb_bh >> 1) - ((cycle >> 1) & 1), 0, 0);

            if (mini_when != null)
            {
                // If a label is set, it is drawn centred above the pointer, with its bottom edge
                // resting above the slot.
                GoGoRescue.hfont[0].drawTextLine(g, mini_when, x, rb_y - rb_bh, Graphics.HCENTER | Graphics.BOTTOM, null, 0, 0);
            }
        }
        if (mini_tutor > 0)
        {
            Menus.displayCaption();
        }
    }

    static internal void SetupScript()
    {
        // The script file is chosen by the level's tens digit and the entry inside it by its units
        // digit. For example, level 23 reads entry 3 of "/s2.dat".
        OpenRLEInputStream("/s" + (level_num / 10) + ".dat", (level_num % 10));

        // Length
        ReadRLEShort(0);
        // The header is three words: one that is discarded, the script length, and a spare word.
        // Every word is byte-swapped after reading.
        int tsize = SwapEndeanShort((short)ReadRLEShort(0));
        // skip spare word
        ReadRLEShort(0);
        script = new short[tsize];
        for (int i = 0; i < tsize; i++)
        {
            script[i] = SwapEndeanShort((short)ReadRLEShort(0));
        }
        CloseRLEInputStream();
        spt_len = (short)script.Length;

        // All interpreter state is reset, so a level always starts running its script from index 0
        // with no wait, no call stack and no caption.
        spt_index = 0;
        spt_stack_level = 0;
        spt_waitevent = 0;
        spt_event = 0;
        spt_timer = 0;
        spt_user_timer = 0;
        spt_caption = -1;

        // Jumpqueue is filled with -1 (empty).
        spt_jumpindex = 0;
        for (int i = 0; i < 16; i++)
        {
            spt_jumpqueue[i] = -1;
        }

        // No tasks
        for (int i = 0; i < 9; i++)
        {
            tasks[i][TASK_NUM_CONDITIONS] = 0;
        }
    }

    static internal void SetupOverlayText(int posFlag)
    {

        overlay_time = BoxALApplication.timeInMillis();
        // The current game mode is saved in oldgamemode so it can be restored once the overlay is
        // dismissed. The script waits for EVENT_READOVERLAY in the meantime.
        oldgamemode = gamemode;
        gamemode = GMODE_OVERLAY;
        spt_waitevent = EVENT_READOVERLAY;
        p.ResetKeys();
        Menus.initCaption(overlay_text, posFlag | CAPTION_PANEL | CAPTION_CONTINUE);
        GoGoRescue.clearButton(0);
        // The continue button is placed centred just below the caption box, so initCaption must
        // run first to set cap_y and cap_h.
        GoGoRescue.showButton(0, canvas_midx - 21, Menus.cap_y + Menus.cap_h);
    }

    // Resets the on-screen touch buttons for the current level.
    static internal void SetTouchButtons()
    {
        // All buttons are cleared first, so calling this again replaces the layout instead of
        // adding to it.
        GoGoRescue.clearAllButtons();
        int w = 47; // width of one column of buttons.
        int h = 29; // height of a row

        if ((level_flags & LEVEL_INTRO) != 0)
        {
            // Single button at the bottom right
            GoGoRescue.showButton(6, canvas_width - w, canvas_height - h);
            return;
        }
        {
            // Button 3 at the bottom right
            GoGoRescue.showButton(3, canvas_width - w, canvas_height - h);

            if (bCanScroll)
            {
                // The scroll button depends on bCanScroll, so FixScrollLimits must have run for
                // the current map before this is called.
                GoGoRescue.showButton(4, 4, canvas_height - 4 - 25);
            }
        }
    }

    static internal void RemoveThisTarget(int a)
    {
        int x = obj[a][OBJ_X];
        // Smoke is placed at four corners 1024 units (4 pixels) from a point one tile (4096 units)
        // above the object.
        int y = obj[a][OBJ_Y] - 4096;
        int dist = 1024;
        Effects.CreateSmokeRand(x + dist, y + dist);
        Effects.CreateSmokeRand(x + dist, y - dist);
        Effects.CreateSmokeRand(x - dist, y + dist);
        Effects.CreateSmokeRand(x - dist, y - dist);
        // Remove hose targeting
        int i = actlist;
        // Only objects in the active list have their target cleared. Objects in the inactive or
        // sleeper lists keep any OBJ_TARGET that points at a.
        while (i != -1)
        {
            if (obj[i][OBJ_TARGET] == a)
                obj[i][OBJ_TARGET] = -1;
            i = obj[i][OBJ_NEXT];
        }
    }

    static internal void SendMessage(int _ref, int mess)
    {
        // Objects in group 0 belong to no message group, so the call returns before anything is
        // recorded.
        int id = obj[_ref][OBJ_GROUP];
        int i;
        bool send = true;
        if (id == 0)
            return;
        BoxALApplication.DebugOut(0, "Message: " + _ref + ", " + mess);
        // mess is used as a bit mask. Each object records which messages it has sent, and the
        // group's TURN_ONCE bits note that the message has occurred.
        obj[_ref][OBJ_MSG_SENT] |= mess;
        messages[id][Game.MQ_TURN_ONCE] |= (short)mess;

        last_obj_x = obj[_ref][OBJ_X];
        last_obj_y = obj[_ref][OBJ_Y];

        // Search the active objects for one with the same handler
        // that has not had this message yet.
        i = actlist;
        while (i != -1)
        {
            if (obj[i][OBJ_GROUP] == id
                && ((obj[i][OBJ_MSG_SENT] & mess) == 0))
            {
                // This object has not had the message yet
                send = false;
                break; // Gotta wait for next time anyway
            }
            i = obj[i][OBJ_NEXT];
        }
        // No unprocessed objects found; lets search a little further.
        if (send)
        {
            i = inactlist;
            while (i != -1)
            {
                if (obj[i][OBJ_GROUP] == id
                    && ((obj[i][OBJ_MSG_SENT] & mess) == 0))
                {
                    // This object has not had the message yet
                    send = false;
                    break; // Gotta wait for next time anyway
                }
                i = obj[i][OBJ_NEXT];
            }
        }
        // No unprocessed objects found; lets search a little further.
        if (send)
        {
            i = sleeperlist;
            while (i != -1)
            {
                if (obj[i][OBJ_GROUP] == id
                    && ((obj[i][OBJ_MSG_SENT] & mess) == 0))
                {
                    // This object has not had the message yet
                    send = false;
                    break; // Gotta wait for next time anyway
                }
                i = obj[i][OBJ_NEXT];
            }
        }
        // Nothing? OK, lets add to the messages
        if (send)
        {
            messages[id][Game.MQ_TEST_MSGS] |= (short)mess;
        }

        // Now test the tasks.
        CheckTasks();
    }

    static internal void StoreJump(short index, short type)
    {

        // The queue is a 16-slot ring. When more than 16 jumps are stored before CheckJump runs,
        // the oldest are overwritten.
        spt_jumpqueue[spt_jumpindex] = index;
        spt_jumptype[spt_jumpindex] = type;
        spt_jumpindex = (spt_jumpindex + 1) & 15;
    }

    // This ought to be called after every script event that could
    // queue a jump.
    static internal void CheckJump()
    {
        // The scan starts at the write position, which is the oldest slot, and runs forward. Only
        // the first pending jump is taken on each call, so queued jumps run in the order they were
        // stored, one per call.
        int jumpptr = spt_jumpindex;

        for (int i = 0; i < 16; i++)
        {
            if (spt_jumpqueue[jumpptr] != -1)
            {
                if (spt_jumptype[jumpptr] == TASKDEF_CALL)
                {
                    // We need to push the previous index onto the stack

                    spt_stackedevent[spt_stack_level] = spt_waitevent;
                    spt_waitevent = 0;
                    spt_stack[spt_stack_level] = spt_index;
                    spt_stack_level++;
                    spt_index = spt_jumpqueue[jumpptr];
                }
                else
                {
                    spt_waitevent = 0;
                    spt_index = spt_jumpqueue[jumpptr];
                }

                // The slot is freed so that the same jump cannot run again.
                spt_jumpqueue[jumpptr] = -1;
                return;
            }
            jumpptr = (jumpptr + 1) & 15;
        }
    }

    static internal int Sin(int angle)
    {
        // Angles are 256 steps per turn, and the table holds only the first quarter, 64 entries.
        // The other quarters mirror or negate it. For example, 100 uses sin[27] and 200 uses
        // -sin[55].
        angle = angle & 255;
        if (angle < 64)
            return (Game.sin[angle]);
        if (angle < 128)
            return (Game.sin[127 - angle]);
        if (angle < 192)
            return (-Game.sin[angle - 128]);
        return (-Game.sin[255 - angle]);
    }

    static internal int Cos(int angle)
    {
        // Cos is Sin taken 192 steps, three quarters of a turn, ahead. The cast to short is
        // harmless because Sin masks the angle to 8 bits.
        return (Sin((short)(angle + 192)));
    }

    /// <summary>
    /// The deltas are passed to ATan2 in swapped order, dy first and dx second.
    /// </summary>
    static internal int GetAngle(int dx, int dy)
    {
        return ATan2(dy, dx);
    }

    static internal int ATan2(int xx, int yy)
    {
        int ax = Math.Abs(xx);
        int ay = Math.Abs(yy);
        int ret = 0;
        // The zero vector has no direction, so it returns angle 0.
        if (xx == 0 && yy == 0)
        {
            return (0);
        }

        int q, v;

        if (xx < 0)
        {
            if (yy > 0)
            {
                if (ax < ay)
                {
                    q = 256;
                    v = 256 - FPDiv(ax, ay);
                }
                else
                {
                    q = 0;
                    v = FPDiv(ay, ax);
                }
            }
            else
            {
                if (ax < ay)
                {
                    q = 1536;
                    v = FPDiv(ax, ay);
                }
                else
                {
                    q = 1792;
                    v = 256 - FPDiv(ay, ax);
                }
            }
        }
        else
        {
            if (yy > 0)
            {
                if (ax < ay)
                {
                    q = 512;
                    v = FPDiv(ax, ay);
                }
                else
                {
                    q = 768;
                    v = 256 - FPDiv(ay, ax);
                }
            }
            else
            {
                if (ax < ay)
                {
                    q = 1024 + 256;
                    v = 256 - FPDiv(ax, ay);
                }
                else
                {
                    q = 1024;
                    v = FPDiv(ay, ax);
                }
            }
        }

        v = v + q;
        // Multiplying by 32 and shifting by 8 divides by 8, which turns 2048 steps into 256. For
        // example, xx=10 and yy=-10 gives q=1024 and v=256, so 1280 becomes 160.
        v = v * 32;

        ret = (v >> 8);
        return (ret & 255);
    }

    /// <summary>
    /// Moves a toward target by at most dist without passing it. For example, a=10, target=3 and
    /// dist=5 gives 5, and the next call gives 3.
    /// </summary>
    static internal int Home(int a, int target, int dist)
    {
        if (a > target)
        {
            a = a - dist;
            if (a < target)
                a = target;
        }
        if (a < target)
        {
            a = a + dist;
            if (a > target)
                a = target;
        }

        return (a);
    }

    static internal int Clamp(int a, int min, int max)
    {
        if (a < min)
            return (min);
        else if (a > max)
            return (max);
        else
            return (a);
    }

    static internal int FPMul(int x, int y)
    {
        // Multiplies values with 8 fractional bits. The 64-bit product keeps the intermediate from
        // overflowing before the shift by 8.
        long ret = (long)x * (long)y;
        int iret = (int)(ret >> 8);
        return (iret);
    }

    static internal int FPDiv(int x, int y)
    {
        // The result has 8 fractional bits, so 1/2 gives 128. A divisor of zero is treated as 1,
        // and the division truncates toward zero.
        long t = x;
        if (y == 0)
        {
            y = 1;
        }
        t = t << 8;
        t = t / y;
        return (int)t;
    }

    // Return which of the 8 dirs this square is in
    static internal int GetDir(int dx, int dy)
    {
        int xx, yy;
        // d starts as 1, the diagonal. It becomes 0 when the vertical part is over four times the
        // horizontal part, and 2 in the opposite case.
        int d = 1;
        if (dx > 0) xx = dx;
        else xx = -dx;
        if (dy > 0) yy = dy;
        else yy = -dy;

        if (xx < (yy >> 2))
        {
            d = 0;
        }
        else if (yy < (xx >> 2))
        {
            d = 2;
        }
        // Reflecting for dy>0 and then dx<0 gives eight directions, and &7 turns 8 into 0. For
        // example, dx=-5 and dy=5 gives 1, then 3, then 5.
        if (dy > 0)
            d = 4 - d;
        if (dx < 0)
            d = 8 - d;
        return d & 7;
    }

    static internal void SaveProgress()
    {
        // No rollbacks when they are disabled, unless the rewind cheat is on.
        if ((gameflags & GFLAG_DISABLE_ROLLBACK) != 0 && !GoGoRescue.bRewindCheat)
            return;

        // Keep at most max_rollbacks rollbacks
        while (rollbacklist.Count > 0 && rollbacklist.Count >= max_rollbacks)
        {
            // Remove a rollback
            rollbacklist.RemoveAt(0);
            stored_rollbacks--;
        }

        // A snapshot that failed to serialise comes back as null and is not stored, so
        // stored_rollbacks only counts real entries.
        sbyte[] block = SaveRollback();
        if (block != null)
        {
            rollbacklist.Add(block);
            stored_rollbacks++;
        }
    }

    static internal void GetProgress(int level)
    {
        // Level 0 restores the rollbackNow snapshot, and that restore does not count as a used
        // rollback.
        if (level == 0)
        {
            // Back to the current state
            RestoreRollback(rollbackNow);
            obj[trajectory_line][OBJ_DIR] = 99999;
            return;
        }
        // Level 1 is the newest snapshot. For example, with 3 stored, level 1 reads index 2 and
        // level 3 reads index 0.
        int ix = stored_rollbacks - level;
        sbyte[] block = (sbyte[])rollbacklist[ix];
        if (block != null)
        {
            RestoreRollback(block);
            rollbacks_used++;
            obj[trajectory_line][OBJ_DIR] = 99999;
        }
    }

    static internal void FixRollbackLevel(int level)
    {
        // The newest level snapshots are removed, and stored_rollbacks is kept equal to the list's
        // count.
        for (int i = 0; i < level; i++)
        {
            stored_rollbacks--;
            rollbacklist.RemoveAt(stored_rollbacks);
        }
    }

    static internal void SetMaxRollbacks(int max)
    {
        // With the rewind cheat on, the limit is left unchanged and no snapshots are trimmed.
        if (GoGoRescue.bRewindCheat)
            return;

        max_rollbacks = max;
        while (rollbacklist.Count > max_rollbacks)
        {
            // Remove a rollback
            rollbacklist.RemoveAt(0);
            stored_rollbacks--;
        }
    }

    static internal sbyte[] SaveRollback()
    {
        int i;
        sbyte[] ret = null;

        try
        {
            // The initial buffer size is only an estimate of the snapshot's size, based on the
            // object table, two values per platform and a few header words.
            ByteArrayOutputStream boa =
                new ByteArrayOutputStream(
                    (MAX_NUM_OBJS * NUM_OBJVARS + num_platforms * 2 + 9) * 4);

            DataOutputStream dos =
                new DataOutputStream(boa);

            // How many victims are left
            dos.writeShort(num_victims);
            dos.writeShort(killed_victims);
            dos.writeShort(gameflags);
            dos.writeInt(duration);
            dos.writeInt(active);

            // Lists - just the pointers
            dos.writeInt(actlist);
            dos.writeInt(inactlist);
            dos.writeInt(notusedlist);
            dos.writeInt(sleeperlist);

            // Per object vars
            for (i = 0; i < MAX_NUM_OBJS; i++)
            {
                for (int j = 0; j < NUM_OBJVARS; j++)
                {
                    dos.writeInt(obj[i][j]);
                }
            }

            // per platform vars
            for (i = 0; i < num_platforms; i++)
            {
                // Only the platform's type and timer are saved. Its tiles are rebuilt on restore
                // from any change in type.
                dos.writeInt(platforms[i][PLATFORM_TYPE]);
                // No xpos, ypos
                dos.writeInt(platforms[i][PLATFORM_TIMER]);
            }
            ret = boa.toByteArray();
            boa.Close();
        }
        catch (Exception )
        {
        }
        return ret;
    }

    static internal void RestoreRollback(sbyte[] data)
    {
        try
        {
            int v, i, j;
            ByteArrayInputStream bas =
                new ByteArrayInputStream(data);

            DataInputStream dis =
                new DataInputStream(bas);

            num_victims = dis.readShort();
            killed_victims = dis.readShort();
            gameflags = dis.readShort();
            duration = dis.readInt();
            active = dis.readInt();
            // Lists

            actlist = dis.readInt();
            inactlist = dis.readInt();
            notusedlist = dis.readInt();
            sleeperlist = dis.readInt();

            // Per object vars
            for (i = 0; i < MAX_NUM_OBJS; i++)
            {
                for (j = 0; j < NUM_OBJVARS; j++)
                {
                    obj[i][j] = dis.readInt();
                }

                // if it was a locked door we had better lock it.
                v = obj[i][OBJ_TYPE];
                if (v == OBJTYPE_SECURITY_SHUTTER_VERT || v == OBJTYPE_SECURITY_SHUTTER_HORI || v == OBJTYPE_SECURITY_SHUTTER_HORI_R || v == OBJTYPE_DOOR)
                {
                    if (obj[i][OBJ_STATE] == STATE_ACTIVATED || obj[i][OBJ_STATE] == STATE_ACTIVE)
                        SetDoorCollision(i, 0);
                    else
                        SetDoorCollision(i, TILEPROP_SOLID | TILEPROP_NOTONMINIMAP);
                }
            }

            // per platform vars
            for (i = 0; i < num_platforms; i++)
            {
                // The platform's tiles are only changed when its restored type differs from the
                // current one, and the PLAT_RAISE bit decides which way they are changed.
                v = platforms[i][PLATFORM_TYPE];
                platforms[i][PLATFORM_TYPE] = dis.readInt();
                if (platforms[i][PLATFORM_TYPE] != v)
                {
                    if ((platforms[i][PLATFORM_TYPE] & Game.PLAT_RAISE) == 0)
                    {
                        ModifyPlatformTiles(i, true);
                    }
                    else
                    {
                        ModifyPlatformTiles(i, false);
                    }
                }

                platforms[i][PLATFORM_TIMER] = dis.readInt();
            }
            bas.Close();
        }
        catch (Exception )
        {
        }

        // Just in case the current one is different to the selected one.
        arrow_obj = active;
        arrow_time = 16; // give sometime to fade
    }

    // Read the level map, the tile data and the background
    static internal void ReadMapArray()
    {
        int i, j;

        // Read the map size
        int o = -1;
        // As with the script, the map file is chosen by the level's tens digit and the entry
        // inside it by its units digit.
        OpenRLEInputStream("/maps" + (level_num / 10) + ".dat", (level_num % 10));

        map_block = ReadRLEVal(0);
        map_floor = ReadRLEVal(0);
        map_ladder = ReadRLEVal(0);

        // the district (overridden below)
        map_district = ReadRLEVal(0);

        // The district read from the file is replaced. Burning levels use district 6, and
        // off-block levels use district 7 when the island district is below 6. If Island.district
        // is 0, this gives -1, and no background is loaded.
        map_district = Island.district - 1;
        if ((level_flags & Game.LFLAG_BURNING) != 0)
            map_district = 6;
        else if ((level_flags & Game.LFLAG_OFFBLOCK) != 0 && Island.district < 6)
            map_district = 7;

        // Now retrieve graphics

        Game.RequestMapGFX(GFX_BLOCKS, IMG_BLOCKS_00 + map_block);
        Game.RequestMapGFX(GFX_FLOORS, IMG_FLOORS_00 + map_floor); // bit different
        Game.RequestMapGFX(GFX_LADDERS, IMG_LADDERS_00 + map_ladder); // bit different	
        Game.RequestMapGFX(GFX_BACKGROUND, IMG_BACKGROUND_00 + map_district); // the neighbour blocks

        o = map_district;

        // Now load the tiles
        map_x_size = ReadRLEVal(0);
        map_y_size = ReadRLEVal(0);
        // The displayed height starts as the full height, and FixScrollLimits uses it for the
        // vertical limits. It must therefore be set before that call.
        map_y_dispsize = map_y_size;

        maptiles = RectangularArrays.ReturnRectangularSbyteArray(map_x_size, map_y_size);
        maptiles2 = RectangularArrays.ReturnRectangularSbyteArray(map_x_size, map_y_size);
        mapinfo = RectangularArrays.ReturnRectangularSbyteArray(map_x_size, map_y_size);
        tileprops = RectangularArrays.ReturnRectangularShortArray(map_x_size, map_y_size);

        // FixScrollLimits needs only the sizes, so it can run before the tile data is read.
        FixScrollLimits();

        for (j = 0; j < map_y_size; j++)
        {
            for (i = 0; i < map_x_size; i++)
            {
                maptiles[i][j] = (sbyte)ReadRLEVal(0);
            }
        }

        for (j = 0; j < map_y_size; j++)
        {
            for (i = 0; i < map_x_size; i++)
            {
                maptiles2[i][j] = (sbyte)ReadRLEVal(0);
            }
        }

        CloseRLEInputStream();

        // Read the tiledata
        OpenRLEInputStream("/tiledata.dat", 0);
        // The tile data holds 26*8 entries of property words. Map tile values are masked to 7 bits
        // below, so only the first 128 entries are used.
        for (i = 0; i < 26 * 8; i++)
        {
            tiledata[i] = SwapEndeanShort((short)ReadRLEShort(0));
        }
        CloseRLEInputStream();

        // Special case for the door tile workaround
        tiledata[31] = TILEPROP_SOLID;

        // Calculate tileprops
        for (j = 0; j < map_y_size; j++)
        {
            for (i = 0; i < map_x_size; i++)
            {
                // The two layers' properties are OR'd together and limited to TILE_PASSMASK. Bit
                // 15 of the first layer's entry sets 0x4000, and bit 15 of the second layer's
                // entry sets 0x8000, so the two stay distinct.
                short a = tiledata[(maptiles[i][j] & 127)];
                short b = tiledata[(maptiles2[i][j] & 127)];
                int c = (a | b) & Game.TILE_PASSMASK;
                if ((a & 0x8000) != 0)
                    c |= 0x4000;
                if ((b & 0x8000) != 0)
                    c |= 0x8000;
                tileprops[i][j] = (short)c;
            }
        }

        CreatePlatformGroups();
        BoxALApplication.DebugOut(0, "ReadMapArray 7");
        // Read the background
        if (o != -1)
        {
            OpenRLEInputStream("/backs.dat", o);
            bgd_x_size = ReadRLEVal(0);
            bgd_y_size = ReadRLEVal(0);
            // The background is centred vertically against the map, with half the height
            // difference above it.
            bgd_y_offset = (map_y_size - bgd_y_size) >> 1;
            for (j = 0; j < bgd_y_size; j++)
            {
                for (i = 0; i < bgd_x_size; i++)
                {
                    bgdtiles[i][j] = (sbyte)ReadRLEVal(0);
                }
            }

            CloseRLEInputStream();
        }
    }

    static internal void FixScrollLimits()
    {
        int e;

        // Max coordinates
        map_x_maxcoord = map_x_size << 12;
        map_y_maxcoord = map_y_size << 12;
        map_x_maxpix = map_x_size << 4;
        map_y_maxpix = map_y_dispsize << 4;

        // Max scroll coordinates
        e = (map_x_maxpix - canvas_width) >> 1;

        int maxUnscrolled = 24;

        if (e < 0)
            e = 0;
        if (e > maxUnscrolled)
            e = maxUnscrolled; // max amount not scrolled (for both sets)

        scroll_minx = e;
        scroll_maxx = map_x_maxpix - canvas_width - e;
        // Vertically, up to 16 pixels of the excess height are left off the bottom only, and the
        // top limit stays 0.
        e = map_y_maxpix - canvas_height;
        if (e < 0) e = 0;
        if (e > 16) e = 16;
        scroll_miny = 0;
        scroll_maxy = map_y_maxpix - canvas_height - e;

        if (map_y_maxpix < canvas_height)
        {
            // A map smaller than the canvas is centred by half the gap, rounded up to whole
            // 16-pixel tiles. For example, a 160-pixel map on a 240-pixel canvas gives 40 pixels,
            // which is 3 tiles.
            int z = (canvas_height - map_y_maxpix) >> 1;
            map_y_offset = (z + 16 - 1) >> 4;
        }
        else map_y_offset = 0;

        if (map_x_maxpix < canvas_width)
        {
            int z = (canvas_width - map_x_maxpix) >> 1;
            map_x_offset = (z + 16 - 1) >> 4;
        }
        else map_x_offset = 0;

        // If the limits cross, both collapse to their midpoint, which fixes the view in place on
        // that axis.
        if (scroll_maxx < scroll_minx)
            scroll_maxx = scroll_minx = (scroll_maxx + scroll_minx) >> 1;
        if (scroll_maxy < scroll_miny)
            scroll_maxy = scroll_miny = (scroll_maxy + scroll_miny) >> 1;

        // Scrolling is reported as possible only when at least one axis has a real range, and
        // SetTouchButtons reads this to decide on the scroll button.
        bCanScroll = (scroll_maxx > scroll_minx) || (scroll_maxy > scroll_miny);
    }
}
