using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

public partial class GamePlay
{
	internal static void SortObjects()
	{
		int bucket_min, i, j;

		for (i = 0; i < Game.RENDER_PRIO_MAX; i++)
		{
			bucket_sort[i] = -1;
		}

		for (i = actlist; i != -1; i = obj[i][Game.ol_next])
		{
			if ((obj[i][Game.ol_flags] & Game.FLAG_DEAD) != 0)
			{
				// correct render priority, to show deadman below others
				bucket_min = Game.RENDER_PRIO_MAX - 2;
			}
			else if (obj[i][Game.ol_state] == 8)
			{
				// this could be done also by determining the actual object number,
				// but this seem to work OK as well
				j = obj[i][Game.ol_attach];
				bucket_min = Game.obj_props[obj[j][Game.ol_type]][2];

				if ((obj[i][Game.ol_flags] & Game.FLAG_MIRROR) != 0)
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
				bucket_min = Game.obj_props[obj[i][Game.ol_type]][2];
			}

			obj[i][Game.ol_mark] = bucket_sort[bucket_min];
			bucket_sort[bucket_min] = (sbyte) i;
		}
	}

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
				int tileindex_x_aside = (tileindex_x + bgd_x_size) % bgd_x_size;
				
				int tile0 = 0;
                int tile1 = 0;

				// background colorfill
				bool eis0 = false;
				bool eis1 = false;
				if (tileindex_x >= 0 && tileindex_x < map_x_size && index_y >= 0 && index_y < map_y_dispsize)
				{
					tile0 = maptiles[tileindex_x][index_y];
					tile1 = maptiles2[tileindex_x][index_y];

					short tileprop = tileprops[tileindex_x][index_y];
					eis0 = (tileprop & Game.PROP_EISF1) != 0;
					eis1 = (tileprop & Game.PROP_EISF2) != 0;
				}

				if (!eis0 && !eis1)
				{
                    GoGoRescue.image[GoGoRescue.ICON_IDX_BACKGROUNDS].drawimage(g, offset_x, y, (int)bgdtiles[tileindex_x_aside][index_y_aside], Game.TR_NONE);
				}

				// main tileset
				if (tile0 != 0 && !eis1)
				{
					DrawTile(g, tile0, offset_x, y, Game.TR_NONE);
				}

				// deco tileset
				if (tile1 != 0)
				{
					DrawTile(g, tile1, offset_x, y, Game.TR_NONE);
				}

				tileindex_x++;
			}

			index_y++;
		}
	}
    internal static void DrawTile(Graphics gr, int num, int x, int y, int flags)
	{
		if (num == 0)
			return;
		if (num == 0x1f)
			return;

		int icon_tileset;

		if (num <= 20)
		{
			icon_tileset = GoGoRescue.ICON_IDX_TILESET_A;
			num -= 1;
		}
		else if (num <= 25)
		{
			icon_tileset = GoGoRescue.ICON_IDX_TILESET_B;
			num -= 22;
		}
		else if (num <= 28)
		{
			icon_tileset = GoGoRescue.ICON_IDX_TILESET_C;
			num -= 26;
		}
		else if (num <= 127) // base ascii + conversion
		{
			icon_tileset = GoGoRescue.ICON_IDX_FONT_TILESET;
			num -= 32;
		}
		else
		{
			return;
		}

		if (num < 0)
			num += 0x100;
	
		GoGoRescue.image[icon_tileset].drawimage(gr, x, y, num, flags);
        
    }

	internal static void DisplayHUD()
	{
		if (target_flash > 0)
			target_flash--;

		const int TEXTPOS_X = 2; // left
		const int TEXTPOS_Y = 2; // top

		int ifont = GoGoRescue.IDX_HUDFONT;

		// draw score
		if ((level_flags & Game.LEVEL_SHOW_SCORE) != 0)
		{
			string tmp = "00000";
			tmp += level_score;
			tmp = tmp.Substring(tmp.Length - 5);
			sbyte[] score_str = GoGoRescue.hfont[ifont].getFromString(tmp);

			GoGoRescue.hfont[ifont].drawTextLine(g, score_str, TEXTPOS_X, TEXTPOS_Y, 20, null, 0, 0);

			if ((target_flash == 0) || ((target_flash & 2) == 0))
			{
				DrawMedal();
			}
		}

		// draw time
		if ((level_flags & Game.LEVEL_SHOW_TIME2) != 0)
		{
			if (level_time < 10 && level_time_ticks >= 10)
			{
				// do not show time
			}
			else
			{
                GoGoRescue.hfont[ifont].drawTextLine(g, level_time_str, canvas_midx, canvas_height, 33, null, 0, 0);
			}
		}
		else if ((level_flags & Game.LEVEL_SHOW_TIME) != 0)
		{
            GoGoRescue.hfont[ifont].drawTextLine(g, level_time_str, TEXTPOS_X, TEXTPOS_Y, 20, null, 0, 0);

			if ((target_flash == 0) || ((target_flash & 2) == 0))
			{
				DrawMedal();
			}
		}

		DisplayMessage();
	}

    internal static void DrawMedal()
	{
		int xx = 7;
		int yy = 7;
		int iicon = GoGoRescue.ICON_GUI;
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

		GoGoRescue.image[iicon].draw(g, canvas_width - xx, yy, imedal, Game.TR_NONE);

		if (target_str != null)
		{
            GoGoRescue.hfont[GoGoRescue.IDX_TINYFONT].drawTextLine(g, target_str, canvas_width - xx * 2, 2, 24, null, 0, 0);
		}
	}

	internal static void DisplayScrollArrows()
	{
		// extra scroll animation
		int[] off = {0, 1, 2, 1, 0, -1, -2, -1};

		int pad = GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].getElementHeight() / 2;
		int xx = canvas_width / 3;
		int yy = canvas_height / 3;

		int add = off[cycle & 0x07];

        // top

		if ((scrollDirs & Game.UIFLAG_SCROLL_TOP) != 0)
		{
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, xx, pad + add, 0, Game.TR_NONE);
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, xx * 2, pad + add, 0, Game.TR_NONE);
		}

        // bottom

		if ((scrollDirs & Game.UIFLAG_SCROLL_BOTTOM) != 0)
		{
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, xx, canvas_height - pad - add, 1, Game.TR_NONE);
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, xx * 2, canvas_height - pad - add, 1, Game.TR_NONE);
		}

        // left

        if ((scrollDirs & Game.UIFLAG_SCROLL_LEFT) != 0)
		{
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, pad + add, yy, 2, Game.TR_NONE);
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, pad + add, yy * 2, 2, Game.TR_NONE);
		}

        // right

        if ((scrollDirs & Game.UIFLAG_SCROLL_RIGHT) != 0)
		{
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, canvas_width - pad - add, yy, 3, Game.TR_NONE);
            GoGoRescue.image[GoGoRescue.ICON_IDX_ARROWS].draw(g, canvas_width - pad - add, yy * 2, 3, Game.TR_NONE);
        }
	}

	internal static void Scroll()
	{
		int preposx = scrollx;
		int preposy = scrolly;
		int scroll_speed = 32;

		int xx = map_x_maxpix >> 1;
		int yy = map_y_maxpix >> 1;

		if (padMode == Game.PADDEFMODE_PAD)
		{
			if (active != -1)
			{
				xx = (obj[active][Game.ol_pos_x] >> 8) + active_dir * (canvas_width >> 3);
				yy = (obj[active][Game.ol_pos_y] >> 8) - 16;

				int xdiff = 0;
				int ydiff = 0;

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

			if (!bLookAround)
			{
				int xdiff = xx - scrollx;
				int ydiff = yy - scrolly;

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

		if (preposx != scrollx || preposy != scrolly)
		{
			spt_event &= ~Game.EVT_SCREENCHANGED;
		}
		else
		{
			spt_event |= Game.EVT_SCREENCHANGED;
		}
	}

	internal static void SetScrollToPlayer()
	{
		if (active != -1)
		{
			active_dir = ((obj[active][Game.ol_qtype] & 32) != 0) ? -1 : 1;

			int xx = (obj[active][Game.ol_pos_x] >> 8) + active_dir * (canvas_width >> 3);
			int yy = (obj[active][Game.ol_pos_y] >> 8) - 16;

			scrollx = xx - canvas_midx;
			scrolly = yy - canvas_midy;
		}

		camspeed_x = 0;
		camspeed_y = 0;
	}
	internal static void InitObjectLists()
	{
		actlist = -1;
		inactlist = -1;
		notusedlist = 0;
		sleeperlist = -1;

		int i;

		for (i = 0; i < Game.OBJECT_MAX; i++)
		{
			obj[i][Game.ol_next] = i + 1;
			obj[i][Game.ol_type] = 0;
		}
		obj[Game.OBJECT_MAX - 1][Game.ol_next] = -1;

		trajectory_line = AddObject(Game.TYPE_TRAJANGLE, 0, 0);
		obj[trajectory_line][Game.ol_component] = Game.trget_line;
	}
	internal static void AddGrunt(int a, int txt)
	{
		int i;
		int str = tempString_allocate();

		if (str >= 0)
		{
			tempString[str] = GoGoRescue.hfont[0].getFromString(BoxALApplication.dictionary(txt));
			i = AddObject(32, obj[a][Game.ol_pos_x] - 0x400, obj[a][Game.ol_pos_y] - CARRY_HEIGHT_DARWIN);
			obj[i][Game.ol_refvalue] = str;
		}
	}
	internal static void AddScreamLetter(int a, int letter)
	{
		int i = AddObject(Game.TYPE_TEXTBOX, obj[a][Game.ol_pos_x], obj[a][Game.ol_pos_y] - 0xA00);
		obj[i][Game.ol_refvalue] = letter;
	}
	internal static short AddObject(int type, int x, int y)
	{
		int i = -1; // this had better get set, otherwise -> crash

		GoGoRescue.debug("AddObject( " + type + " )");

		// if these fail, there's something seriously wrong

		if (notusedlist != -1)
		{
			i = notusedlist;
			notusedlist = obj[i][Game.ol_next];

			obj[i][Game.ol_next] = actlist;
			actlist = i;
		}
		else
		{
			int j;

			for (j = actlist; j != -1; j = obj[j][Game.ol_next])
			{
				if ((obj[j][Game.ol_qtype] & Game.QTYPE_AUTO) != 0)
				{
					i = j;
					break;
				}
			}

			if (i == -1)
			{
				BoxALApplication.DebugOut(BoxALApplication.DEBUG_INFO, "Run out of objects");

                // this should never happen, and it may cause crash
                // but we need valid object
                i = 1;
			}
		}

		int angle;

		angle = obj[i][Game.ol_next];
		for (int j = 0; j < Game.ol_SIZE; j++)
		{
			obj[i][j] = 0;
		}
		obj[i][Game.ol_next] = angle;
		obj[i][Game.ol_type] = type;
		obj[i][Game.ol_pos_x] = x;
		obj[i][Game.ol_pos_y] = y;
		obj[i][Game.ol_refpos_y] = y;
		obj[i][Game.ol_qtype] = Game.obj_props[type][Game.prop_qtype];
		obj[i][Game.ol_proptype] = -1;

		if ((Game.obj_props[type][Game.prop_qtype] & Game.QTYPE_ANIMATED) != 0)
		{
			Anim_Start(i, Game.obj_props[type][Game.prop_animindex]);
		}

		if (type == Game.TYPE_DARWIN && active == -1)
		{
			active = i;
		}

		return (short)i;
	}

	internal static void RemoveObject(int _ref)
	{
		int i;

		obj[_ref][Game.ol_state] = Game.STATE_NOTUSED;


		// remove from actlist

		if (_ref == actlist)
		{
			actlist = obj[_ref][Game.ol_next];
		}
		else
		{
			for (i = actlist; i != -1; i = obj[i][Game.ol_next])
			{
				if (obj[i][Game.ol_next] == _ref)
				{
					obj[i][Game.ol_next] = obj[_ref][Game.ol_next];
					break;
				}
			}
		}

		// add to notusedlist or sleeperlist

		if (obj[_ref][Game.ol_propgroup] == 0)
		{
			obj[_ref][Game.ol_next] = notusedlist;
			notusedlist = _ref;
		}
		else
		{
			PutToSleep(_ref);
		}
	}

	internal static void PutToSleep(int _ref)
	{
		int pgroup = obj[_ref][Game.ol_propgroup];

		obj[_ref][Game.ol_next] = sleeperlist;
		sleeperlist = _ref;

		// send message, as sleeper is now asleeper
		SendMessage(_ref, Game.MSG_COMPONENT_FINISHED);

		int i;

		// check if there is more in the group
		for (i = actlist; i != -1; i = obj[i][Game.ol_next])
		{
			if (obj[i][Game.ol_propgroup] == pgroup)
			{
				return;
			}
		}

		for (i = inactlist; i != -1; i = obj[i][Game.ol_next])
		{
			if (obj[i][Game.ol_propgroup] == pgroup)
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
			next = obj[i][Game.ol_next];

			if (obj[i][Game.ol_propgroup] == grp)
			{
				if (i == sleeperlist)
				{
					sleeperlist = obj[i][Game.ol_next];
				}
				else
				{
					int j;

					for (j = sleeperlist; j != -1; j = obj[j][Game.ol_next])
					{
						if (obj[j][Game.ol_next] == i)
						{
							obj[j][Game.ol_next] = obj[i][Game.ol_next];
							break;
						}
					}
				}

				// add to notused objectlist
				obj[i][Game.ol_next] = notusedlist;
				notusedlist = i;
			}
		}

	}

	internal static void CheckNonActiveObjects()
	{
		int i, prev;
		int next;
		int dx;
		int center_x = scrollx + canvas_midx;
		int center_y = scrolly + canvas_midy;

		for (i = inactlist, prev = inactlist; i != -1; i = next)
		{
			next = obj[i][Game.ol_next];
			dx = obj[i][Game.ol_pos_x] - (center_x << 8);
			int dy = obj[i][Game.ol_pos_y] - (center_y << 8);
			if (dx > -INACTIVE_BORDER && dx < INACTIVE_BORDER && dy > -INACTIVE_BORDER && dy < INACTIVE_BORDER)
			{
				if (i == inactlist)
				{
					inactlist = obj[i][Game.ol_next];
					prev = inactlist;
				}
				else
				{
					obj[prev][Game.ol_next] = obj[i][Game.ol_next];
				}
				obj[i][Game.ol_next] = actlist;
				actlist = i;
			}
			else
			{
				prev = i;
			}
		}

		for (i = actlist, prev = actlist; i != -1; i = next)
		{
			next = obj[i][Game.ol_next];
			dx = obj[i][Game.ol_pos_x] - (center_x << 8);
			int dy = obj[i][Game.ol_pos_y] - (center_y << 8);
			if ((obj[i][Game.ol_qtype] & Game.QTYPE_FORCEACTIVE) == 0
				 && (dx <= -INACTIVE_BORDER || dx >= INACTIVE_BORDER || dy <= -INACTIVE_BORDER || dy >= INACTIVE_BORDER))
			{
				if (i == actlist)
				{
					actlist = obj[i][Game.ol_next];
					prev = actlist;
				}
				else
				{
					obj[prev][Game.ol_next] = obj[i][Game.ol_next];
				}

				if ((obj[i][Game.ol_qtype] & Game.QTYPE_AUTO) != 0)
				{
					obj[i][Game.ol_next] = notusedlist;
					notusedlist = i;
				}
				else
				{
					obj[i][Game.ol_next] = inactlist;
					inactlist = i;
				}
			}
			else
			{
				prev = i;
			}
		}
	}

	internal static void CheckNonActiveObjectKills()
	{
		int i;
		int j;
		int next;

		for (i = inactlist; i != -1; i = next)
		{
			next = obj[i][Game.ol_next];
			if ((obj[i][Game.ol_qtype] & Game.QTYPE_KILLED) != 0)
			{
				if (i == inactlist)
				{
					inactlist = obj[i][Game.ol_next];
				}
				else
				{
					for (j = inactlist; j != -1; j = obj[j][Game.ol_next])
					{
						if (obj[j][Game.ol_next] == i)
						{
							obj[j][Game.ol_next] = obj[i][Game.ol_next];
							break;
						}
					}

				}

				if (obj[i][Game.ol_propgroup] == 0)
				{
					// remove to notusedlist
					obj[i][Game.ol_next] = notusedlist;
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
