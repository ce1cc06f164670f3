/*
 * Builds rectangular platform records from tile property flags, counts the objects standing on
 * each, and melts or shatters platforms, dropping whatever loses its footing. It also steps each
 * object's sprite animation through a command table, shows timed on-screen messages, manages four
 * temporary byte-string slots, and positions RLE resource streams. Platforms share three grids:
 * tileprops holds flags, maptiles2 holds tile art, and mapinfo holds a platform id or, with 0x80
 * set, a non-platform entry. CreatePlatformGroups must run first. Each pass, ZeroPlatformCounts
 * and then IncPlatformCounts should run before UpdatePlatforms reads the counts, or the counts
 * keep growing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

public partial class GamePlay
{
#region variables

	internal static sbyte[] rnd = new sbyte[256];

	internal static short[] tiledata = new short[26 * 8];

#region top_bottom console messages

	internal static sbyte[] bucket_sort = new sbyte[24];
	internal static short[] spt_jumpqueue = new short[16];
	internal static short[] spt_jumptype = new short[16];
	internal static short[] spt_stack = new short[8];
	internal static short[] spt_loop_count = new short[8];
	internal static short[] spt_stackedevent = new short[8];
	internal static short[] groupcount = new short[16];

#endregion

	internal static string scream = " WOOOooo  Aaaaahhhh!";

	internal static int[] bubbleState = new int[6]; // 0 is inactive, 1 invisible, 2 tutorial message 3-6 are icons
	internal static readonly int[] BUBBLE_STARTFRAME = { 0, 24, 48, 48, 96, 72 };
	internal static int[] bubbleX = new int[6];
	internal static int[] bubbleY = new int[6];

	internal static bool centreTap = false;

	internal static int[] bigMedals = { 0, 143, 140, 141, 142 };
	internal static int[] smallMedals = { 0, 121, 118, 119, 120 };

	internal static readonly int[] bounce = { -4, -6, -4, 0 }; // start bouncing
	internal static readonly int[] titleBounce = { 0, -5, -8, -5, 0, -1 };  // start bouncing - title screen
	internal static int titleBounceLen = 6;

	internal static int lc_gap_y = 0;
	internal static int lc_gap_x = 0;
	/// <summary>
	/// Twelve-step wave that rises to 5, falls to -5 and returns to 0.
	/// </summary>
	internal static int[] introRipple = { 0, 2, 4, 5, 4, 2, 0, -2, -4, -5, -4, -2 };

	internal static int iconCycle = 0;
	internal static int bubbleCycle = 0;
	internal static bool bHovering = false;

	internal static int[] iconFrames =
		{
		    0, 0, 0, 0, 1, 1, 2, 2, 3, 3, // person in water
		    4, 4, 5, 5, 6, 6, // drill machine
		    7, 7, 7, 7, 7, 7, 7, 7, 8, 8, 8, 8, 9, 9, 10, 10, 11, 11, // melting platform
		    12, 12, 13, 13, 14, 14, 14, 14, 14, 14, 14, 14, 14, 14, 15, 15, 15, 15, 16, 16, 17, 17, 18, 18, 19, 19, 20, 20, 21, 21, // tunnel
		    22, 22, 22, 22, 22, 22, 22, 22, 23, 23, 23, 23, 24, 24, 25, 25, 26, 26, 27, 27, 28, 28, // rocket
		    28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 28, 29, 29, 30, 30, 31, 31, 30, 30, 29, 29, 32, 32, 29, 29, 30, 30, 31, 31, 30, 30, 29, 29, 32, 32
		};
	internal static int[] bubbleFrames_Hover =    { 0, 1, 2, 3, 2, 1, -1 };
	internal static int[] bubbleFrames_Appear =   { 8, -1 };
	internal static int[] bubbleFrames_Vanish =   { 9, 8, 7, 6, 5, -1 };
	internal static int[] bubbleFrames_Activated =   { 9, 1, 9, 1, -1 };

	internal static readonly int[] mini_platforms = { 12, 9, 8, 14, 15, 13 };
	internal static readonly int[] mini_ladders = { 4, 10, 11, 5, 6, 7 };

	/// <summary>
	/// Per-stream decoder state: the buffer, read offset and current run, indexed by stream number
	/// 0 to 2, reset by SetupRLEDecomp.
	/// </summary>
	internal static sbyte[][] rle_buf = new sbyte[3][];
	internal static int[] rle_off = new int[3];
	internal static int[] rle_run_cnt = new int[3];
	internal static int[] rle_run_val = new int[3];

	internal static InputStream RLEis = null;
	internal static DataInputStream RLEdis = null;

	/// <summary>
	/// Both throw tables hold 14 entries.
	/// </summary>
	internal static readonly int[] throw_speeds = { 38, 36, 36, 34, 32, 31, 29, 26, 23, 21, 20, 17, 13, 13 };
	internal static readonly int[] throw_angles = { 0, 8, 16, 24, 32, 36, 31, 26, 20, 12, 5, 5, 5, 5 };
#endregion

#region Draw platforms
	/// <summary>
	/// Assigns each cell of a platform the platform's index in mapinfo and fills platforms[] with
	/// type, position, size, count and timer. Cells left at -1 are not part of any platform.
	/// </summary>
	internal static void  CreatePlatformGroups()
	{
		//mark all tiles as unused
		for(int y = 0; y < map_y_size; y++)
		{
			for(int x = 0; x < map_x_size; x++)
				mapinfo[x][y] = -1;
		}

		num_platforms = 0;
		for(int y = 0; y < map_y_size; y++)
		{
			for(int x = 0; x < map_x_size; x++)
			{
				// 0x800, 0x40 and 0x20 are the brick, glass and melting material bits, as
				// CreateDebris's cases use them.
				int platform = tileprops[x][y] & (2048  |  64  |  32);
				// Only an unclaimed cell starts a new platform, so later cells of the same block
				// are skipped once they have been filled in.
				if(mapinfo[x][y] == - 1 && platform != 0)
				{
					// Bit 0x01 marks the platform as enabled. Melting or breaking clears it, and
					// UpdatePlatforms only acts on platforms that still have it.
					platforms[num_platforms][PLATFORM_TYPE] = platform | 0x01; // reset platform
					if((platform & 0x0020) != 0)
					{
						Game.RequestGFX(46); // MELTING (LARGE TILE) PLATFORMS
						Game.RequestGFX(47); // MELTING (LARGE TILE) PLATFORMS
					}
					else if((platform & 0x0040) != 0)
					{
						Game.RequestGFX(43); // GLASS PLATFORM
						Game.RequestGFX(44); // GLASS PLATFORM
					}
					else
					{
						Game.RequestGFX(45); // large floor platform
					}

					platforms[num_platforms][PLATFORM_X] = x;
					platforms[num_platforms][PLATFORM_Y] = y;
					//scan for width
					int w = 0;
					// Width is measured along the top row only, while each cell shares any of this
					// platform's material bits.
					while((x + w < map_x_size) && ((tileprops[x + w][y] & platform) != 0))
					{
						mapinfo[x + w][y] = (sbyte) num_platforms;
						w++;
					}


					platforms[num_platforms][PLATFORM_XS] = w;
					// fill in
					int h = 0;
					// Height is measured down the first column, and then the whole width of each
					// row is claimed. For example, a 3-wide, 2-tall block at (5,4) gives XS=3,
					// YS=2 and six cells set to the id.
					while((y + h < map_y_size) && ((tileprops[x][y + h] & platform) != 0))
					{
						for(int i = 0; i < w; i++)
						   mapinfo[x + i][y + h] = (sbyte) num_platforms;
						h++;
					}
					platforms[num_platforms][PLATFORM_YS] = h;

					// count of objects standing on the platform
					platforms[num_platforms][PLATFORM_COUNT] = 0;

					// melting platforms
					platforms[num_platforms][PLATFORM_TIMER] = 0;

					// check above me
					if(y > 0)
					{
						// If any cell directly above carries the 0x08 junction bit, the platform
						// grows up one row to include it: Y drops by one and YS rises by one.
						bool junc = false;
						for(int i = 0; i < w; i++)
						{
							if((tileprops[x + i][y - 1] & 0x0008) != 0)
								junc = true;
						}
						if(junc)
						{
							// they are attached! Copy the above tile
							for(int i = 0; i < w; i++)
							   mapinfo[x + i][y - 1] = (sbyte) num_platforms;
							// add the junction property
							platforms[num_platforms][PLATFORM_TYPE] |= 0x0008;
							platforms[num_platforms][PLATFORM_Y]--;
							platforms[num_platforms][PLATFORM_YS]++;
						}
					}
					num_platforms++;
				}
			}
		}

		for(int y = 0; y < map_y_size; y++)
		{
			String row = ":";
			for(int x = 0; x < map_x_size; x++)
			{
				int id = mapinfo[x][y];
				if(id == - 1)
				{
					row += ".";
				}
				else
				{
					row += "X";
				}
			}
		}
	}

	internal static void  ZeroPlatformCounts()
	{
		for(int i = 0; i < num_platforms; i++)
		{
			platforms[i][PLATFORM_COUNT] = 0;
		}
	}

	/// <summary>
	/// The probe point is 256 units below the object, a sixteenth of a 4096-unit tile
	/// (CheckBreakingGlass shifts by 12 to get the tile).
	/// </summary>
	internal static void  IncPlatformCounts(int idx)
	{
		int type = obj[idx][GoGoRescue.OBJ_TYPE];
		if(type == GoGoRescue.OBJTYPE_NONE ||(type >= GoGoRescue.OBJTYPE_EFFECT_ZZ))
			return ;

		int at = GetTileInfo(obj[idx][GoGoRescue.OBJ_X], obj[idx][GoGoRescue.OBJ_Y] + 256);

		// A result with 0x80 set is not a platform id. That covers both ground entries and the -1
		// of unused cells, so only real platforms are counted.
		if((at & 0x0080) == 0)
			platforms[at][PLATFORM_COUNT]++;
	}


	/// <summary>
	/// Once a melting platform's timer is running it keeps going even if the objects step off. The
	/// trigger call sets it to 1 and increments it to 2, so the platform melts on the 15th call,
	/// when the timer reaches 16.
	/// </summary>
	internal static void  UpdatePlatforms()
	{
		for(int i = 0; i < num_platforms; i++)
		{
			if((platforms[i][PLATFORM_TYPE] & (0x01  |  0x20)) == (0x01  |  0x20)) //platform & melting
			{
				if(platforms[i][PLATFORM_COUNT] >= 2 && platforms[i][PLATFORM_TIMER] == 0)
				{
					//2 or more objects standing on it
					platforms[i][PLATFORM_TIMER] = 1; //start the melt
				}

				if(platforms[i][PLATFORM_TIMER] > 0) //it's melting
				{
					platforms[i][PLATFORM_TIMER]++;
					if(platforms[i][PLATFORM_TIMER] >= 16) //melted
					{
						ModifyPlatformTiles(i, true);
						// With 0x01 cleared, the first test in this loop skips the platform from
						// now on.
						platforms[i][PLATFORM_TYPE] &= ~0x0001; // platform disabled
						CreateDebris(i, 0, 0, 32);
					}
					else
					{
						CreateDebris(i, 0, 0, 0);
					}
				}
			}
		}
	}

	/// <summary>
	/// x and y are fixed-point map coordinates, with 4096 units per tile. This returns true only
	/// when the glass tile belongs to a glass platform, which is then destroyed.
	/// </summary>
	internal static bool  CheckBreakingGlass(int x, int y)
	{
		int at = GetTileProp(x, y);
		if((at & 0x0040) == 0)
			return false;

		int index =  mapinfo [x >> 12][y >> 12];
		if(((index & 0x0080) == 0) &&(platforms[index][PLATFORM_TYPE] & 0x40) != 0)
		{
			Effects.CreateEffect(0, x, y, 0, 0);
			CreateDebris(index, x, y, 0x0040);
			GoGoRescue.PlaySFX(SFX_GLASS_BREAK); // glass break
			ModifyPlatformTiles(index, true);
			platforms[index][PLATFORM_TYPE] &= ~0x0001; // platform disabled
			return true;
		}

		return false;
	}

	/// <summary>
	/// type chooses the effect ids and how many are made per cell. x and y are passed on to every
	/// effect. Rows start at plat_y1+1, so a platform one row tall produces no debris.
	/// </summary>
	internal static void  CreateDebris(int plat, int x, int y, int type)
	{
		int plat_x1 = platforms[plat][PLATFORM_X];
		int plat_y1 = platforms[plat][PLATFORM_Y];
		int plat_x2 = plat_x1 + platforms[plat][PLATFORM_XS];
		int plat_y2 = plat_y1 + platforms[plat][PLATFORM_YS];

		int glass, glass_runs, dust, dust_runs;

		switch(type)
		{
			case 0x0040: // glass
				glass = 1;
				glass_runs = 1;
				dust = 2;
				dust_runs = 2;
				break;
			case 0x0800: //brick
				glass = 3;
				glass_runs = 1;
				dust = 4;
				dust_runs = 0;
				break;
			case 0x0020: //melting
				glass = 5;
				glass_runs = 1;
				dust = 6;
				dust_runs = 1;
				break;
			default:
				glass = 0;
				glass_runs = 0;
				dust = 6;
				dust_runs = 1;
				break;
		}

		// generate some effects on the surface
		for(int cy = plat_y1 + 1; cy < plat_y2; cy++)
		{
			for(int cx = plat_x1; cx < plat_x2; cx++)
			{
				for(int n = 0; n < glass_runs; n++)
				{
					int effect = glass;
					// For brick, randRange(3) returning 0 swaps in effect 4 for some of the
					// pieces.
					if((glass == 3) && (Effects.randRange(3) == 0))
						effect = 4;
					// Each piece lands inside the cell, offset by 8 plus randRange(16) steps of
					// 128 units on each axis.
					Effects.CreateEffect(effect ,(cx << 12) +((8  + Effects.randRange(16)) << 7),(cy << 12) +((8  + Effects.randRange(16)) << 7), x, y);
				}
				for(int n = 0; n < dust_runs; n++)
				{
					// When there are no glass runs (the default case), dust is only made when
					// randRange(8) is at most 0, which thins it out.
					if((glass_runs > 0) || (Effects.randRange(8) <= 0)) // reducing the number of these effects
					   Effects.CreateEffect(dust ,(cx << 12) +((4  + Effects.randRange(24)) << 7),(cy << 12) +((4  + Effects.randRange(24)) << 7), x, y);
				}
			}
		}
	}

	/// <summary>
	/// is_clear=true removes the platform's cells, and false puts them back. The round trip works
	/// because clearing stores the tile art in the low seven bits of mapinfo, and restoring copies
	/// it back into maptiles2.
	/// </summary>
	internal static void  ModifyPlatformTiles(int plat, bool is_clear)
	{
		int x, y;
		short flags = (short) platforms[plat][PLATFORM_TYPE];
		// The flags a body cell must carry exactly: the platform's material bits plus 0x01.
		short setflags =(short)((platforms[plat][PLATFORM_TYPE] &(0x20  |  0x40  |  0x800))|0x01);
		short checkflags = (0x01  |  0x08  |  0x20  |  0x40  |  0x800);

		int ox = platforms[plat][PLATFORM_X];
		int oy = platforms[plat][PLATFORM_Y];

		for(y = 0; y < platforms[plat][PLATFORM_YS]; y++)
		{
			short newflags = setflags;
			// The top row of a junction platform holds only the 0x08 bit, so it is matched and
			// restored with that value instead.
			if((y == 0) && (flags & 0x0008) != 0)
			{
				// add the joining top
				newflags = 0x0008;
			}

			for(x = 0; x < platforms[plat][PLATFORM_XS]; x++)
			{
				if(is_clear)
				{
					// are we AN instance of THIS platform?
					if((tileprops[ox + x][oy + y] & checkflags) == newflags)
					{
						mapinfo[ox + x][oy + y] = (sbyte) (maptiles2[ox + x][oy + y] | 0x80); // convert this to ground
						maptiles2[ox + x][oy + y] = 0;
						tileprops[ox + x][oy + y] = 0;
					}
				}
				else
				{
					// if this had any flags, then it is already taken
					if((tileprops[ox + x][oy + y] & checkflags) == 0)
					{
						maptiles2[ox + x][oy + y] = (sbyte) (mapinfo[ox + x][oy + y] & 0x7f);
						tileprops[ox + x][oy + y] = newflags;
						mapinfo[ox + x][oy + y] = (sbyte) plat;
					}
				}
			}
		}

		// check anyone on this object;
		if(is_clear)
			CheckForFallingObjects();

		// The trajectory_line object's type is zeroed whether the platform was cleared or
		// restored.
		obj[trajectory_line][GoGoRescue.OBJ_TYPE] = 0;
	}

	/// <summary>
	/// Walks the active list through OBJ_NEXT until -1. An object falls when it can fall, the tile
	/// 256 units below lacks bit 0x01, and its type is 0, 2, 4 or 5. A bomb that is already
	/// activated is left alone.
	/// </summary>
	internal static void  CheckForFallingObjects()
	{
		// conditions: ground isn't there/object is bomb, handlebarred or block
		for(int outer = actlist; outer != -1; outer = obj[outer][GoGoRescue.OBJ_NEXT])
		{
			if(((obj[outer][GoGoRescue.OBJ_FLAGS] & OBJFLAG_CAN_FALL) != 0) && ((GetTileProp(obj[outer][GoGoRescue.OBJ_X], obj[outer][GoGoRescue.OBJ_Y] + 256) & 0x01) == 0) && ((obj[outer][GoGoRescue.OBJ_TYPE] == 0) ||(obj[outer][GoGoRescue.OBJ_TYPE] == 2) ||(obj[outer][GoGoRescue.OBJ_TYPE] == 4) ||(obj[outer][GoGoRescue.OBJ_TYPE] == 5)))
			{
				if (!((obj[outer][GoGoRescue.OBJ_TYPE] == GoGoRescue.OBJTYPE_BOMB) && ((obj[outer][GoGoRescue.OBJ_FLAGS] & OBJFLAG_ACTIVATED) != 0)))
				{
					// Types 4 and 5 first drop the object they hold, which is launched with an
					// upward speed of -256.
					if(((obj[outer][GoGoRescue.OBJ_TYPE] == 4) ||(obj[outer][GoGoRescue.OBJ_TYPE] == 5)))
					{
						// also drop what's on top of you
						int idx = DropObject(outer);
						SetObjectState(idx, GoGoRescue.STATE_FLYING, 2);
						obj[idx][OBJ_SPEED_X] = 0;
						obj[idx][OBJ_SPEED_Y] = - 256;
					}
					SetObjectState(outer, GoGoRescue.STATE_FLYING, 2);
					obj[outer][OBJ_SPEED_X] = obj[outer][OBJ_SPEED_Y] = 0;

					// A bomb that starts falling also starts its fuse.
					if(obj[outer][GoGoRescue.OBJ_TYPE] == OBJTYPE_BOMB)
					{
						StartBombTicking(outer);
					}
				}
			}
		}
	}

#endregion

#region Sprite Animator

	internal static void  Anim_Start_All(int index, int seq, int seq2)
	{
		Anim_Start(index, seq);
	}

	/// <summary>
	/// seq -1 is ignored. Restarting the sequence that is already playing changes nothing, so this
	/// can be called every frame. A new sequence is updated at once so its first frame shows
	/// immediately.
	/// </summary>
	internal static void  Anim_Start(int index, int seq)
	{
		if(seq == - 1)
			return ;

		if(obj[index][GoGoRescue.OBJ_ANIM1_SEQ] != seq)
		{
			obj[index][GoGoRescue.OBJ_ANIM1_SEQ] = seq;
			obj[index][GoGoRescue.OBJ_ANIM1_INDEX] = 0;
			obj[index][GoGoRescue.OBJ_ANIM1_DUR] = 0;
			obj[index][GoGoRescue.OBJ_ANIM1_FLAGS] = 0;
			Anim_Update(index);
		}

	}

	internal static void  Anim_Stop(int index)
	{
		obj[index][GoGoRescue.OBJ_ANIM1_SEQ] = 0;
	}


	/// <summary>
	/// seq 0 means stopped. A frame entry is five values: gfx, frame, xoff, yoff, dur. A frame with
	/// dur 5 is held for six updates, because the counter runs 5,4,3,2,1 and the next entry is read
	/// when it reaches 0. Negative entries are commands, some of which read one operand that
	/// follows them.
	/// </summary>
	internal static void Anim_Update(int index)
	{
		int seq = obj[index][GoGoRescue.OBJ_ANIM1_SEQ];
		if(seq == 0)
			return ;

		if(obj[index][GoGoRescue.OBJ_ANIM1_DUR]-- <= 0)
		{
			int entry = animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]];
			obj[index][GoGoRescue.OBJ_ANIM1_INDEX]++;
			if(entry < 0)
			{
				switch(entry)
				{
					case - 1:
						obj[index][GoGoRescue.OBJ_ANIM1_SEQ] = 0;
						break;
						// stop
					case - 2:
						// The counter is set to 99 and the index is moved back onto the -2, so the
						// same command is read again after another 100 updates.
						obj[index][GoGoRescue.OBJ_ANIM1_DUR] = 99;
						obj[index][GoGoRescue.OBJ_ANIM1_INDEX]--;
						break;
						// forever
					case - 3:
						obj[index][GoGoRescue.OBJ_ANIM1_INDEX] = 0;
						// Commands that recurse leave the counter already non-positive, so the
						// next entry is read in the same tick.
						Anim_Update(index);
						break;
					// repeat
					case - 4:
						// The operand is the number of the sequence to switch to, which then plays
						// from its start.
						obj[index][GoGoRescue.OBJ_ANIM1_SEQ] = animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]++];
						obj[index][GoGoRescue.OBJ_ANIM1_INDEX] = 0;
						obj[index][GoGoRescue.OBJ_ANIM1_FLAGS] = 0;
						Anim_Update(index);
						break;
						// re_anim
					case - 5:
						obj[index][GoGoRescue.OBJ_ANIM1_DUR] = animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]++];
						obj[index][GoGoRescue.OBJ_ANIM1_FRAME]++;
						break;
						// pause_anim
					case - 6:
						obj[index][GoGoRescue.OBJ_ANIM1_DUR] = animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]++];
						obj[index][GoGoRescue.OBJ_ANIM1_FRAME]--;
						break;
						// go_back
					case - 7:
						// The index points at the operand n, so it lands n+1 entries before the
						// -7. With n=3 it goes back to four entries before the command.
						obj[index][GoGoRescue.OBJ_ANIM1_INDEX] -= (short)(animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]] + 2);
						Anim_Update(index);
						break;
						// skip_back
					case - 9:
						GoGoRescue.PlaySFX(animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]++]);
						Anim_Update(index);
						break;
					case - 12:
						Anim_Update(index);
						break;
						// hide
					case - 13:
						Anim_Update(index);
						break;
						// unhide
						// UN/HIDE, shake, start splash
					case - 10:
						obj[index][GoGoRescue.OBJ_ANIM1_FLAGS] |= animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]++];
						Anim_Update(index);
						break;
					case - 11:
						obj[index][GoGoRescue.OBJ_ANIM1_FLAGS] &= ~animseq[seq][obj[index][GoGoRescue.OBJ_ANIM1_INDEX]++];
						Anim_Update(index);
						break;
				}
			}
			else
			{
				// set frame image and frame length
				obj[index][GoGoRescue.OBJ_ANIM1_GFX] = (short) entry;
				int i = obj[index][GoGoRescue.OBJ_ANIM1_INDEX];
				obj[index][GoGoRescue.OBJ_ANIM1_FRAME] = animseq[seq][i];
				obj[index][GoGoRescue.OBJ_ANIM1_XOFF] = animseq[seq][i + 1];
				obj[index][GoGoRescue.OBJ_ANIM1_YOFF] = animseq[seq][i + 2];
				obj[index][GoGoRescue.OBJ_ANIM1_DUR] = animseq[seq][i + 3];
				obj[index][GoGoRescue.OBJ_ANIM1_INDEX] += 4;
			}
		}

		int anim_flags = obj[index][GoGoRescue.OBJ_ANIM1_FLAGS];

		if((anim_flags & ANIMFLAG_SMOKE_TRAIL) != 0)
			Effects.CreateSmokeRand(obj[index][GoGoRescue.OBJ_X], obj[index][GoGoRescue.OBJ_Y]);
		if((anim_flags & ANIMFLAG_EXPLOSION) != 0)
		{
			// The explosion flag is one-shot: it is cleared before its effect and sound are made.
			// The smoke flag, by contrast, makes smoke on every update while it stays set.
			obj[index][GoGoRescue.OBJ_ANIM1_FLAGS] &= ~ANIMFLAG_EXPLOSION;
			Effects.CreateEffect(7, obj[index][GoGoRescue.OBJ_X], obj[index][GoGoRescue.OBJ_Y], 0, 0);
			GoGoRescue.PlaySFX(19); // bomb fuse
		}
	}

	/// <summary>
	/// The offset is negated when the object is not x-flipped. A mirrored animation then draws at
	/// x-xoff with the 0x200 bit toggled in flags. Drawing errors are logged and not thrown.
	/// </summary>
	internal static void  Anim_Draw(int index, int x, int y, int flags)
	{	
		try
		{
			if (obj[index][GoGoRescue.OBJ_ANIM1_SEQ] != 0)
		{
			bool mirror = !((obj[index][GoGoRescue.OBJ_ANIM1_FLAGS]  &  ANIMFLAG_XFLIP) == 0);
			int xoff = obj[index][GoGoRescue.OBJ_ANIM1_XOFF];
			int yoff = obj[index][GoGoRescue.OBJ_ANIM1_YOFF];
			if((obj[index][GoGoRescue.OBJ_FLAGS]  &  OBJFLAG_XFLIP) == 0)
				xoff = - xoff;

			if(mirror)
			{
				GoGoRescue.image[obj[index][GoGoRescue.OBJ_ANIM1_GFX]].drawimage(g, x - xoff, y + yoff,obj[index][GoGoRescue.OBJ_ANIM1_FRAME], flags ^ 0x00000200);
			}
			else
			{
				GoGoRescue.image[obj[index][GoGoRescue.OBJ_ANIM1_GFX]].drawimage(g, x + xoff, y + yoff,obj[index][GoGoRescue.OBJ_ANIM1_FRAME], flags);
			}
		}
		}
		catch(Exception e) { BoxALApplication.DebugOut(0, "Anim_Draw: " + e); }
	}
#endregion

#region messages

	/// <summary>
	/// Shows the message for 40 calls of DisplayMessage, split into lines that fit 7/8 of the
	/// canvas width.
	/// </summary>
	internal static void  GameMessage(string message)
	{
		msgString = message;
		msgTime = 40;

		// Split the msgString up.
		vMessageText = new System.Collections.ArrayList();
		Menus.textSplitLines(message, (canvas_width * 7) >> 3 , vMessageText, 0);
	}

	internal static void  DisplayMessage()
	{
		if(msgTime > 0)
		{
			int cellheight = GoGoRescue.hfont[0].getHeight();

			// Lines are stacked downward from a quarter of the canvas height, one font cell apart.
			int py = canvas_midy / 2;
			for(int i = 0; i < vMessageText.Count; i++)
			{
				GoGoRescue.hfont[0].drawTextLine( g,(sbyte[]) vMessageText[i], canvas_midx, py, 17, null, 0, 0);
				py += cellheight;
			}
			msgTime--;
		}
	}
#endregion

#region Stack of strings sbyte[]
	/// <summary>
	/// Returns the first empty slot of four, or -1 when all are taken. The slot is not reserved
	/// until the caller stores a non-null array in it, so two calls without storing anything return
	/// the same index. tempString_init must run first.
	/// </summary>
	internal static int tempString_allocate()
	{
		for(int i = 0; i < 4; i++)
		{
			if(tempString[i] == null)
				return i;
		}
		return - 1;
	}

	internal static void  tempString_deallocate(int id)
	{
		tempString[id] = null;
	}

	internal static void  tempString_init()
	{
		tempString = new sbyte[4][];
	}

	internal static void  tempString_release()
	{
		for(int i = 0; i < 4; i++)
		{
			tempString[i] = null;
		}
		tempString = null;
	}
#endregion
		internal static void SetupRLEDecomp(int stream, sbyte[] buf, int offset)
		{
			rle_buf[stream] = buf;
			rle_off[stream] = offset;
			rle_run_cnt[stream] = 0;
			rle_run_val[stream] = 0;
		}

	/// <summary>
	/// Stream 0's run state is reset. The resource starts with a table of 4-byte little-endian
	/// offsets. For example, with index 2 it skips 8 bytes, reads bytes 8 to 11, and is then at
	/// position 12; an offset of 300 skips 288 more, leaving the stream at byte 300. Errors are
	/// logged, not thrown.
	/// </summary>
	internal static void  OpenRLEInputStream(string fname, int index)
	{
		rle_run_cnt[0] = 0;
		rle_run_val[0] = 0;
		try
		{
			RLEis = BoxALApplication.getResourceAsStream(fname);
			RLEdis = new DataInputStream( RLEis);
			index <<= 2;
			RLEdis.skip(index);

			int offset = RLEdis.read();
			offset |= RLEdis.read() << 8;
			offset |= RLEdis.read() << 16;
			offset |= RLEdis.read() << 24;
			// skip to next file
			RLEdis.skip(offset - index - 4);
		}
		catch(Exception e)
		{
			BoxALApplication.DebugOut(0, "OpenRLEInputStream(" + fname + "," + index + "): " + e);
		}

	}

	/// <summary>
	/// Close errors are ignored, and both references are nulled either way.
	/// </summary>
	internal static void  CloseRLEInputStream()
	{
		try
		{
			RLEdis.Close();
		}
		catch(Exception)
		{
		}
		RLEdis = null;
		RLEis = null;
	}

	/// <summary>
	/// The first value read becomes the high byte: 0x12 then 0x34 give 0x1234.
	/// </summary>
	internal static int ReadRLEShort(int stream)
	{
		int hi = ReadRLEVal(stream);
		return ( (hi << 8) | ReadRLEVal(stream) );
	}

	/// <summary>
	/// Swaps the two bytes: 0x1234 becomes 0x3412. The masks drop sign-extended bits, so 0x8000
	/// becomes 0x0080.
	/// </summary>
	internal static short  SwapEndeanShort(short val)
	{
		return (short)(((val >> 8) & 0xFF) +((val << 8) & 0xFF00));
	}



}

/// <summary>
/// Each method allocates Size1 rows of Size2 zeroed elements, so every row of the jagged array
/// exists and can be indexed at once.
/// </summary>
internal class RectangularArrays
{
	internal static int[][] ReturnRectangularIntArray(int Size1, int Size2)
	{
		int[][] Array = new int[Size1][];
		for (int array1 = 0; array1 < Size1; array1++)
		{
			Array[array1] = new int[Size2];
		}

		return Array;
	}
	internal static sbyte[][] ReturnRectangularSbyteArray(int Size1, int Size2)
	{
		sbyte[][] Array = new sbyte[Size1][];
		for (int array1 = 0; array1 < Size1; array1++)
		{
			Array[array1] = new sbyte[Size2];
		}

		return Array;
	}
	internal static short[][] ReturnRectangularShortArray(int Size1, int Size2)
	{
		short[][] Array = new short[Size1][];
		for (int array1 = 0; array1 < Size1; array1++)
		{
			Array[array1] = new short[Size2];
		}

		return Array;
	}
}
