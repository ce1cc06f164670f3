/*
 * Runs object-level physics, collision and drawing for gameplay, all working on the shared obj
 * table of int arrays linked from actlist through OBJ_NEXT. World coordinates are fixed point:
 * shifting right by 12 gives a tile index into tileprops and mapinfo, and shifting right by 8
 * gives the pixel units used for drawing and region tests. ObjMove and the settle helpers probe
 * tiles through GetTileProp, while ObjObjCollision tests each pair of collidable objects once and
 * dispatches on the lower type number. Bombs are armed by StartBombTicking and detonated by
 * ExplodeBomb, and DisplayObjects draws objects layer by layer, with the trajectory line
 * simulating a throw on a scratch object.
 */
using System;
using System.Windows.Forms;


public partial class GamePlay
{
	/// <summary>
	/// Arms a bomb once: the ACTIVATED flag makes repeat calls no-ops, and nothing is armed during
	/// the first four cycles. The fuse goes into OBJ_DIR, taken from OBJ_TIMER when positive, else
	/// 200 for a plain bomb, 60 for a sticky one and 1 for any other type. For example, a sticky
	/// bomb with OBJ_TIMER 0 gets a fuse of 60 and frame 0.
	/// </summary>
	internal static void StartBombTicking(int a) {
		if (cycle < 4) {
			return;
		}
		int[] o = obj[a];
		if ((o[OBJ_FLAGS] & OBJFLAG_ACTIVATED) == 0) {
			BoxALApplication.DebugOut(0, "Start Bomb: " + a);
			o[OBJ_FLAGS] |= OBJFLAG_ACTIVATED;
			int timer = 1;
			if (o[OBJ_TIMER] > 0) {
				timer = o[OBJ_TIMER];
			} else {
				switch (o[OBJ_TYPE]) {
				case OBJTYPE_BOMB:
					timer = 200;
					break;
				case OBJTYPE_BOMB_STICKY:
					timer = 60;
					break;
				}
			}
			o[OBJ_DIR] = timer;
			o[OBJ_FRAME] = 0;
		}
	}

	/// <summary>
	/// Detonates object a: it is flagged for removal unless it is a robot, breakable tiles nearby
	/// are knocked out, and every object in range is reacted on by type.
	/// </summary>
	internal static void ExplodeBomb(int a) {
		int[] o = obj[a];
		if (obj[a][OBJ_TYPE] != OBJTYPE_ROBOT) {
			obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
		}
		int x = o[OBJ_X];
		int y = o[OBJ_Y];

		camfocus2_x = x;
		camfocus2_y = y;
		// The radius starts at one tile (4096 units) for placing the effect half a tile above the
		// bomb, then grows to 6144 (1.5 tiles) for the damage area.
		int radius = 4096;
		Effects.CreateEffect(7, x, y - radius / 2, 0, 0);
		GoGoRescue.PlaySFX(19);
		radius = radius * 3 / 2;
		// Precedence makes this (x - radius) >> 12. For x = 20480 (tile 5) the columns run from
		// 14336 >> 12 = 3 to 26624 >> 12 = 6, and the rows are the bomb's own row plus one above
		// and one below.
		int tx1 = x - radius >> 12;
		int tx2 = x + radius >> 12;

		if (tx1 < 0) {
			tx1 = 0;
		}
		if (tx2 >= map_x_size) {
			tx2 = map_x_size - 1;
		}
		int ty = y >> 12;

		for (int i = ty - 1; i <= ty + 1; i++) {
			if (i >= 0 && i < map_y_size) {
				for (int j = tx1; j <= tx2; j++) {
					int prop = tileprops[j][i];
					// Only wood, glass or crackable tiles break. mapinfo gives the platform index
					// of the tile, and platforms with bit 7 set are left alone.
					int type = prop & (TILEPROP_WOOD | TILEPROP_GLASS | TILEPROP_CRACKABLE);

					if (type != 0) {
						int plat = mapinfo[j][i];
						if ((plat & 128) == 0) {
							CreateDebris(plat, x, y, type);
							// The platform's tiles are changed and bit 0 of its first entry is
							// cleared. Each later tile of the same platform is still found through
							// mapinfo.
							ModifyPlatformTiles(plat, true);
							platforms[plat][0] &= -2;
						}
					}
				}
			}
		}
		// Damage uses a square box, |dx| and |dy| both below 6144, and only objects flagged
		// KILL_BY_BOMB that are not yet dead, excluding the bomb itself.
		for (int b = actlist; b != -1; b = obj[b][OBJ_NEXT]) {
			if (a != b
					&& (obj[b][OBJ_FLAGS] & OBJFLAG_KILL_BY_BOMB) != 0
					&& obj[b][OBJ_STATE] < STATE_DEAD) {
				int dx = obj[b][OBJ_X] - x;
				if (dx > -radius && dx < radius) {
					int dy = obj[b][OBJ_Y] - y;
					if (dy > -radius && dy < radius) {
						switch (obj[b][OBJ_TYPE]) {
						case OBJTYPE_FIREMAN:
						case OBJTYPE_TWONK:
						case OBJTYPE_SCREEB:
						case OBJTYPE_FUNZEE:
							SetObjectState(b, STATE_DEAD, 16);
							break;
						case OBJTYPE_ROBOT:
							SetObjectState(b, STATE_DEAD, 1);
							break;
						case OBJTYPE_BOMB:
						case OBJTYPE_BOMB_STICKY:
						case OBJTYPE_CHEMICALS:
							// Other bombs and chemicals get a zero fuse directly instead of going
							// through StartBombTicking. This skips its early-cycle and
							// already-armed checks, so chains go off on the next countdown.
							obj[b][OBJ_FLAGS] |= OBJFLAG_ACTIVATED;
							obj[b][OBJ_DIR] = 0;
							break;
						default:
							UseUpObject(b);
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Drops the object in 256-unit steps until it is inside a solid, wood or glass tile, then
	/// lifts it in the same steps until it is clear, so it rests on the first free step above the
	/// surface. If it reaches the map bottom it backs up one step and stops there. The upward pass
	/// can leave Y just below zero.
	/// </summary>
	internal static void SettleObj(int a) {
		int mask = TILEPROP_SOLID | TILEPROP_WOOD | TILEPROP_GLASS;
		int[] o = obj[a];

		while ((GetTileProp(o[OBJ_X], o[OBJ_Y]) & mask) == 0) {
			o[OBJ_Y] += 256;
			if (o[OBJ_Y] >= map_y_maxcoord) {
				o[OBJ_Y] -= 256;
				return;
			}
		}
		while ((GetTileProp(o[OBJ_X], o[OBJ_Y]) & mask) != 0) {
			o[OBJ_Y] -= 256;
			if (o[OBJ_Y] < 0) {
				break;
			}
		}
	}

	/// <summary>
	/// Same as SettleObj, but it falls only onto SOLID tiles. The upward pass also stops at any
	/// tile that has the GLASS bit, so the object can end up resting inside a glass tile.
	/// </summary>
	internal static void SettleObjIgnoreGlass(int a) {
		int[] o = obj[a];

		while ((GetTileProp(o[OBJ_X], o[OBJ_Y]) & TILEPROP_SOLID) == 0) {
			o[OBJ_Y] += 256;
			if (o[OBJ_Y] >= map_y_maxcoord) {
				o[OBJ_Y] -= 256;
				return;
			}
		}
		bool done = false;
		while (!done) {
			int tileProp = GetTileProp(o[OBJ_X], o[OBJ_Y]);
			if ((tileProp & TILEPROP_SOLID) != 0 && (tileProp & TILEPROP_GLASS) == 0) {
				o[OBJ_Y] -= 256;
				if (o[OBJ_Y] < 0) {
					done = true;
				}
			} else {
				done = true;
			}
		}
	}

	/// <summary>
	/// First clamps X to between 1024 and map_x_maxcoord - 1280. It then nudges the object by 256
	/// units away from any solid tile found 1024 units to its left, and after that away from one
	/// 1024 units to its right.
	/// </summary>
	internal static void MoveObjFromWall(int a) {
		if (obj[a][OBJ_X] < 1024) {
			obj[a][OBJ_X] = 1024;
		} else if (obj[a][OBJ_X] >= map_x_maxcoord - 1024) {
			obj[a][OBJ_X] = map_x_maxcoord - 1024 - 256;
		}
		while ((GetTileProp(obj[a][OBJ_X] - 1024, obj[a][OBJ_Y]) & TILEPROP_SOLID) != 0) {
			obj[a][OBJ_X] += 256;
		}
		while ((GetTileProp(obj[a][OBJ_X] + 1024, obj[a][OBJ_Y]) & TILEPROP_SOLID) != 0) {
			obj[a][OBJ_X] -= 256;
		}
	}

	/// <summary>
	/// Converts world coordinates to a tile and clamps it to the map edges, so positions off the
	/// map read the nearest border tile instead of failing.
	/// </summary>
	internal static short GetTileProp(int x, int y) {
		x >>= 12;
		y >>= 12;
		if (x < 0) {
			x = 0;
		}
		if (x >= map_x_size) {
			x = map_x_size - 1;
		}
		if (y < 0) {
			y = 0;
		}
		if (y >= map_y_size) {
			y = map_y_size - 1;
		}
		return tileprops[x][y];
	}

	/// <summary>
	/// Unlike GetTileProp, this does not clamp: any position off the map returns -1.
	/// </summary>
	internal static sbyte GetTileInfo(int x, int y) {
		int tx = x >> 12;
		int ty = y >> 12;

		if (tx < 0 || tx >= map_x_size) {
			return -1;
		}
		if (ty < 0 || ty >= map_y_size) {
			return -1;
		}
		return mapinfo[tx][ty];
	}

	/// <summary>
	/// Writes the same property value into the door's own tile and into the tile on its left for
	/// horizontal shutters, or above it otherwise. Passing 0 clears that collision when a door
	/// opens.
	/// </summary>
	internal static void SetDoorCollision(int a, int tile) {
		int tx = obj[a][OBJ_X] >> 12;
		int ty = obj[a][OBJ_Y] >> 12;
		int type = obj[a][OBJ_TYPE];
		bool horizontal = type == OBJTYPE_SECURITY_SHUTTER_HORI || type == OBJTYPE_SECURITY_SHUTTER_HORI_R;
		tileprops[tx][ty] = (short)tile;
		if (horizontal) {
			tileprops[tx - 1][ty] = (short)tile;
		} else {
			tileprops[tx][ty - 1] = (short)tile;
		}
	}

	/// <summary>
	/// Each region row holds {left, top, right, bottom} in pixel units, and a left of -1 marks it
	/// unused. A hit disables that region before sending MSG_REGION0 shifted by its index, so each
	/// region fires once. For example, region 2 sends MSG_REGION0 &lt;&lt; 2.
	/// </summary>
	internal static void CheckObjectInRegion(int _ref) {
		int x = obj[_ref][OBJ_X] >> 8;
		int y = obj[_ref][OBJ_Y] >> 8;

		for (int i = 0; i < 3; i++) {
			if (region[i][0] != -1 && x >= region[i][0] && x <= region[i][2] && y >= region[i][1] && y <= region[i][3]) {
				region[i][0] = -1;
				SendMessage(_ref, MSG_REGION0 << i);
			}
		}
	}

	/// <summary>
	/// Returns the first of the three enabled regions containing the object, or -1. It does not
	/// consume the region.
	/// </summary>
	internal static int GetRegion(int _ref) {
		int x = obj[_ref][OBJ_X] >> 8;
		int y = obj[_ref][OBJ_Y] >> 8;

		for (int i = 0; i < 3; i++) {
			if (region[i][0] != -1 && x >= region[i][0] && x <= region[i][2] && y >= region[i][1] && y <= region[i][3]) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Stores the current region index in OBJ_REGION for every object in the active list.
	/// </summary>
	internal static void SetAllRegions() {
		int a = actlist;
		while (a != -1) {
			obj[a][OBJ_REGION] = GetRegion(a);
			a = obj[a][OBJ_NEXT];
		}
	}

	/// <summary>
	/// The offsets are reduced to pixels before squaring so the product stays small. For example, a
	/// 4096-unit gap in X gives 16, and the result is 256.
	/// </summary>
	internal static int GetObjRangeSqd(int a, int b) {
		int dx = obj[a][OBJ_X] - obj[b][OBJ_X] >> 8;
		int dy = obj[a][OBJ_Y] - obj[b][OBJ_Y] >> 8;

		return dx * dx + dy * dy;
	}

	/// <summary>
	/// Moves by speed along dir on a 256-step circle and returns true if a solid tile blocked
	/// either axis. A negative speed flips dir by 128, half a turn. X is resolved before Y, and
	/// each axis probes only the leading edge at half-size OBJPROP_SIZE &lt;&lt; 8, so a blocked
	/// axis reverts while the other still moves. Zero speed does nothing and sets no flags.
	/// </summary>
	internal static bool ObjMove(int _ref, int speed, int dir) {
		int x = obj[_ref][OBJ_X];
		int y = obj[_ref][OBJ_Y];
		int coordHSize = Game.obj_props[obj[_ref][OBJ_TYPE]][OBJPROP_SIZE] << 8;
		bool result = false;

		if (speed == 0) {
			return false;
		}
		if (speed < 0) {
			speed = -speed;
			dir = (dir + 128 & 255);
		}
		// Long moves are split so the edge probe cannot skip over a thin wall. For a speed of
		// 5000, a 2048 step runs first, then the remaining 2952 runs from the new position. The
		// rest is not split again.
		if (speed > 2048) {
			if (ObjMove(_ref, 2048, dir)) {
				return true;
			}
			speed -= 2048;
			x = obj[_ref][OBJ_X];
			y = obj[_ref][OBJ_Y];
		}

		int dx = Sin(dir) * speed;
		int dy = Cos(dir) * speed;

		x += dx >> 8;
		int edgex;
		if (dx > 0) {
			edgex = x + coordHSize;
			if (edgex >= map_x_maxcoord) {
				// Past the map edge, the move on this axis is cancelled and the probe falls back
				// to the object's centre.
				x = (edgex = obj[_ref][OBJ_X]);
			}
		} else {
			edgex = x - coordHSize;
			if (edgex < 0) {
				x = (edgex = obj[_ref][OBJ_X]);
			}
		}
		if ((GetTileProp(edgex, y) & TILEPROP_SOLID) != 0) {
			x = obj[_ref][OBJ_X];
			result = true;
		}
		y += dy >> 8;
		int edgey;
		if (dy > 0) {
			edgey = y + coordHSize;
			if (edgey >= map_y_maxcoord) {
				y = (edgey = obj[_ref][OBJ_Y]);
			}
		} else {
			edgey = y - coordHSize;
			if (edgey < 0) {
				y = (edgey = obj[_ref][OBJ_Y]);
			}
		}
		// The Y probe uses the already-updated x, so a diagonal move checks the corner it moves
		// into.
		if ((GetTileProp(x, edgey) & TILEPROP_SOLID) != 0) {
			y = obj[_ref][OBJ_Y];
			result = true;
		}
		obj[_ref][OBJ_X] = x;
		obj[_ref][OBJ_Y] = y;

		// MOVING is set on every nonzero move, and HITWALL is set on top of it only when blocked.
		// Both flags are only ever set here.
		obj[_ref][OBJ_FLAGS] |= OBJFLAG_MOVING;
		if (result) {
			obj[_ref][OBJ_FLAGS] |= OBJFLAG_HITWALL;
		}
		return result;
	}

	/// <summary>
	/// Turns direction sdir toward tdir on a 256-step circle by 1/2^step of the gap, and snaps to
	/// tdir once within 2^step. For example, sdir 10, tdir 250 and step 2 give diff -240, so tdir
	/// becomes -6 and the result is 10 - 2 + (-6 &gt;&gt; 2) = 6, turning the short way across
	/// zero.
	/// </summary>
	internal static int TurnTowards(int sdir, int tdir, int step) {
		int diff = sdir - tdir;
		int margin = 1 << step;

		if (diff >= -margin && diff <= margin) {
			return tdir;
		}
		if (diff > 128) {
			tdir += 256;
		}
		if (diff < -128) {
			tdir -= 256;
		}
		return (sdir - (sdir >> step) + (tdir >> step) & 255);
	}

	/// <summary>
	/// Tests each unordered pair of collidable objects once, because the inner loop starts after a.
	/// dont_climb is cleared here and set again only while the active fireman stands at a pickup.
	/// The objects' Y is their base, and height extends upward, so the overlap test compares the
	/// spans (y - height, y).
	/// </summary>
	internal static void ObjObjCollision() {
		dont_climb = false;
		int a = actlist;

		while (a != -1) {
			if ((obj[a][OBJ_FLAGS] & OBJFLAG_NOCOL) != 0) {
				a = obj[a][OBJ_NEXT];
			} else {
				for (int i = obj[a][OBJ_NEXT]; i != -1; i = obj[i][OBJ_NEXT]) {
					if ((obj[i][OBJ_FLAGS] & OBJFLAG_NOCOL) == 0) {
						int ax = obj[a][OBJ_X];
						int ay = obj[a][OBJ_Y];
						int ix = obj[i][OBJ_X];
						int iy = obj[i][OBJ_Y];
						int w = Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_SIZE] + Game.obj_props[obj[i][OBJ_TYPE]][OBJPROP_SIZE] << 8;
						int ah = Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_HEIGHT] << 8;
						int ih = Game.obj_props[obj[i][OBJ_TYPE]][OBJPROP_HEIGHT] << 8;
						// A carried object collides from its carrier's position with 1280 units of
						// extra width, so it can still touch what the carrier walks into.
						if (obj[a][OBJ_STATE] == STATE_CARRIED) {
							int owner = obj[a][OBJ_CARRY_LINK];
							ax = obj[owner][OBJ_X];
							ay = obj[owner][OBJ_Y];
							w += 1280;
						}
						if (obj[i][OBJ_STATE] == STATE_CARRIED) {
							int owner = obj[i][OBJ_CARRY_LINK];
							ix = obj[owner][OBJ_X];
							iy = obj[owner][OBJ_Y];
							w += 1280;
						}
						int dx = ax - ix;
						if (dx > -w && dx < w && ay > iy - ih && iy > ay - ah) {
							int lo;
							int hi;
							// Pairs are ordered by type number, so the switch below handles each
							// pairing only under the case for the lower-numbered type.
							if (obj[a][OBJ_TYPE] < obj[i][OBJ_TYPE]) {
								lo = a;
								hi = i;
							} else {
								lo = i;
								hi = a;
							}
							int type = obj[lo][OBJ_TYPE];

							switch (type) {
							case OBJTYPE_FIREMAN:
								if ((obj[hi][OBJ_FLAGS] & OBJFLAG_CAN_PICKUP) != 0) {
									if (obj[lo][OBJ_STATE] == STATE_NORMAL || obj[lo][OBJ_STATE] == STATE_SLEEPING) {
										// The catch happens only when hi is flying and above lo,
										// since a smaller Y is higher. A thrown object aimed at lo
										// and flagged DONT_CATCH_ME passes through.
										if (obj[hi][OBJ_STATE] == STATE_FLYING && obj[hi][OBJ_Y] < obj[lo][OBJ_Y]) {
											bool canCatch = true;
											if (obj[hi][OBJ_TARGET] == lo && (obj[hi][OBJ_FLAGS] & OBJFLAG_DONT_CATCH_ME) != 0) {
												canCatch = false;
											}
											if (canCatch) {
												BoxALApplication.DebugOut(0, "Catch Object");
												if (lo == active) {
													dont_climb = true;
												}
												// The catcher becomes the active fireman only when
												// no direction key is held, so the player's current
												// control is not stolen.
												if ((GoGoRescue.keys & GKEY_ANY_DIR) == 0) {
													active = lo;
													active_dir = 0;
												}
												PickupObject(lo, hi);
												if ((obj[hi][OBJ_FLAGS] & OBJFLAG_DARWIN) != 0) {
													AddGrunt(a, 166);
												}
											}
										} else if (lo == active) {
											int dy = ay - iy;
											if (dy < 0) {
												dy = -dy;
											}
											// A pickup needs the active fireman within 512 units
											// vertically of an item that is resting or carrying.
											// Pressing up or tapping bubble 0 takes it, and if hi
											// is carrying something, that carried object is taken
											// instead. dbkeys is cleared so one press acts once.
											if (dy <= 512 && (obj[hi][OBJ_STATE] == STATE_CARRYING || obj[hi][OBJ_STATE] == STATE_NORMAL)) {
												dont_climb = true;
												bool pressed = (GoGoRescue.dbkeys & GKEY_DIR_UP) != 0;

												showBubble(0, active, 1);
												if (bubbleTapped(0)) {
													pressed = true;
												}
												if (pressed) {
													BoxALApplication.DebugOut(0, "Pickup Object");
													int carried = DropObject(hi);
													if (carried != -1) {
														PickupObject(lo, carried);
													} else {
														PickupObject(lo, hi);
													}
													if (obj[hi][OBJ_TYPE] == OBJTYPE_BOMB) {
														StartBombTicking(hi);
													}
													GoGoRescue.dbkeys = 0;
												}
											}
										}
									}
								}
								// A resting fire kills a fireman who lands in it, moves a climber
								// 768 units further away vertically, and pushes a living fireman
								// 1024 units against the way he faces. A fire that is itself
								// flying kills him outright.
								if (obj[hi][OBJ_TYPE] == OBJTYPE_FIRE) {
									if (obj[hi][OBJ_STATE] == STATE_NORMAL) {
										if (obj[lo][OBJ_STATE] == STATE_FLYING) {
											Effects.CreateEffect(7, obj[lo][OBJ_X], obj[hi][OBJ_Y], 0, 0);
											SetObjectState(lo, STATE_DEAD, 16);
											SetAnimation(hi, 4);
										}
										if (obj[lo][OBJ_STATE] == STATE_CLIMBING) {
											if (obj[lo][OBJ_Y] > obj[hi][OBJ_Y]) {
												obj[lo][OBJ_Y] += 768;
											} else {
												obj[lo][OBJ_Y] -= 768;
											}
										}
										if (obj[lo][OBJ_STATE] != STATE_DEAD) {
											if ((obj[lo][OBJ_FLAGS] & OBJFLAG_XFLIP) == 0) {
												MoveSideways(lo, true, -1024);
											} else {
												MoveSideways(lo, true, 1024);
											}
										}
									}
									if (obj[hi][OBJ_STATE] == STATE_FLYING) {
										Effects.CreateEffect(7, obj[lo][OBJ_X], obj[hi][OBJ_Y], 0, 0);
										SetObjectState(lo, STATE_DEAD, 16);
									}
								}
								// A teleporter with a destination set is entered by pressing up or
								// tapping bubble 5. The fireman's movement is frozen, and the
								// teleporter records him in CARRY_LINK while it runs
								// TELEPORT_FROM.
								if (obj[hi][OBJ_TYPE] == OBJTYPE_TELEPORTER && (obj[lo][OBJ_STATE] == STATE_NORMAL || obj[lo][OBJ_STATE] == STATE_CARRYING) && lo == active) {
									bool pressed = (GoGoRescue.dbkeys & GKEY_DIR_UP) != 0;
									showBubble(5, active, 3);
									if (bubbleTapped(5)) {
										pressed = true;
									}
									if (pressed) {
										int dest = obj[hi][OBJ_TARGET];
										if (dest != -1) {
											GoGoRescue.dbkeys &= ~GKEY_DIR_UP;
											obj[lo][OBJ_ANIM1_FLAGS] |= ANIMFLAG_FREEZE_MOVEMENT;
											SetObjectState(hi, STATE_TELEPORT_FROM, 1);
											obj[hi][OBJ_CARRY_LINK] = lo;
										}
									}
								}
								if (obj[hi][OBJ_TYPE] == OBJTYPE_ROBOT) {
									int state = obj[hi][OBJ_STATE];
									if (state == STATE_NORMAL || state == STATE_CHASING) {
										SetObjectState(lo, STATE_DEAD, 18);
										SetObjectState(hi, STATE_ATTACKING, 7);
									}
								}
								break;
							case OBJTYPE_TWONK:
							case OBJTYPE_SCREEB:
							case OBJTYPE_FUNZEE:
								switch (obj[hi][OBJ_TYPE]) {
								case OBJTYPE_EXTINGUISHER:
								case OBJTYPE_DOOR_KEY:
									// Only an empty-handed Funzee in the normal state picks up an
									// extinguisher or key, and only within 512 units vertically.
									if (obj[lo][OBJ_TYPE] == OBJTYPE_FUNZEE
											&& obj[lo][OBJ_STATE] == STATE_NORMAL
											&& obj[lo][OBJ_CARRY_TYPE] == 0
											&& obj[hi][OBJ_STATE] == STATE_NORMAL) {
										int dy = ay - iy;

										if (dy < 0) {
											dy = -dy;
										}
										if (dy <= 512) {
											PickupObject(lo, hi);
										}
									}
									break;
								case OBJTYPE_TELEPORTER:
									// A Funzee enters a teleporter on its own once its OBJ_COUNT
									// exceeds 6, using the same teleporter setup as the fireman's
									// button path.
									if (obj[lo][OBJ_TYPE] == OBJTYPE_FUNZEE && obj[lo][OBJ_STATE] == STATE_NORMAL && obj[lo][OBJ_COUNT] > 6 && obj[hi][OBJ_STATE] == STATE_NORMAL) {
										GoGoRescue.dbkeys &= ~GKEY_DIR_UP;
										obj[lo][OBJ_ANIM1_FLAGS] |= ANIMFLAG_FREEZE_MOVEMENT;
										SetObjectState(hi, STATE_TELEPORT_FROM, 1);
										obj[hi][OBJ_CARRY_LINK] = lo;
									}
									break;
								case OBJTYPE_EXIT:
									if (obj[lo][OBJ_STATE] == STATE_NORMAL && obj[hi][OBJ_STATE] == STATE_NORMAL) {
										// The exiting creature drops its load and is set to face
										// away from the active fireman: no flip when it is at or
										// right of him, XFLIP otherwise.
										DropObject(lo);
										SetObjectState(lo, STATE_EXITING, 1);
										obj[lo][OBJ_TARGET] = hi;
										if (active != -1) {
											int flip = (obj[lo][OBJ_X] >= obj[active][OBJ_X]) ? 0 : OBJFLAG_XFLIP;
											obj[lo][OBJ_FLAGS] = ((obj[lo][OBJ_FLAGS] & ~OBJFLAG_XFLIP) | flip);
										}
										SetObjectState(hi, STATE_EXITING, 1);
										gameflags |= GFLAG_DARWIN_EXITING;
									}
									break;
								case OBJTYPE_FIRE:
									if (obj[hi][OBJ_STATE] == STATE_NORMAL) {
										if (obj[lo][OBJ_STATE] == STATE_NORMAL || obj[lo][OBJ_STATE] == STATE_CARRYING) {
											// gap is measured along the creature's facing. A
											// negative gap turns it around, swaps the fire's
											// animation, and sets the fire's flip opposite to the
											// creature's.
											int gap = obj[lo][OBJ_X] - obj[hi][OBJ_X];
											if ((obj[lo][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0) {
												gap = -gap;
											}
											if (gap < 0) {
												obj[lo][OBJ_FLAGS] ^= OBJFLAG_XFLIP;
												if (obj[lo][OBJ_CARRY_TYPE] == 0) {
													SetAnimation(lo, 14);
												}
												SetAnimation(hi, 3);
												if ((obj[lo][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0) {
													obj[hi][OBJ_FLAGS] &= ~OBJFLAG_XFLIP;
												} else {
													obj[hi][OBJ_FLAGS] |= OBJFLAG_XFLIP;
												}
											}
										} else if (obj[lo][OBJ_STATE] == STATE_CLIMBING) {
											if (obj[lo][OBJ_Y] > obj[hi][OBJ_Y]) {
												obj[lo][OBJ_DIR] = 128;
												obj[lo][OBJ_Y] += 512;
											} else {
												obj[lo][OBJ_DIR] = 0;
												obj[lo][OBJ_Y] -= 512;
											}
										} else if (obj[lo][OBJ_STATE] == STATE_FLYING) {
											BoxALApplication.DebugOut(0, "Land in Fire!");
											Effects.CreateEffect(7, obj[lo][OBJ_X], obj[hi][OBJ_Y], 0, 0);
											SetObjectState(lo, STATE_DEAD, 16);
											SetAnimation(hi, 4);
											// OBJ_TARGET, when set, gets the grunt for a creature
											// that lands in fire.
											if (obj[lo][OBJ_TARGET] != -1) {
												AddGrunt(obj[lo][OBJ_TARGET], 167);
											}
										}
									}
									if (obj[hi][OBJ_STATE] == STATE_FLYING) {
										Effects.CreateEffect(7, obj[lo][OBJ_X], obj[hi][OBJ_Y], 0, 0);
										SetObjectState(lo, STATE_DEAD, 16);
									}
									break;
								case OBJTYPE_ROBOT:
								{
									int state = obj[hi][OBJ_STATE];
									if (state == STATE_NORMAL || state == STATE_CHASING) {
										SetObjectState(lo, STATE_DEAD, 18);
										SetObjectState(hi, STATE_ATTACKING, 7);
									}
									break;
								}
								}
								break;
							case OBJTYPE_SWITCH_HOLD:
							case OBJTYPE_SWITCH_SINGLE:
							case OBJTYPE_SWITCH_TIMED:
							case OBJTYPE_SWITCH_TOGGLE:
							{
								int htype = obj[hi][OBJ_TYPE];
								int hflags = obj[hi][OBJ_FLAGS];

								// By precedence, the second test is (not flying and not dropped)
								// or bounced. A thrown or dropped item presses a switch only after
								// it has bounced.
								if ((htype == OBJTYPE_FIREMAN || htype == OBJTYPE_FIRE || htype == OBJTYPE_ROBOT || (hflags & OBJFLAG_CAN_PICKUP) != 0)
										&& (obj[hi][OBJ_STATE] != STATE_FLYING && obj[hi][OBJ_STATE] != STATE_DROPPED || (obj[hi][OBJ_FLAGS] & OBJFLAG_BOUNCED) != 0)) {
									obj[lo][OBJ_FLAGS] |= OBJFLAG_ACTIVATED;
								}
								break;
							}
							case OBJTYPE_SECURITY_SHUTTER_VERT:
							case OBJTYPE_SECURITY_SHUTTER_HORI:
							case OBJTYPE_SECURITY_SHUTTER_HORI_R:
							{
								// An activated shutter is marked STILL_IN_RANGE while a fireman,
								// robot or pickup-able item overlaps it.
								if (obj[lo][OBJ_STATE] == STATE_ACTIVATED) {
									int htype = obj[hi][OBJ_TYPE];
									int hflags = obj[hi][OBJ_FLAGS];

									if ((htype == OBJTYPE_FIREMAN || htype == OBJTYPE_ROBOT || (hflags & OBJFLAG_CAN_PICKUP) != 0)) {
										obj[lo][OBJ_FLAGS] |= OBJFLAG_STILL_IN_RANGE;
									}
								}
								break;
							}
							case OBJTYPE_EXTINGUISHER:
								if (obj[hi][OBJ_TYPE] == OBJTYPE_FIRE && obj[hi][OBJ_STATE] == STATE_NORMAL) {
									UseUpObject(lo);
									SetObjectState(hi, STATE_DEAD, 1);
									GoGoRescue.PlaySFX(20);
								}
								break;
							case OBJTYPE_DOOR_KEY:
								// A key used on a closed door is consumed, and the door opens and
								// clears its tile collision. Setting the trajectory line's state
								// to 0 stops the line drawing, because its display case requires a
								// nonzero state.
								if (obj[hi][OBJ_TYPE] == OBJTYPE_DOOR && obj[hi][OBJ_STATE] == STATE_NORMAL) {
									UseUpObject(lo);
									SetObjectState(hi, STATE_ACTIVATED, 1);
									SetDoorCollision(hi, 0);
									obj[hi][OBJ_FLAGS] |= OBJFLAG_NOCOL;
									obj[trajectory_line][OBJ_STATE] = 0;
								}
								break;
							}
							// These checks run after the switch for every overlapping pair, so any
							// object touching a mine triggers it.
							if (obj[hi][OBJ_TYPE] == OBJTYPE_MINE) {
								StartBombTicking(hi);
								if (obj[lo][OBJ_TYPE] == OBJTYPE_PACHINKO) {
									addScore(500);
									int digits = AddObject(OBJTYPE_EFFECT_DIGITS, obj[a][OBJ_X], obj[a][OBJ_Y] - 2560);
									obj[digits][OBJ_SUBTYPE] = 500;
									obj[lo][OBJ_STATE] = STATE_FLYING;
									obj[lo][OBJ_SPEED_Y] = -1280;
									// A pachinko ball hitting a mine is launched upward, and a
									// quarter of its X offset from the mine is added to its
									// horizontal speed, with a floor of 512 in magnitude. For
									// example, a speed of 0 plus an offset of 1024 gives 256,
									// which is raised to 512.
									obj[lo][OBJ_SPEED_X] += obj[lo][OBJ_X] - obj[hi][OBJ_X] >> 2;
									if (obj[lo][OBJ_SPEED_X] > 0) {
										if (obj[lo][OBJ_SPEED_X] < 512) {
											obj[lo][OBJ_SPEED_X] = 512;
										}
									} else if (obj[lo][OBJ_SPEED_X] > -512) {
										obj[lo][OBJ_SPEED_X] = -512;
									}
								}
							} else if (obj[hi][OBJ_TYPE] == OBJTYPE_COIN && obj[hi][OBJ_STATE] != STATE_DEAD) {
								SetObjectState(hi, STATE_DEAD, 1);
								obj[hi][OBJ_FLAGS] |= OBJFLAG_NOCOL;
								int digits = AddObject(OBJTYPE_EFFECT_DIGITS, obj[a][OBJ_X], obj[a][OBJ_Y] - 2560);
								// Each coin scores the current coin_value, and the next one is
								// worth 10 more: with a start of 100, the coins give 100, 110, 120
								// and so on.
								obj[digits][OBJ_SUBTYPE] = coin_value;
								addScore(coin_value);
								coin_value += 10;
							}
						}
					}
				}
				a = obj[a][OBJ_NEXT];
			}
		}
	}

	/// <summary>
	/// Draws objects layer by layer from the 24 bucket_sort lists. Effects are drawn just before
	/// layer 21, so layers 21 to 23 appear on top of them. sx and sy include the screen shake, and
	/// aimend is reset to -1 each frame until the trajectory line sets it.
	/// </summary>
	internal static void DisplayObjects() {
		sx = scrollx - shake_x;
		sy = scrolly - shake_y;
		aimend_x = (aimend_y = -1);
		for (int i = 0; i < 24; i++) {
			if (i == 21) {
				Effects.DrawAll(g, scrollx, scrolly);
			}
			for (int j = bucket_sort[i]; j != -1; j = obj[j][OBJ_BUCKETLIST]) {
				SetGameWindow();
				DisplayObject(j);
			}
		}
		g.setClip(0, 0, canvas_width, canvas_height);
	}

	/// <summary>
	/// Skips killed or invisible objects, draws animated objects through Anim_Draw, and handles the
	/// rest by type. Any exception is logged, so one bad object does not stop the frame.
	/// </summary>
	internal static void DisplayObject(int a) {
		try {
			int flags = obj[a][OBJ_FLAGS];

			if ((flags & OBJFLAG_KILL) != 0) {
				return;
			}
			if ((obj[a][OBJ_ANIM1_FLAGS] & ANIMFLAG_INVISIBLE) != 0) {
				return;
			}
			int x = (obj[a][OBJ_X] >> 8) - sx;
			int y = (obj[a][OBJ_Y] >> 8) - sy;
			int flip = (flags & OBJFLAG_XFLIP) != 0 ? 512 : 0;

			if ((flags & OBJFLAG_USE_ANIMS) != 0) {
				Anim_Draw(a, x, y, flip);
			} else {
				switch (obj[a][OBJ_TYPE]) {
				case OBJTYPE_HAZARD_WATER:
					// Without the sprite, water is a solid fill from the surface down. With it,
					// the frame advances on every draw and wraps at the element count, and the
					// sprite is tiled every 32 pixels across the screen.
					if (GoGoRescue.image[25] == null) {
						g.setColor(-16146722);
						g.fillRect(0, y, canvas_width, canvas_height - y);
					} else {
						g.setColor(630494);
						g.fillRect(0, y, canvas_width, canvas_height - y);
						int elementCount = GoGoRescue.image[25].getElementCount();
						int frame = obj[a][OBJ_FRAME] + 1;
						if (frame >= elementCount) {
							frame = 0;
						}
						obj[a][OBJ_FRAME] = frame;
						for (int k = 0; k < canvas_width; k += 32) {
							GoGoRescue.image[25].drawimage(g, k, y, frame, 0);
						}
					}
					break;
				case OBJTYPE_HAZARD_FIRE:
					if (GoGoRescue.image[26] == null) {
						g.setColor(-829904);
						g.fillRect(0, 0, x, canvas_height);
					} else {
						// The fire hazard fills the screen left of its edge, drawn 8 pixels left
						// of the object, and tiles its animated sprite down the screen at the
						// sprite's height.
						int edgex = x - 8;

						if (edgex > 0) {
							g.setColor(-724236);
							g.fillRect(0, 0, edgex, canvas_height);
						}
						int elementCount2 = GoGoRescue.image[26].getElementCount();
						int height = GoGoRescue.image[26].getHeight();
						int frame2 = obj[a][OBJ_FRAME] + 1;
						if (frame2 >= elementCount2) {
							frame2 = 0;
						}
						obj[a][OBJ_FRAME] = frame2;
						for (int l = 0; l < canvas_height; l += height) {
							GoGoRescue.image[26].drawimage(g, edgex, l, frame2, 0);
						}
					}
					break;
				case OBJTYPE_EFFECT_ZZ:
					break;
				case OBJTYPE_EFFECT_LETTER:
					GoGoRescue.hfont[1].drawString(g, BoxFont.Substring(scream, obj[a][OBJ_FRAME], obj[a][OBJ_FRAME] + 1), x, y, 33);
					break;
				case OBJTYPE_EFFECT_DIGITS:
					GoGoRescue.hfont[1].drawString(g, string.Concat(obj[a][OBJ_SUBTYPE]), x, y, 33);
					break;
				case OBJTYPE_EFFECT_TXT:
					// Text effects move on every draw, 256 units up and 64 right, and expire after
					// 8 draws. At that point their tempString slot is released.
					obj[a][OBJ_Y] -= 256;
					obj[a][OBJ_X] += 64;
					int id = obj[a][OBJ_FRAME];
					GoGoRescue.hfont[0].drawString(g, tempString[id], x, y, 36, false);
					obj[a][OBJ_COUNT]++;
					if (obj[a][OBJ_COUNT] >= 8) {
						obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
						tempString_deallocate(id);
					}
					break;
				case OBJTYPE_TRAJ_LINE:
					if (obj[a][OBJ_STATE] != 0) {
						// -cycle & 3 shifts the dot phase each cycle, so every fourth step gets a
						// dot and the dots appear to march.
						int dot = -cycle & 3;
						// The throw is simulated on the trajectory_line object itself, so its
						// position, speed and flags are saved here and restored after the loop.
						int oldx = obj[trajectory_line][OBJ_X];
						int oldy = obj[trajectory_line][OBJ_Y];
						int oldsx = obj[trajectory_line][OBJ_SPEED_X];
						int oldsy = obj[trajectory_line][OBJ_SPEED_Y];
						int oldflags = obj[trajectory_line][OBJ_FLAGS];
						int count = obj[trajectory_line][OBJ_COUNT];
						obj[trajectory_line][OBJ_MAX_Y] = obj[trajectory_line][OBJ_Y];
						throw_result = 0;
						bool done = false;
						int steps = 0;

						while (!done) {
							bool flying = ProgressThrow(trajectory_line);
							steps++;
							if ((dot++ & 3) == 0) {
								DrawTrajectoryDot(steps <= count);
							}
							if (obj[trajectory_line][OBJ_STATE] == STATE_AIMING) {
								// While aiming, only steps past OBJ_FRAME are examined, so each
								// draw extends the search from where the last one stopped. On
								// landing or a hit, the result, step count and state 10 are stored
								// so later draws replay a fixed path.
								if (steps > obj[trajectory_line][OBJ_FRAME] && steps <= count) {
									int tgt = -1;
									if (!flying) {
										done = true;
										obj[trajectory_line][OBJ_SUBTYPE] = throw_result;
									} else {
										int ttype = -1;
										bool darwin = false;
										// The carried type picks the target: a key looks for a
										// door, an extinguisher or a DARWIN-flagged object looks
										// for fire, and a DARWIN object also scores 9 against
										// water when below its surface or against fire hazards
										// when left of them.
										int ctype = obj[trajectory_line][OBJ_CARRY_TYPE];
										if (ctype == OBJTYPE_DOOR_KEY) {
											ttype = OBJTYPE_DOOR;
										} else if (ctype == OBJTYPE_EXTINGUISHER) {
											ttype = OBJTYPE_FIRE;
										} else if ((Game.obj_props[ctype][OBJPROP_FLAGS] & OBJFLAG_DARWIN) != 0) {
											darwin = true;
											ttype = OBJTYPE_FIRE;
										}
										int ax = obj[a][OBJ_X];
										int ay = obj[a][OBJ_Y];
										int csize = Game.obj_props[ctype][OBJPROP_SIZE];
										int cheight = Game.obj_props[ctype][OBJPROP_HEIGHT];
										for (int j = actlist; j != -1; j = obj[j][OBJ_NEXT]) {
											int[] o = obj[j];
											int type = o[OBJ_TYPE];
											if (darwin && (type == OBJTYPE_HAZARD_FIRE || type == OBJTYPE_HAZARD_WATER)) {
												if (type == OBJTYPE_HAZARD_WATER) {
													if (ay > o[OBJ_Y]) {
														throw_result = 9;
														done = true;
													}
												} else if (type == OBJTYPE_HAZARD_FIRE && ax < o[OBJ_X]) {
													throw_result = 9;
													done = true;
												}
											}
											if ((o[OBJ_FLAGS] & OBJFLAG_NOCOL) == 0) {
												if (type == OBJTYPE_FIREMAN || type == ttype) {
													int ox = o[OBJ_X];
													int oy = o[OBJ_Y];
													int w = csize + Game.obj_props[type][OBJPROP_SIZE] << 8;
													int dx = ax - ox;
													if (dx > -w && dx < w && oy > ay - cheight) {
														int h = Game.obj_props[type][OBJPROP_HEIGHT] << 8;
														if (ay > oy - h) {
															if (type == OBJTYPE_FIREMAN) {
																// The line's own OBJ_TARGET, and any fireman not
																// normal, sleeping or comatose, cannot receive a
																// throw. Other firemen give result 4, a DARWIN
																// object on fire gives 9, and other targets give 5.
																if (j == obj[trajectory_line][OBJ_TARGET] || (o[OBJ_STATE] != STATE_NORMAL && o[OBJ_STATE] != STATE_SLEEPING && o[OBJ_STATE] != STATE_COMATOSE)) {
																	continue;
																}
																throw_result = 4;
															} else if ((Game.obj_props[ctype][OBJPROP_FLAGS] & OBJFLAG_DARWIN) != 0) {
																throw_result = 9;
															} else {
																throw_result = 5;
															}
															tgt = j;
															done = true;
															break;
														}
													}
												}
											}
										}
									}
									obj[trajectory_line][OBJ_FRAME] = steps;
									if (done) {
										obj[trajectory_line][OBJ_SUBTYPE] = throw_result;
										obj[trajectory_line][OBJ_COUNT] = steps;
										obj[trajectory_line][OBJ_STATE] = 10;
										throw_target = tgt;
										// The target's state is remembered. If it changes on a
										// later draw, the line's state is cleared and it stops
										// drawing.
										if (throw_target != -1) {
											throw_targetState = obj[tgt][OBJ_STATE];
										}
									}
								}
							} else if (steps >= count) {
								// After aiming finishes, the path is replayed to the stored count
								// and the end marker is drawn by result: 8 or more uses image 53,
								// 4 to 7 uses image 54, and lower nonzero results draw a plain
								// dot.
								throw_result = obj[trajectory_line][OBJ_SUBTYPE];

								if (throw_result != 0) {
									int endx = (obj[trajectory_line][OBJ_X] >> 8) - scrollx;
									int endy = (obj[trajectory_line][OBJ_Y] >> 8) - scrolly;
									aimend_x = obj[trajectory_line][OBJ_X];
									aimend_y = obj[trajectory_line][OBJ_Y];
									int blink = cycle >> 2 & 1;

									if (throw_result >= 8) {
										GoGoRescue.image[53].drawimage(g, endx, endy, blink, 0);
									} else if (throw_result >= 4) {
										GoGoRescue.image[54].drawimage(g, endx, endy, blink, 0);
									} else {
										DrawTrajectoryDot(true);
									}
									if (throw_target != -1 && obj[throw_target][OBJ_STATE] != throw_targetState) {
										obj[trajectory_line][OBJ_STATE] = 0;
									}
								}
								done = true;
							}
							if (!flying) {
								done = true;
							}
							// trajline_extra lets the dotted line run that many steps beyond the
							// stored end point, unless the simulated throw has already stopped
							// flying.
							if (steps >= count + trajline_extra) {
								done = true;
							}
						}
						obj[trajectory_line][OBJ_X] = oldx;
						obj[trajectory_line][OBJ_Y] = oldy;
						obj[trajectory_line][OBJ_SPEED_X] = oldsx;
						obj[trajectory_line][OBJ_SPEED_Y] = oldsy;
						obj[trajectory_line][OBJ_FLAGS] = oldflags;
					}
					break;
				}
			}
			// Image 56 draws the object's frame at an offset chosen per shutter orientation, with
			// a default offset just below the object.
			if ((obj[a][OBJ_FLAGS] & OBJFLAG_DRAW_ID) != 0) {
				int ix;
				int iy;
				switch (obj[a][OBJ_TYPE]) {
				case OBJTYPE_SECURITY_SHUTTER_VERT:
					ix = x + 1;
					iy = y - 41;
					break;
				case OBJTYPE_SECURITY_SHUTTER_HORI:
					ix = x - 26;
					iy = y - 8;
					break;
				case OBJTYPE_SECURITY_SHUTTER_HORI_R:
					ix = x + 27;
					iy = y - 8;
					break;
				default:
					ix = x + 1;
					iy = y + 7;
					break;
				}
				GoGoRescue.image[56].draw(g, ix, iy, obj[a][OBJ_FRAME], 0);
			}
		} catch (Exception ex) {
			BoxALApplication.DebugOut(0, "DisplayObject:" + ex);
		}
	}

	/// <summary>
	/// Does nothing without an active fireman. iconCycle wraps at 24 and bubbleCycle at 12 on each
	/// call.
	/// </summary>
	internal static void DisplayTouchIcons() {
		if (active == -1) {
			return;
		}
		if (++iconCycle >= 24) {
			iconCycle = 0;
		}
		if (++bubbleCycle >= 12) {
			bubbleCycle = 0;
		}
		if (tcAiming) {
			int flip = 0;

			// The aiming sprite is flipped when the fireman is not, which is the reverse of the
			// 512 flip value used in DisplayObject.
			if ((obj[active][OBJ_FLAGS] & OBJFLAG_XFLIP) == 0) {
				flip = 512;
			}
			int x = (obj[active][OBJ_X] >> 8) - sx;
			int y = (obj[active][OBJ_Y] >> 8) - sy;

			GoGoRescue.image[59].draw(g, x, y - 16, 0, flip);
			int angle = obj[active][OBJ_DIR];

			// Directions above 64 are mirrored about 64 and then scaled by 16. For example, 80
			// becomes 48 and then 768.
			if (angle > 64) {
				angle = 128 - angle;
			}
			angle <<= 4;
			Effects.CalcSin(angle);
			Effects.CalcSin(1024 - angle);
		}
		// Bubbles are drawn from 5 down to 0, so bubble 0 ends up on top.
		for (int i = 5; i >= 0; i--) {
			drawBubble(i);
		}
	}
}
