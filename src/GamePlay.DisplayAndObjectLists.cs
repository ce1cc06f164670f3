/*
 * Draws the scrolling tile map, the HUD and the scroll arrows, and moves the camera toward a
 * target with eased, speed-capped steps. It also keeps the object pool as singly linked lists
 * threaded through each object's OBJ_NEXT slot: active, inactive, unused and sleeping objects.
 * Every slot sits on exactly one of these lists, so each function that moves an object first
 * unlinks it from one list and then pushes it onto the head of another. InitObjectLists must run
 * before AddObject. SortObjects rebuilds its draw buckets from the active list each time it is
 * called.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public partial class GamePlay
{
	/// <summary>
	/// Groups active objects into per-priority draw buckets. Each bucket_sort entry is the head of
	/// a list chained through OBJ_BUCKETLIST, and -1 marks the end of a list. Because each object
	/// is pushed onto the head of its bucket, objects in one bucket come out in the reverse of
	/// their actlist order.
	/// </summary>
	internal static void SortObjects()
	{
		int bucket_min, i, j;

		for (i = 0; i < MAX_NUM_BUCKETS; i++)
		{
			bucket_sort[i] = -1;
		}

		for (i = actlist; i != -1; i = obj[i][OBJ_NEXT])
		{
			if ((obj[i][OBJ_ANIM1_FLAGS] & ANIMFLAG_DEATH_REMOVAL) != 0)
			{
				// correct render priority, to show deadman below others
				bucket_min = MAX_NUM_BUCKETS - 2;
			}
			else if (obj[i][OBJ_STATE] == STATE_CARRIED)
			{
				// this could be done also by determining the actual object number,
				// but this seem to work OK as well
				j = obj[i][OBJ_CARRY_LINK];
				// A carried object takes its carrier's draw priority and goes one bucket lower if
				// ANIMFLAG_BEHIND is set, or one higher otherwise. For example, a carrier in
				// bucket 5 puts its load in bucket 4 or 6.
				bucket_min = Game.obj_props[obj[j][OBJ_TYPE]][OBJPROP_DRAW];

				if ((obj[i][OBJ_ANIM1_FLAGS] & ANIMFLAG_BEHIND) != 0)
				{
					bucket_min--;
				}
				else
				{
					bucket_min++;
				}
			}
			else
			{
				bucket_min = Game.obj_props[obj[i][OBJ_TYPE]][OBJPROP_DRAW];
			}

			// Pushes the object onto the head of its bucket. Heads are stored through an sbyte
			// cast.
			obj[i][OBJ_BUCKETLIST] = bucket_sort[bucket_min];
			bucket_sort[bucket_min] = (sbyte) i;
		}
	}

	/// <summary>
	/// Tiles are 16 pixels square. The low four bits of the scroll give the sub-tile pixel offset,
	/// and the rest gives the tile index. For example, with scrollx 37 and no shake, drawing starts
	/// at x = -5 from tile column 2. Each cell is drawn in order: background, main tile, then deco
	/// tile.
	/// </summary>
	internal static void DisplayTiles()
	{
		int y, offset_x;
		int tileoffset_x = (-(scrollx & 15) + shake_x);
		int tileoffset_y = (-(scrolly & 15) + shake_y);
		int index_x = scrollx >> 4;
		int index_y = scrolly >> 4;
		int tileindex_x;
		int index_y_aside;
		
        for (y = tileoffset_y; y < canvas_height; y += 16)
		{
			// In districts before DISTRICT_UNDERTHERIVER, the background row is shifted by
			// bgd_y_offset and clamped to the top or bottom row. In later districts it wraps
			// modulo bgd_y_size.
			if (map_district < Game.DISTRICT_UNDERTHERIVER)
			{
				index_y_aside = index_y - bgd_y_offset;

				if (index_y_aside < 0)
					index_y_aside = 0;
				else if (index_y_aside >= bgd_y_size)
					index_y_aside = bgd_y_size - 1;
			}
			else
			{
				index_y_aside = (index_y + bgd_y_size) % bgd_y_size;
			}

			for (offset_x = tileoffset_x, tileindex_x = index_x; offset_x < canvas_width; offset_x += 16)
			{
				// Background columns always wrap. For example, with bgd_x_size 8, tile column 10
				// uses background column 2.
				int tileindex_x_aside = (tileindex_x + bgd_x_size) % bgd_x_size;
				
				int tile0 = 0;
                int tile1 = 0;

				// background colorfill
				bool obscured0 = false;
				bool obscured1 = false;
				// Cells outside the map keep tile 0 and no obscure flags, so only the background
				// is drawn there.
				if (tileindex_x >= 0 && tileindex_x < map_x_size && index_y >= 0 && index_y < map_y_dispsize)
				{
					tile0 = maptiles[tileindex_x][index_y];
					tile1 = maptiles2[tileindex_x][index_y];

					short tileprop = tileprops[tileindex_x][index_y];
					obscured0 = (tileprop & TILEPROP_OBSCURE1) != 0;
					obscured1 = (tileprop & TILEPROP_OBSCURE2) != 0;
				}

				// Either obscure flag hides the background. OBSCURE2 also hides the main tile,
				// while the deco tile is drawn regardless.
				if (!obscured0 && !obscured1)
				{
                    GoGoRescue.image[GoGoRescue.GFX_BACKGROUND].drawimage(g, offset_x, y, bgdtiles[tileindex_x_aside][index_y_aside], HTOPLEFT);
				}

				// main tileset
				if (tile0 != 0 && !obscured1)
				{
					DrawTile(g, tile0, offset_x, y, HTOPLEFT);
				}

				// deco tileset
				if (tile1 != 0)
				{
					DrawTile(g, tile1, offset_x, y, HTOPLEFT);
				}

				tileindex_x++;
			}

			index_y++;
		}
	}
    /// <summary>
    /// Maps a tile number to a tileset and a frame within it. 1–20 become blocks 0–19, 21–25 become
    /// floors (num - 22), 26–28 become ladders 0–2, and 29–127 become generic glyphs (num - 32). 0,
    /// 0x1f and anything above 127 draw nothing.
    /// </summary>
    internal static void DrawTile(Graphics gr, int num, int x, int y, int flags)
	{
		if (num == 0)
			return;
		if (num == 0x1f)
			return;

		int icon_tileset;

		if (num <= 20)
		{
			icon_tileset = GoGoRescue.GFX_BLOCKS;
			num -= 1;
		}
		else if (num <= 25)
		{
			icon_tileset = GoGoRescue.GFX_FLOORS;
			num -= 22;
		}
		else if (num <= 28)
		{
			icon_tileset = GoGoRescue.GFX_LADDERS;
			num -= 26;
		}
		else if (num <= 127) // base ascii + conversion
		{
			icon_tileset = GoGoRescue.GFX_GENERIC;
			num -= 32;
		}
		else
		{
			return;
		}

		// Negative frames wrap by 0x100. For example, tile 21 gives floor frame -1, which becomes
		// 255.
		if (num < 0)
			num += 0x100;
	
		GoGoRescue.image[icon_tileset].drawimage(gr, x, y, num, flags);
        
    }

	/// <summary>
	/// Counts target_flash down by one on every call, so the flash runs for that many HUD frames.
	/// The score or timer is drawn first, then the medal, and DisplayMessage last so it sits on
	/// top.
	/// </summary>
	internal static void DisplayHUD()
	{
		if (target_flash > 0)
			target_flash--;

		const int TEXTPOS_X = 2; // left
		const int TEXTPOS_Y = 2; // top

		int ifont = GoGoRescue.LRGFONT;

		// draw score
		if ((level_flags & LEVEL_HAS_SCORE) != 0)
		{
			// Left-pads the score to five digits. For example, 42 gives "0000042", whose last five
			// characters are "00042". Scores above 99999 show only their lowest five digits.
			string tmp = "00000";
			tmp += level_score;
			tmp = tmp.Substring(tmp.Length - 5);
			sbyte[] score_str = GoGoRescue.hfont[ifont].getFromString(tmp);

			GoGoRescue.hfont[ifont].drawTextLine(g, score_str, TEXTPOS_X, TEXTPOS_Y, 20, null, 0, 0);

			// The medal is hidden while bit 1 of target_flash is set. For example, the values 3
			// and 2 hide it, while 1 and 0 show it, giving a blink period of four frames.
			if ((target_flash == 0) || ((target_flash & 2) == 0))
			{
				DrawMedal();
			}
		}

		// draw time
		if ((level_flags & LEVEL_HAS_TIMELIMIT) != 0)
		{
			// The time limit is not drawn while level_time is below 10 and level_time_ticks is 10
			// or more.
			if (level_time < 10 && level_time_ticks >= 10)
			{
				// do not show time
			}
			else
			{
                GoGoRescue.hfont[ifont].drawTextLine(g, level_time_str, canvas_midx, canvas_height, 33, null, 0, 0);
			}
		}
		else if ((level_flags & LEVEL_HAS_TIMER) != 0)
		{
            GoGoRescue.hfont[ifont].drawTextLine(g, level_time_str, TEXTPOS_X, TEXTPOS_Y, 20, null, 0, 0);

			if ((target_flash == 0) || ((target_flash & 2) == 0))
			{
				DrawMedal();
			}
		}

		DisplayMessage();
	}

    /// <summary>
    /// Draws the medal icon 7 pixels in from the top-right corner. Frame 1 is the default, frame 2
    /// is used when target_current is 3, and frame 3 when it is 4. target_str, if set, is drawn
    /// another 7 pixels to the left.
    /// </summary>
    internal static void DrawMedal()
	{
		int xx = 7;
		int yy = 7;
		int iicon = GoGoRescue.GFX_MEDAL_ICONS;
		int imedal;

		imedal = 1;

		if (target_current == 3)
		{
			imedal = 2;
		}
		if (target_current == 4)
		{
			imedal = 3;
		}

		GoGoRescue.image[iicon].draw(g, canvas_width - xx, yy, imedal, HTOPLEFT);

		if (target_str != null)
		{
            GoGoRescue.hfont[GoGoRescue.SMLFONT].drawTextLine(g, target_str, canvas_width - xx * 2, 2, 24, null, 0, 0);
		}
	}

	/// <summary>
	/// For each direction bit set in scrollDirs, draws two arrows at one third and two thirds along
	/// that screen edge. Frames 0–3 are up, down, left and right.
	/// </summary>
	internal static void DisplayScrollArrows()
	{
		// extra scroll animation
		int[] off = {0, 1, 2, 1, 0, -1, -2, -1};

		int pad = GoGoRescue.image[GoGoRescue.GFX_ARROWS].getElementHeight() / 2;
		int xx = canvas_width / 3;
		int yy = canvas_height / 3;

		// The offset cycles 0, 1, 2, 1, 0, -1, -2, -1 over eight values of cycle. It is subtracted
		// on the bottom and right edges, so opposite arrows bob in mirror image.
		int add = off[cycle & 0x07];

        // top

		if ((scrollDirs & GKEY_UP) != 0)
		{
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, xx, pad + add, 0, HTOPLEFT);
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, xx * 2, pad + add, 0, HTOPLEFT);
		}

        // bottom

		if ((scrollDirs & GKEY_DOWN) != 0)
		{
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, xx, canvas_height - pad - add, 1, HTOPLEFT);
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, xx * 2, canvas_height - pad - add, 1, HTOPLEFT);
		}

        // left

        if ((scrollDirs & GKEY_LEFT) != 0)
		{
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, pad + add, yy, 2, HTOPLEFT);
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, pad + add, yy * 2, 2, HTOPLEFT);
		}

        // right

        if ((scrollDirs & GKEY_RIGHT) != 0)
		{
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, canvas_width - pad - add, yy, 3, HTOPLEFT);
            GoGoRescue.image[GoGoRescue.GFX_ARROWS].draw(g, canvas_width - pad - add, yy * 2, 3, HTOPLEFT);
        }
	}

	/// <summary>
	/// Picks a camera target in pixels (object positions are 8.8 fixed point, hence &gt;&gt; 8) and
	/// steps scrollx and scrolly toward it. Each step is limited both by a maximum speed and by the
	/// last step plus a pad, so the camera ramps up from rest. When padMode is not PADMODE_NONE,
	/// only the clamping to scroll limits happens.
	/// </summary>
	internal static void Scroll()
	{
		int preposx = scrollx;
		int preposy = scrolly;
		int scroll_speed = 32;

		int xx = map_x_maxpix >> 1;
		int yy = map_y_maxpix >> 1;

		if (padMode == PADMODE_NONE)
		{
			if (active != -1)
			{
				// The target leads the player by an eighth of the screen width in the facing
				// direction and sits 16 pixels above them.
				xx = (obj[active][OBJ_X] >> 8) + active_dir * (canvas_width >> 3);
				yy = (obj[active][OBJ_Y] >> 8) - 16;

				int xdiff = 0;
				int ydiff = 0;

				// With a second focus point, the target becomes the midpoint between the focus and
				// the player target. The gap is first clamped to one screen in each axis, so the
				// result stays within half a screen of the focus.
				if (camfocus2_x != -1)
				{
					int xx2 = camfocus2_x >> 8;
					int yy2 = (camfocus2_y >> 8) - 16;

					xdiff = xx - xx2;
					ydiff = yy - yy2;

					if ((xdiff) > canvas_width)
						xdiff = canvas_width;
					if ((xdiff) < -canvas_width)
						xdiff = -canvas_width;

					if ((ydiff) > canvas_height)
						ydiff = canvas_height;
					if ((ydiff) < -canvas_height)
						ydiff = -canvas_height;

					xx = xx2 + ((xdiff) >> 1);
					yy = yy2 + ((ydiff) >> 1);
				}
				else if (aimend_x != -1)
				{
					// While aiming, the top speed is halved to 16. The target moves halfway toward
					// the aim end, with the same one-screen clamp.
					scroll_speed >>= 1;

					int xx2 = aimend_x >> 8;
					int yy2 = (aimend_y >> 8) - 16;

					xdiff = xx2 - xx;
					ydiff = yy2 - yy;

					if ((xdiff) > canvas_width)
						xdiff = canvas_width;
					if ((xdiff) < -canvas_width)
						xdiff = -canvas_width;

					if ((ydiff) > canvas_height)
						ydiff = canvas_height;
					if ((ydiff) < -canvas_height)
						ydiff = -canvas_height;

					xx += ((xdiff) >> 1);
					yy += ((ydiff) >> 1);
				}

				bNoTargetScroll = false;
			}

			// target to screen topleft corner
			xx -= canvas_midx;
			yy -= canvas_midy;

			// While bLookAround is set, the camera does not move. Only the clamp below applies.
			if (!bLookAround)
			{
				int xdiff = xx - scrollx;
				int ydiff = yy - scrolly;

				// pad0 is 8 at full speed, or 4 while aiming. It is how much the step may grow
				// over the previous frame's step in the same direction.
				int pad0 = scroll_speed >> 2;
				int camspeed_cap;
				int scroll_speed_new;

				// scroll x
				if ((xdiff) > 0)
				{
					// grab hold of camspeed_x
					camspeed_cap = camspeed_x > 0 ? camspeed_x : 0;

					// add pad
					camspeed_cap += pad0;

					// Example at speed 32, starting from rest: with xdiff 100, the wanted step is
					// 1 + 25 = 26, but the cap is 0 + 8, so the camera moves 8. On the next frame,
					// xdiff is 92, so the wanted step is 24 and the cap is 16.
					scroll_speed_new = 1 + ((xdiff) >> 2);
					if (scroll_speed_new > (scroll_speed))
						scroll_speed_new = scroll_speed;

					xdiff = scroll_speed_new;

					// don't allow scroll over cap
					if ((xdiff) > camspeed_cap)
						xdiff = camspeed_cap;
				}
				else if ((xdiff) < 0)
				{
					camspeed_cap = camspeed_x < 0 ? camspeed_x : 0;
					camspeed_cap -= pad0;

					// The right shift rounds negative values downward. For example, xdiff -3 gives
					// -1 + (-1) = -2, so the camera still reaches the target.
					scroll_speed_new = -1 + ((xdiff) >> 2);
					if (scroll_speed_new < -(scroll_speed))
						scroll_speed_new = -(scroll_speed);

					xdiff = scroll_speed_new;

					if ((xdiff) < camspeed_cap)
						xdiff = camspeed_cap;
				}

				// scroll y
				if ((ydiff) > 0)
				{
					// grab hold of camspeed_y
					camspeed_cap = camspeed_y > 0 ? camspeed_y : 0;

					// add pad
					camspeed_cap += pad0;

					scroll_speed_new = 1 + ((ydiff) >> 2);
					if (scroll_speed_new > (scroll_speed))
						scroll_speed_new = scroll_speed;

					ydiff = scroll_speed_new;

					// don't allow scroll over cap
					if ((ydiff) > camspeed_cap)
						ydiff = camspeed_cap;
				}
				else if ((ydiff) < 0)
				{
					camspeed_cap = camspeed_y < 0 ? camspeed_y : 0;
					camspeed_cap -= pad0;

					scroll_speed_new = -1 + ((ydiff) >> 2);
					if (scroll_speed_new < -(scroll_speed))
						scroll_speed_new = -(scroll_speed);

					ydiff = scroll_speed_new;

					if ((ydiff) < camspeed_cap)
						ydiff = camspeed_cap;
				}

				scrollx += (xdiff);
				scrolly += (ydiff);
				// These steps are saved as the previous speed that limits the next frame's
				// acceleration. A zero diff leaves the step, and so the speed, at 0.
				camspeed_x = xdiff;
				camspeed_y = ydiff;
			}
		}
		
		// limit to allowed space
		if (scrollx < scroll_minx)
			scrollx = scroll_minx;
		if (scrollx > scroll_maxx)
			scrollx = scroll_maxx;

		if (scrolly < scroll_miny)
			scrolly = scroll_miny;
		if (scrolly > scroll_maxy)
			scrolly = scroll_maxy;

		// EVENT_CAMERAHALT is set only when the clamped position is the same as it was at entry.
		if (preposx != scrollx || preposy != scrolly)
		{
			spt_event &= ~EVENT_CAMERAHALT;
		}
		else
		{
			spt_event |= EVENT_CAMERAHALT;
		}
	}

	/// <summary>
	/// Snaps the camera straight to the player's lead position, with no easing and no clamping
	/// (Scroll clamps later). It also sets active_dir from the player's XFLIP flag. Zeroing the
	/// speeds makes the next Scroll accelerate from rest.
	/// </summary>
	internal static void SetScrollToPlayer()
	{
		if (active != -1)
		{
			active_dir = ((obj[active][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0) ? -1 : 1;

			int xx = (obj[active][OBJ_X] >> 8) + active_dir * (canvas_width >> 3);
			int yy = (obj[active][OBJ_Y] >> 8) - 16;

			scrollx = xx - canvas_midx;
			scrolly = yy - canvas_midy;
		}

		camspeed_x = 0;
		camspeed_y = 0;
	}
	/// <summary>
	/// Empties every list and chains all slots 0..MAX_NUM_OBJS-1 into notusedlist. The trajectory
	/// line is then allocated first, so it takes slot 0.
	/// </summary>
	internal static void InitObjectLists()
	{
		actlist = -1;
		inactlist = -1;
		notusedlist = 0;
		sleeperlist = -1;

		int i;

		for (i = 0; i < MAX_NUM_OBJS; i++)
		{
			obj[i][OBJ_NEXT] = i + 1;
			obj[i][OBJ_TYPE] = 0;
		}
		obj[MAX_NUM_OBJS - 1][OBJ_NEXT] = -1;

		trajectory_line = AddObject(OBJTYPE_TRAJ_LINE, 0, 0);
		obj[trajectory_line][OBJ_DIR] = Game.trget_line;
	}
	internal static void AddGrunt(int a, int txt)
	{
		int i;
		// If no temp string is free, the text object is not created.
		int str = tempString_allocate();

		if (str >= 0)
		{
			tempString[str] = GoGoRescue.hfont[0].getFromString(BoxALApplication.dictionary(txt));
			// 0x400 is 4 pixels in 8.8 fixed point, so the text starts 4 pixels left of the object
			// and CARRY_HEIGHT_DARWIN above it. OBJ_FRAME holds the temp string index.
			i = AddObject(OBJTYPE_EFFECT_TXT, obj[a][OBJ_X] - 0x400, obj[a][OBJ_Y] - CARRY_HEIGHT_DARWIN);
			obj[i][OBJ_FRAME] = str;
		}
	}
	internal static void AddScreamLetter(int a, int letter)
	{
		// The letter is placed 0xA00, or 10 pixels, above the object, and OBJ_FRAME holds the
		// letter.
		int i = AddObject(OBJTYPE_EFFECT_LETTER, obj[a][OBJ_X], obj[a][OBJ_Y] - 0xA00);
		obj[i][OBJ_FRAME] = letter;
	}
	/// <summary>
	/// Takes a slot from the head of notusedlist and pushes it onto actlist. If no slot is free, it
	/// reuses the first active object flagged OBJFLAG_ONLYLOCAL in place. Either way the slot ends
	/// up on actlist.
	/// </summary>
	internal static short AddObject(int type, int x, int y)
	{
		int i = -1; // this had better get set, otherwise -> crash

		GoGoRescue.debug("AddObject( " + type + " )");

		// if these fail, there's something seriously wrong

		if (notusedlist != -1)
		{
			i = notusedlist;
			notusedlist = obj[i][OBJ_NEXT];

			obj[i][OBJ_NEXT] = actlist;
			actlist = i;
		}
		else
		{
			int j;

			for (j = actlist; j != -1; j = obj[j][OBJ_NEXT])
			{
				if ((obj[j][OBJ_FLAGS] & OBJFLAG_ONLYLOCAL) != 0)
				{
					i = j;
					break;
				}
			}

			if (i == -1)
			{
				BoxALApplication.DebugOut(0, "Run out of objects");

                // this should never happen, and it may cause crash
                // but we need valid object
                i = 1;
			}
		}

		int next;

		// Every variable is cleared except OBJ_NEXT, which is saved and restored so a reused slot
		// keeps its place in its list.
		next = obj[i][OBJ_NEXT];
		for (int j = 0; j < NUM_OBJVARS; j++)
		{
			obj[i][j] = 0;
		}
		obj[i][OBJ_NEXT] = next;
		obj[i][OBJ_TYPE] = type;
		obj[i][OBJ_X] = x;
		obj[i][OBJ_Y] = y;
		obj[i][OBJ_MAX_Y] = y;
		obj[i][OBJ_FLAGS] = Game.obj_props[type][OBJPROP_FLAGS];
		obj[i][OBJ_TARGET] = -1;

		if ((Game.obj_props[type][OBJPROP_FLAGS] & OBJFLAG_USE_ANIMS) != 0)
		{
			Anim_Start(i, Game.obj_props[type][OBJPROP_ANIM]);
		}

		// The first fireman created while none is active becomes the player.
		if (type == OBJTYPE_FIREMAN && active == -1)
		{
			active = i;
		}

		return (short)i;
	}

	/// <summary>
	/// Marks the object inactive and unlinks it from actlist, patching its predecessor's link.
	/// Ungrouped objects are freed at once, while grouped ones go to the sleeper list.
	/// </summary>
	internal static void RemoveObject(int _ref)
	{
		int i;

		obj[_ref][OBJ_STATE] = STATE_INACTIVE;


		// remove from actlist

		if (_ref == actlist)
		{
			actlist = obj[_ref][OBJ_NEXT];
		}
		else
		{
			for (i = actlist; i != -1; i = obj[i][OBJ_NEXT])
			{
				if (obj[i][OBJ_NEXT] == _ref)
				{
					obj[i][OBJ_NEXT] = obj[_ref][OBJ_NEXT];
					break;
				}
			}
		}

		// add to notusedlist or sleeperlist

		if (obj[_ref][OBJ_GROUP] == 0)
		{
			obj[_ref][OBJ_NEXT] = notusedlist;
			notusedlist = _ref;
		}
		else
		{
			PutToSleep(_ref);
		}
	}

	/// <summary>
	/// Pushes the object onto sleeperlist and sends it MSG_DEATH. If no member of its group is left
	/// on actlist or inactlist, every sleeper in the group is freed. This way, group members return
	/// to the pool together only after the last one is gone.
	/// </summary>
	internal static void PutToSleep(int _ref)
	{
		int pgroup = obj[_ref][OBJ_GROUP];

		obj[_ref][OBJ_NEXT] = sleeperlist;
		sleeperlist = _ref;

		// send message, as sleeper is now asleeper
		SendMessage(_ref, MSG_DEATH);

		int i;

		// check if there is more in the group
		for (i = actlist; i != -1; i = obj[i][OBJ_NEXT])
		{
			if (obj[i][OBJ_GROUP] == pgroup)
			{
				return;
			}
		}

		for (i = inactlist; i != -1; i = obj[i][OBJ_NEXT])
		{
			if (obj[i][OBJ_GROUP] == pgroup)
			{
				return;
			}
		}

		// clean sleepers from the list

		RemoveSleepers(pgroup);
	}

	internal static void RemoveSleepers(int grp)
	{
		int i, next;

		for (i = sleeperlist; i != -1; i = next)
		{
			// next is read before the object is relinked, because relinking overwrites OBJ_NEXT.
			next = obj[i][OBJ_NEXT];

			if (obj[i][OBJ_GROUP] == grp)
			{
				if (i == sleeperlist)
				{
					// A match at the head advances the head. Otherwise the predecessor is found by
					// a fresh scan from the head.
					sleeperlist = obj[i][OBJ_NEXT];
				}
				else
				{
					int j;

					for (j = sleeperlist; j != -1; j = obj[j][OBJ_NEXT])
					{
						if (obj[j][OBJ_NEXT] == i)
						{
							obj[j][OBJ_NEXT] = obj[i][OBJ_NEXT];
							break;
						}
					}
				}

				// add to notused objectlist
				obj[i][OBJ_NEXT] = notusedlist;
				notusedlist = i;
			}
		}

	}

	/// <summary>
	/// Moves objects between actlist and inactlist by their distance from the screen centre. The
	/// centre is shifted by 8 to match the fixed-point positions, and INACTIVE_BORDER is in the
	/// same units. Activation uses strict bounds and deactivation uses inclusive ones, so no object
	/// qualifies for both.
	/// </summary>
	internal static void CheckNonActiveObjects()
	{
		int i, prev;
		int next;
		int dx;
		int center_x = scrollx + canvas_midx;
		int center_y = scrolly + canvas_midy;

		for (i = inactlist, prev = inactlist; i != -1; i = next)
		{
			next = obj[i][OBJ_NEXT];
			dx = obj[i][OBJ_X] - (center_x << 8);
			int dy = obj[i][OBJ_Y] - (center_y << 8);
			if (dx > -INACTIVE_BORDER && dx < INACTIVE_BORDER && dy > -INACTIVE_BORDER && dy < INACTIVE_BORDER)
			{
				if (i == inactlist)
				{
					inactlist = obj[i][OBJ_NEXT];
					// When the head is removed, prev follows the new head, so a later unlink still
					// patches a node that is on the list.
					prev = inactlist;
				}
				else
				{
					obj[prev][OBJ_NEXT] = obj[i][OBJ_NEXT];
				}
				obj[i][OBJ_NEXT] = actlist;
				actlist = i;
			}
			else
			{
				prev = i;
			}
		}

		for (i = actlist, prev = actlist; i != -1; i = next)
		{
			next = obj[i][OBJ_NEXT];
			dx = obj[i][OBJ_X] - (center_x << 8);
			int dy = obj[i][OBJ_Y] - (center_y << 8);
			// Objects flagged OBJFLAG_DONTDEACT stay active at any distance. Objects just
			// reactivated by the first loop are inside the border, so they stay too.
			if ((obj[i][OBJ_FLAGS] & OBJFLAG_DONTDEACT) == 0
				 && (dx <= -INACTIVE_BORDER || dx >= INACTIVE_BORDER || dy <= -INACTIVE_BORDER || dy >= INACTIVE_BORDER))
			{
				if (i == actlist)
				{
					actlist = obj[i][OBJ_NEXT];
					prev = actlist;
				}
				else
				{
					obj[prev][OBJ_NEXT] = obj[i][OBJ_NEXT];
				}

				// Objects flagged OBJFLAG_ONLYLOCAL are freed rather than parked, so they do not
				// come back when the camera returns.
				if ((obj[i][OBJ_FLAGS] & OBJFLAG_ONLYLOCAL) != 0)
				{
					obj[i][OBJ_NEXT] = notusedlist;
					notusedlist = i;
				}
				else
				{
					obj[i][OBJ_NEXT] = inactlist;
					inactlist = i;
				}
			}
			else
			{
				prev = i;
			}
		}
	}

	/// <summary>
	/// Removes every inactive object flagged OBJFLAG_KILL, reading next first because the unlink
	/// rewrites OBJ_NEXT.
	/// </summary>
	internal static void CheckNonActiveObjectKills()
	{
		int i;
		int j;
		int next;

		for (i = inactlist; i != -1; i = next)
		{
			next = obj[i][OBJ_NEXT];
			if ((obj[i][OBJ_FLAGS] & OBJFLAG_KILL) != 0)
			{
				if (i == inactlist)
				{
					inactlist = obj[i][OBJ_NEXT];
				}
				else
				{
					for (j = inactlist; j != -1; j = obj[j][OBJ_NEXT])
					{
						if (obj[j][OBJ_NEXT] == i)
						{
							obj[j][OBJ_NEXT] = obj[i][OBJ_NEXT];
							break;
						}
					}

				}

				// Freeing follows the same rule as RemoveObject: ungrouped objects go to
				// notusedlist, and grouped ones go through PutToSleep.
				if (obj[i][OBJ_GROUP] == 0)
				{
					// remove to notusedlist
					obj[i][OBJ_NEXT] = notusedlist;
					notusedlist = i;
				}
				else
				{
					// otherwise remove to sleeperlist
					PutToSleep(i);
				}
			}
		}
	}
}
