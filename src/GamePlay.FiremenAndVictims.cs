using System.Windows.Forms;

public partial class GamePlay
{
	internal static void UpdateFireman(int a)
	{
		if ((obj[a][OBJ_FLAGS] & 64) == 0)
		{
			obj[a][OBJ_FLAGS] |= 64;
			obj[a][OBJ_DIR] = 32;
			if (a == active)
			{
				Anim_Start(a, 5);
			}
		}
		int keys = GoGoRescue.keys;
		bool bLeft = false, bRight = false, bUp = false, bDown = false;
		bool bRotPressed = false;

		int relx = 0, rely = 0;
		int angle_keys = 0;
		if (a == active) {
			bHovering = false;
			for (int i=0;i<6;i++) checkBubble(i);
			tcAiming = false;

			bool bPassive = bLookAround || bHovering;
			bPassive |= GoGoRescue.buttonHeld;
			if (GoGoRescue.bPtrTouching && !bPassive) {
				if (BoxALApplication.pointerX == GoGoRescue.tapX && BoxALApplication.pointerY == GoGoRescue.tapY)
					bRotPressed = true;
				relx = BoxALApplication.pointerX - (obj[a][OBJ_X] >> 8) + GamePlay.scrollx;
				rely = BoxALApplication.pointerY - (obj[a][OBJ_Y] >> 8) + GamePlay.scrolly + 16;

				int band = 4;
				if (relx > band) bRight = true;
				if (relx < -band) bLeft = true;
				if (rely > band) bDown = true;
				if (rely < -band) bUp = true;

				if (relx > 0) bRight = true;
				if (relx < 0) bLeft = true;
				if (rely > 0) bDown = true;
				if (rely < 0) bUp = true;

				int x = relx, y = rely;
				if (x < 0) x = -x;
				if (y < 0) y = -y;
				angle_keys = x > y? x + (y >> 1): y + (x >> 1);

				if (obj[a][OBJ_STATE] == 5) {
					if (padMode == 0) {
						if (angle_keys > 24)
							padMode = 2;
						else
							padMode = 1;
					}
					bUp = bDown = false;
					bNoTargetScroll = true;
				}
				else{
					padMode = 0;
				}

				if (obj[a][OBJ_STATE] == 3) {
					if (y > x<<1)
						bLeft = bRight = false;
				}
				else {
					if (x > y<<1)
						bUp = bDown = false;
				}

				if (padMode != 2) {
					if (bLeft)	keys |= 1;
					if (bRight)	keys |= 2;
					if (bUp)		keys |= 4;
					if (bDown)	keys |= 8;
				}
			}
			else {
				padMode = 0;
			}
		}

		switch (obj[a][OBJ_STATE]) {
			case 0:
				if (a == active) {
					int oldx = obj[a][OBJ_X];
					int oldflip = obj[a][OBJ_FLAGS] & 32;

					if (MoveFireman(a, keys, true)) {

						int x = obj[a][OBJ_X];
						int xoffset = obj[a][OBJ_SPEED_X];
						obj[a][OBJ_X] = oldx;
						obj[a][OBJ_SPEED_X] = 0;

						SaveProgress();

						obj[a][OBJ_X] = x;
						obj[a][OBJ_SPEED_X] = xoffset;

						obj[a][OBJ_SPEED_Y] = JUMP_SPEED;
						SetObjectState(a, 6, 11);

						coin_value = 50;
					}
					else {
						if ((keys & GKEY_DIR_UP) != 0 && !dont_climb) {
							if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] - 256) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][OBJ_Y] -= 256;
								obj[a][OBJ_X] = (obj[a][OBJ_X] & GamePlay.MASK_FFF) + 2048;
								obj[a][OBJ_SPEED_X] = 0;
							}
						}
						if ((keys & GKEY_DIR_DOWN) != 0) {
							if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] + 256) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][OBJ_Y] += 256;
								obj[a][OBJ_X] = (obj[a][OBJ_X] & GamePlay.MASK_FFF) + 2048;
								obj[a][OBJ_SPEED_X] = 0;
							}
						}

						if (obj[a][OBJ_STATE] == 0) {
							int flip = obj[a][OBJ_FLAGS] & 32;
							if (flip != oldflip)
								SetAnimation(a, 13);
						}
					}
				}
				break;
			case 4:
				if (a == active) {
					int carryid = obj[a][OBJ_CARRY_LINK];
					MoveFireman(a, keys, true);

					if ((gameflags & 128) == 0) {
						gameLSK = 10;

						bool bLeftPressed = (GoGoRescue.dbkeys & GKEY_SELECT) != 0;
						showBubble(2, active, 1);
						if (bubbleTapped(2)) bLeftPressed = true;

						if (bLeftPressed) {
							SetObjectState(a, 5, 7);
							SetAnimation(carryid, 7);
							SendMessage(a, 32);
						}
					}

					bool bDownPressed = (GoGoRescue.dbkeys & GKEY_DIR_DOWN) != 0;
					showBubble(1, active, 2);
					if (bubbleTapped(1)) bDownPressed = true;

					if (bDownPressed) {
						DropObject(a);
						obj[a][OBJ_STATE] = 17;
					}
				}
				break;
			case 17:
				if ((keys & GKEY_DIR_DOWN) == 0)
					obj[a][OBJ_STATE] = 0;
				break;
			case 5:
				if (a == active) {
					int carryid = obj[a][OBJ_CARRY_LINK];
					tcAiming = true;

					showBubble(3, active, 1);
					showBubble(4, active, 2);
					if (padMode == 2 && angle_keys > 24) {
						keys = 0;
						bool bFlipH = (obj[a][OBJ_FLAGS] & 32) != 0;
						bool bFlip2 = relx < 0;

						int ax = relx, ay = rely;
						if (ax < 0) ax = -ax;
						if (ay < 0) ay = -ay;
						int a1, a2;
						if (ax > ay) {
							a1 = ax;
							a2 = ay;
						} else {
							a1 = ay;
							a2 = ax;
						}
						int newangle = ((a2*512)/a1) ;
						if (ax > ay)
							newangle = 1024 - newangle;

						if (rely >= 0)
							newangle = 2048 - newangle;
						newangle >>= 4;

						if (newangle <= 96) {
							if (bRotPressed && bFlip2 != bFlipH && ax > 32) {
								if (bFlip2)
									obj[a][OBJ_FLAGS] |= 32;
								else
									obj[a][OBJ_FLAGS] &= ~32;
								bFlipH = bFlip2;
								if ((gameflags & 512) != 0)
									SendMessage(a, 128);
							}
							if (bFlipH == bFlip2 && obj[a][OBJ_DIR] != newangle) {
								if ((gameflags & 512) == 0)
									SendMessage(a, 128);
								obj[a][OBJ_DIR] = newangle;
							}
						}
					}

					if ((GoGoRescue.dbkeys & 16777216) != 0) {
						int oldflipstate = obj[a][OBJ_FLAGS];

						if ((keys & GKEY_DIR_LEFT) != 0) obj[a][OBJ_FLAGS] |= 32;
						if ((keys & GKEY_DIR_RIGHT) != 0) obj[a][OBJ_FLAGS] &= ~32;

						if (oldflipstate != obj[a][OBJ_FLAGS] && (gameflags & 512) != 0) {
							SendMessage(a, 128);
						}
					}

					//Store, move, restore
					int olddir = obj[a][OBJ_FLAGS] & 32;
					MoveFireman(a, keys, true);
					if ((keys & (GKEY_DIR_LEFT | GKEY_DIR_RIGHT)) != 0) bNoTargetScroll = true;

					obj[a][OBJ_FLAGS] = (obj[a][OBJ_FLAGS] & ~32) + olddir;

					if ((gameflags & 256) == 0) {
						gameRSK = 11;
						bool bRightPressed = (GoGoRescue.dbkeys & 1024) != 0;
						if (bubbleTapped(4)) bRightPressed = true;
						if (bRightPressed) {
							SetObjectState(a, 4, 10);
							SetAnimation(carryid, 10);
							GoGoRescue.dbkeys &= ~1024;
						}
					}

					if ((gameflags & 512) == 0) {
						if ((keys & (GKEY_DIR_UP | GKEY_DIR_DOWN)) != 0) {
							SendMessage(a, 128);
							if (aim_speed == 0)
								aim_speed = 16;
							else
								aim_speed += 2;
						}
						else
							aim_speed = 0;
						if ((keys & GKEY_DIR_UP) != 0)		obj[a][OBJ_DIR] -= aim_speed >> 4;
						if ((keys & GKEY_DIR_DOWN) != 0)		obj[a][OBJ_DIR] += aim_speed >> 4;
						obj[a][OBJ_DIR] = Clamp(obj[a][OBJ_DIR], 0, 96);
					}

					if ((gameflags & 64) == 0) {
						gameLSK = 12;
						bool bLeftPressed = (GoGoRescue.dbkeys & GKEY_SELECT) != 0;
						if (bubbleTapped(3)) bLeftPressed = true;

						if (bLeftPressed) {
							SaveProgress();
							coin_value = 50;

							AddGrunt(a, 164 + (rnd[rndi++ & 255] & 1));
							obj[a][OBJ_COUNT] = 0;
							obj[a][OBJ_CARRY_LINK] = -1;
							obj[a][OBJ_CARRY_TYPE] = 0;
							obj[carryid][OBJ_CARRY_LINK] = -1;
							SetObjectState(a, 0, 6);
							SetObjectState(carryid, 6, 11);
							SetThrowSpeeds(a, carryid);
							obj[carryid][OBJ_TARGET] = a;
							obj[carryid][_OBJ_REGION] = obj[a][_OBJ_REGION];
							obj[carryid][OBJ_FLAGS] |= 8388608;

							SendMessage(carryid, 16384);

							if ((obj[carryid][OBJ_FLAGS] & 512) != 0)
								SendMessage(a, 4096);
						}
					}
				}
				break;
			case 6:
				if (Check_flying(a, false)) {
					SetObjectState(a, 0, 0);
				}
				else {
					if (a == active) {
						MoveFireman(a, keys, false);
					}
				}
				break;
			case 3:
				if (a == active) {
					obj[a][OBJ_FLAGS] &= ~1048576;
					if ((keys & GKEY_DIR_UP) != 0) {
						obj[a][OBJ_FLAGS] |= 1048576;
						obj[a][OBJ_Y] -= 768;
						if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & 16) == 0) {
							SettleObj(a);
							SetObjectState(a, 0, 0);
						}
					}
					if ((keys & GKEY_DIR_DOWN) != 0) {
						obj[a][OBJ_FLAGS] |= 1048576;
						obj[a][OBJ_Y] += 768;
						if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & 16) == 0) {
							SettleObj(a);
							SetObjectState(a, 0, 0);
						}
					}
					if ((obj[a][OBJ_FLAGS] & 1048576) == 0)
						obj[a][OBJ_ANIM1_DUR] = 1;
				}
				break;
			case 30:
				if ((obj[a][OBJ_ANIM1_FLAGS] & 16) != 0) {
					obj[a][OBJ_SPEED_X] = 0;
					obj[a][OBJ_SPEED_Y] = -2048;
					obj[a][OBJ_STATE] = 31;
					if (a == active && ((level_flags & 524288) != 0)) CycleFiremen();
				}
				break;
			case 31:
				obj[a][OBJ_Y] += obj[a][OBJ_SPEED_Y];
				obj[a][OBJ_SPEED_Y] += 256;
				if ((obj[a][OBJ_Y] >> 8) - scrolly > (canvas_height * 3 / 2)) {
					BoxALApplication.DebugOut(0, "Dropped off screen");
					obj[a][OBJ_FLAGS] |= 1;
					if (a == active) CycleFiremen();
				}
				break;
			case 1:
			case 2:
				break;

			case 16:
				obj[a][OBJ_STATE] = 2;
				break;

			case 18:
				active = a;
				active_dir = 0;
				SetObjectState(a, 0, 4);
				break;
		}

		obj[a][OBJ_COUNT]++;
		obj[a][_OBJ_REGION] = GetRegion(a);
		IncPlatformCounts(a);
		if (obj[a][OBJ_STATE] == 4 || obj[a][OBJ_STATE] == 5) {
			int carryid = obj[a][OBJ_CARRY_LINK];
			if ((obj[carryid][OBJ_FLAGS] & 512) != 0) IncPlatformCounts(a);
		}
		CheckObjectInRegion(a);
		if (a == active) {
			switch (obj[a][OBJ_STATE]) {
				case 2:
					SetObjectState(a, 0, 4);
					break;
				case 0:
				case 4:
				case 6:
					active_dir = (obj[a][OBJ_FLAGS] & 32) != 0? - 1: 1;
					break;
			}
		}
		else {
			if (obj[a][OBJ_STATE] == 0)
				SetObjectState(a, 2, 3);
			if (obj[a][OBJ_STATE] == 15)
				SetAnimation(a, 3);
		}

		if ((obj[a][OBJ_FLAGS] & 1048576) != 0) {
			switch (obj[a][OBJ_ANIM1_SEQ])
			{
				case 1:
					ChangeMovement(a, 12);
					break;
				case 22:
					ChangeMovement(a, 22);
					break;
				case 9:
					ChangeMovement(a, 9);
					break;
			}
		}
		else {
			switch (obj[a][OBJ_ANIM1_SEQ])
			{
				case 13:
					ChangeMovement(a, 0);
					break;
				case 23:
					ChangeMovement(a, 21);
					break;
				case 10:
					ChangeMovement(a, 8);
					break;
			}
		}
	}

	internal static void UpdateDarwin(int a)
	{
		if (obj[a][OBJ_STATE] == 6 || obj[a][OBJ_STATE] == 7) {
			camfocus2_x = obj[a][OBJ_X];
			camfocus2_y = obj[a][OBJ_Y];
			CheckControlFocus(a);

			if (!ProgressThrow(a)) {
				if (obj[a][OBJ_STATE] != 30)
					SetObjectState(a, 0, 12);
				MoveObjFromWall(a);
			}
			else {
				if (obj[a][OBJ_COUNT] < scream.Length && (cycle & 1) == 0)
					AddScreamLetter(a, obj[a][OBJ_COUNT]++);
			}
		}

		switch (obj[a][OBJ_STATE])
		{
			case 0:
			case 4:
			{
				int dir;
				if ((obj[a][OBJ_FLAGS] & 32) == 0)
					dir = 256;
				else
					dir = -256;

				if (obj[a][OBJ_TYPE] == 12) {
					bool bstuck = MoveSideways(a, true, dir * 3);
					if (bstuck) {
						obj[a][OBJ_COUNT] = 0;
						SetObjectState(a, 9, 19);
					}
				}
				else {
					if (obj[a][OBJ_TYPE] == 13)
						dir = dir * 2;

					bool bstuck = MoveSideways(a, true, dir);
					if (bstuck) {
						obj[a][OBJ_FLAGS] ^= 32;
						if (obj[a][OBJ_CARRY_TYPE] == 0)
							SetAnimation(a, 13);
					}
				}

				if ((obj[a][OBJ_FLAGS] & 32768) != 0) {
					obj[a][OBJ_FLAGS] &= ~32768;
					obj[a][OBJ_FLAGS] ^= 32;
				}

				if (obj[a][OBJ_TYPE] == 13 && obj[a][OBJ_CARRY_TYPE] == 0) {
					if (obj[a][OBJ_COUNT]++ > 6) {
						int xoffset = (obj[a][OBJ_X] >> 8) & 15;
						if (xoffset >= 6 && xoffset <= 10) {
							if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] + 256) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][OBJ_DIR] = 128;
								obj[a][OBJ_Y] += 512;
								obj[a][OBJ_X] = (obj[a][OBJ_X] & GamePlay.MASK_FFF) + 2048;
							}
							else if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][OBJ_DIR] = 0;
								obj[a][OBJ_Y] -= 512;
								obj[a][OBJ_X] = (obj[a][OBJ_X] & GamePlay.MASK_FFF) + 2048;
							}
						}
					}
				}

				if (GetAnimation(a) == 0)
					SetAnimation(a, 12);
				break;
			}

			case 9:
				if (obj[a][OBJ_COUNT] < 7) {
					int dir;
					if ((obj[a][OBJ_FLAGS] & 32) == 0)
						dir = 256;
					else
						dir = -256;
					MoveSideways(a, false, dir * 3);
				}

				if (obj[a][OBJ_COUNT]++ >= 16) {
					SetObjectState(a, 6, 2);
					obj[a][OBJ_SPEED_X] = 0;
					obj[a][OBJ_SPEED_Y] = 0;
				}
				break;

			case 3:
			{
				if (obj[a][OBJ_DIR] == 0) {
					obj[a][OBJ_Y] -= 512;
					if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & 16) == 0) {
						SetObjectState(a, 0, 12);
						obj[a][OBJ_COUNT] = 0;
					}
				}
				else {
					if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] + 512) & 16) == 0) {
						SetObjectState(a, 0, 12);
						obj[a][OBJ_COUNT] = 0;
					}
					else {
						obj[a][OBJ_Y] += 512;
					}
				}

				if (obj[a][OBJ_STATE] == 0) {
					int x = (obj[a][OBJ_X]>>12);
					int y = (obj[a][OBJ_Y]>>12);
					if ((obj[a][OBJ_FLAGS] & 32) != 0)
						x--;
					else
						x++;

					if ((tileprops[x][y+1] & 1) == 0 || (tileprops[x][y] & 1) != 0)
						obj[a][OBJ_FLAGS] ^= 32;
				}

				break;
			}

			case 13:
				camfocus2_x = obj[a][OBJ_X];
				camfocus2_y = obj[a][OBJ_Y];
				if (obj[a][OBJ_ANIM1_SEQ] == 0) {
					SendMessage(a, 64);
					obj[a][OBJ_FLAGS] |= 1;
					gameflags &= ~32;
					num_victims--;
					if (num_victims == 0)
						LeaveGame(3, true);
					else if ((level_flags & 8585216) == 0) {
						if (num_victims == 1)
							GameMessage(BoxALApplication.bab(74));
						else
							GameMessage(num_victims + BoxALApplication.bab(75));
					}
				}
				else {
					int owner = obj[a][OBJ_TARGET];
					if (owner != -1) {
						obj[a][OBJ_X] = Home(obj[a][OBJ_X], obj[owner][OBJ_X], 768);
						obj[a][OBJ_Y] = Home(obj[a][OBJ_Y], obj[owner][OBJ_Y], 768);
					}
				}
				break;

			case 30:
				camfocus2_x = obj[a][OBJ_X];
				camfocus2_y = obj[a][OBJ_Y];
				if ((obj[a][OBJ_ANIM1_FLAGS] & 16) != 0) {
					obj[a][OBJ_SPEED_X] = 0;
					obj[a][OBJ_SPEED_Y] = -2048;
					obj[a][OBJ_STATE] = 31;
					killed_victims++;
				}
				break;
			case 31:
				obj[a][OBJ_Y] += obj[a][OBJ_SPEED_Y];
				obj[a][OBJ_SPEED_Y] += 256;
				if ((obj[a][OBJ_Y] >> 8) - scrolly > (canvas_height * 3 / 2)) {
					BoxALApplication.DebugOut(0, "Dropped off screen");
					SendMessage(a, 8192);
					obj[a][OBJ_FLAGS] |= 1;
				}
				break;
		}

		CheckObjectInRegion(a);
		IncPlatformCounts(a);
	}

	internal static void SetShutterState(int a, bool bOpen)
	{
		if ((obj[a][OBJ_FLAGS] & 4) != 0) bOpen = !bOpen;
		int old = obj[a][OBJ_FLAGS];
		int bnew = bOpen? old|65536: old&~65536;
		if (old != bnew) {
			obj[a][OBJ_FLAGS] = bnew;
			GoGoRescue.PlaySFX(24);
		}
	}

	internal static void UpdateCarriedObject(int a)
	{
		int owner = obj[a][OBJ_CARRY_LINK];
		int[] own = obj[owner];
		bool bDartTar = false;
		int offsety = CARRY_HEIGHT_OBJ;
		int offsetx = 768;
		if ((obj[a][OBJ_FLAGS] & 512) != 0) {
			offsety = CARRY_HEIGHT_DARWIN;
			offsetx = 0;
		}

		switch (GetAnimation(a))
		{
			case 3:
			case 10:
				bDartTar = true;
				break;
			case 7:
				bDartTar = true;
				offsety = 0;
				break;
			case 8:
			case 9:
				offsety = 0;
				offsetx = THROW_OFFSET;
				break;
		}

		if ((own[OBJ_FLAGS] & 32) != 0)
			offsetx = -offsetx;

		if (bDartTar) {
			obj[a][OBJ_X] = Home(obj[a][OBJ_X], own[OBJ_X] - offsetx, 768);
			obj[a][OBJ_Y] = Home(obj[a][OBJ_Y], own[OBJ_Y] - offsety, 768);
		}
		else {
			obj[a][OBJ_X] = own[OBJ_X] - offsetx;
			obj[a][OBJ_Y] = own[OBJ_Y] - offsety;
		}

		int flip = (obj[a][OBJ_FLAGS] & ~32) | (own[OBJ_FLAGS] & 32);
		obj[a][OBJ_FLAGS] = flip;
	}

	internal static void SetObjectState(int a, int state, int anim)
	{
		obj[a][OBJ_STATE] = state;

		if (state == 6 || state == 7) {
			obj[a][OBJ_MAX_Y] = obj[a][OBJ_Y];
			obj[a][OBJ_COUNT] = 0;
		}

		if (state == 30) {
			obj[a][OBJ_FLAGS] |= 1024;
			if (obj[a][OBJ_TYPE] == 10 || obj[a][OBJ_TYPE] == 13)
			{
				DropObject(a);
				obj[a][OBJ_STATE] = state;
			}
		}

		if ((obj[a][OBJ_FLAGS] & 256) != 0)
			Anim_Start(a, Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_ANIM] + anim);
	}

	internal static void ChangeMovement(int a, int anim)
	{
		SetAnimation(a, anim);
		if (obj[a][OBJ_STATE] == 4) {
			int carryid = obj[a][OBJ_CARRY_LINK];
			switch (anim) {
				case 21:
					SetAnimation(carryid, 4);
					break;
				case 22:
					SetAnimation(carryid, 5);
					break;
				case 8:
					SetAnimation(carryid, 8);
					break;
				case 9:
					SetAnimation(carryid, 9);
					break;
			}
		}
	}

	internal static void SetAnimation(int a, int anim)
	{
		Anim_Start(a, Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_ANIM] + anim);
	}

	internal static int GetAnimation(int a)
	{
		return obj[a][OBJ_ANIM1_SEQ] - Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_ANIM];
	}

	internal static bool MoveFireman(int a, int keys, bool checkedge)
	{
		obj[a][OBJ_FLAGS] &= ~1048576;

		if ((gameflags & 2) == 0) {
			if ((keys & GKEY_DIR_LEFT) != 0) {
				obj[a][OBJ_FLAGS] |= 32 | 1048576;
				obj[a][OBJ_SPEED_X] = Clamp(obj[a][OBJ_SPEED_X] - 128, -1024, 0);
				return MoveSideways(a, checkedge, obj[a][OBJ_SPEED_X]);
			}
			else if ((keys & GKEY_DIR_RIGHT) != 0) {
				obj[a][OBJ_FLAGS] |= 1048576;
				obj[a][OBJ_FLAGS] &= ~32;
				obj[a][OBJ_SPEED_X] = Clamp(obj[a][OBJ_SPEED_X] + 128, 0, 1024);
				return MoveSideways(a, checkedge, obj[a][OBJ_SPEED_X]);
			}
		}

		if (obj[a][OBJ_SPEED_X] != 0) {
			if (obj[a][OBJ_SPEED_X] > 0)
				obj[a][OBJ_SPEED_X] = Clamp(obj[a][OBJ_SPEED_X] - 256, 0, 1024);
			else
				obj[a][OBJ_SPEED_X] = Clamp(obj[a][OBJ_SPEED_X] + 256, -1024, 0);
			return MoveSideways(a, checkedge, obj[a][OBJ_SPEED_X]);
		}

		return false;
	}


	internal static bool MoveSideways(int a, bool checkedge, int speed)
	{
		if ((obj[a][OBJ_ANIM1_FLAGS] & 4) != 0)
			return false;

		obj[a][OBJ_X] += speed;

		int lside = obj[a][OBJ_X] - 1024;
		int rside2 = obj[a][OBJ_X] + 1024;

		if (lside < 0 || rside2 >= map_x_maxcoord) {
			BounceX(a, speed, 1024);
			obj[a][OBJ_FLAGS] |= 32768;
			return false;
		}

		//Test left and right sides
		int t = GetTileProp(lside, obj[a][OBJ_Y]);
		int u = GetTileProp(rside2, obj[a][OBJ_Y]);
		if (((t | u) & 1) != 0) {
			BounceX(a, speed, 1024);
			obj[a][OBJ_FLAGS] |= 32768;
			return false;
		}

		if (checkedge) {
			if (speed < 0) {
				if ((GetTileProp(lside, obj[a][OBJ_Y]+256) & 1) == 0) {
					BounceX(a, speed, 1024);
					return true;
				}
			}
			else {
				if ((GetTileProp(rside2, obj[a][OBJ_Y]+256) & 1) == 0) {
					BounceX(a, speed, 1024);
					return true;
				}
			}
		}

		return false;
	}

	internal static void BounceX(int a, int speed, int width)
	{
		int pos = obj[a][OBJ_X] - speed;
		int m = MASK_FFF;
		if (speed > 0)
			pos = (pos & m) | 4095;
		else
			pos &= m;

		if (speed > 0)
			pos -= width;
		else
			pos += width;
		obj[a][OBJ_X] = pos;
	}

	internal static bool Check_flying(int a, bool bounce)
	{
		int origx = obj[a][OBJ_X];
		int origy = obj[a][OBJ_Y];
		bool bCanStick = ((obj[a][OBJ_FLAGS] & 128) != 0) && (obj[a][OBJ_STATE] != 7);
		int flyprops;

		if (obj[a][OBJ_TYPE] == 1)
			flyprops = Game.obj_props[obj[a][OBJ_CARRY_TYPE]][OBJPROP_FLAGS];
		else
			flyprops = obj[a][OBJ_FLAGS];

		obj[a][OBJ_Y] += obj[a][OBJ_SPEED_Y];
		obj[a][OBJ_SPEED_Y] += 128;
		if (obj[a][OBJ_SPEED_Y] > 3840)
			obj[a][OBJ_SPEED_Y] = 3840;

		int oldy = obj[a][OBJ_Y];
		if (obj[a][OBJ_Y] < obj[a][OBJ_MAX_Y]) obj[a][OBJ_MAX_Y] = obj[a][OBJ_Y];

		if (obj[a][OBJ_Y] < 0)
			obj[a][OBJ_Y] = 0;
		else if (obj[a][OBJ_Y] >= map_y_maxcoord) {
			if (obj[a][OBJ_TYPE] == 10) {
				BoxALApplication.DebugOut(0, "Fell Off Map");
				obj[a][OBJ_SPEED_Y] = 0;
				SetObjectState(a, 30, 15);
				return false;
			}
			else {
				if ((flyprops & 512) != 0) {
					obj[a][OBJ_SPEED_Y] = 0;
					if (obj[a][OBJ_TYPE] != 1) {
						BoxALApplication.DebugOut(0, "Fell Off Map");
						SetObjectState(a, 30, 15);
						int owner = obj[a][OBJ_TARGET];
						if (owner != -1)
							AddGrunt(owner, 167);
					}
					throw_result = 8;
					return false;
				}
				else {
					if (obj[a][OBJ_TYPE] != 1)
						obj[a][OBJ_FLAGS] |= 1;
					throw_result = 8;
					return false;
				}
			}
		}

		int hy = obj[a][OBJ_Y];
		int t = GetTileProp(origx, obj[a][OBJ_Y]);
		if ((t & 1) != 0) {
			bool bNoAccess = obj[a][OBJ_TYPE] == 1 && (t & 64) != 0;

			if (!bNoAccess) {
				if (bCanStick && CheckBreakingGlass(origx, hy)) {

					if (obj[a][OBJ_TYPE] == 18) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][OBJ_TYPE] == 1 && obj[a][OBJ_CARRY_TYPE] == 18) {
						throw_result = 5;
						return true;
					}
					else
						return false;
				}

				if (obj[a][OBJ_SPEED_Y] < 128) {
					obj[a][OBJ_Y] = origy;
					obj[a][OBJ_SPEED_Y] = 0;

					if (obj[a][OBJ_TYPE] == 17) {
						return true;
					}
					else if (obj[a][OBJ_TYPE] == 18) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][OBJ_TYPE] == 1) {
						int carry = obj[a][OBJ_CARRY_TYPE];
						if (carry == 17 || carry == 18) {
							throw_result = 5;
							return true;
						}
					}

					return false;
				}

				if (bCanStick && CheckBreakingGlass(origx, hy))	{
					if (obj[a][OBJ_TYPE] == 18) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][OBJ_TYPE] == 1 && obj[a][OBJ_CARRY_TYPE] == 18) {
						throw_result = 5;
						return true;
					}
					else
						return false;
				}

				if (obj[a][OBJ_TYPE] != 1)
					SettleObj(a);
				else
					SettleObjIgnoreGlass(a);

				if ((t & (256 | 1024)) != 0) {
					if ((t & 256) != 0)
						bounce = obj[a][OBJ_SPEED_Y] >= PILLOW_THRESHOLD_SPEED;
					if ((t & 1024) != 0)
						bounce = true;

					if (obj[a][OBJ_TYPE] != 1) {
						int i = GetTileInfo(origx, oldy);
						if ((i & 128) != 0) {
							i &= 127;
							SetAnimation(i, 1);
						}
					}
				}

				if (bounce) {
					obj[a][OBJ_FLAGS] |= 33554432;

					if ((flyprops & 512) != 0) {
						int dist = obj[a][OBJ_Y] - obj[a][OBJ_MAX_Y];
						if (dist > GamePlay.DEATH_DROP && (t & (256 | 1024)) == 0) {
							obj[a][OBJ_SPEED_Y] = 0;
							if (obj[a][OBJ_TYPE] != 1) {
								SetObjectState(a, 30, 15);
								int owner = obj[a][OBJ_TARGET];
								if (owner != -1)
									AddGrunt(owner, 167);
							}
							throw_result = 8;
							return true;
						}
						obj[a][OBJ_MAX_Y] = obj[a][OBJ_Y];
					}

					if ((t & 1024) != 0 && obj[a][OBJ_STATE] != 7) {
						obj[a][OBJ_SPEED_Y] = 256 - obj[a][OBJ_SPEED_Y];
						if (obj[a][OBJ_TYPE] != 1)
							GoGoRescue.PlaySFX(23);
					}
					else if ((t & 256) != 0 && obj[a][OBJ_STATE] != 7) {
						obj[a][OBJ_SPEED_Y] = JUMP_SPEED;
					}
					else {
						if ((obj[a][OBJ_TYPE] == 20 && obj[a][OBJ_STATE] == 6) ||
								(obj[a][OBJ_TYPE] == 1 && obj[a][OBJ_CARRY_TYPE] == 20))
						{
							int spd = -(obj[a][OBJ_SPEED_Y]>>1);
							if (spd > -1024) spd = -1024;
							obj[a][OBJ_SPEED_Y] = spd;
							return false;
						}
						else
							obj[a][OBJ_SPEED_Y] = -(obj[a][OBJ_SPEED_Y] >> 2);
					}

					if (obj[a][OBJ_SPEED_Y] > -256) {
						obj[a][OBJ_SPEED_Y] = 0;
						throw_result = 1;

						if (obj[a][OBJ_TYPE] == 18 && obj[a][OBJ_STATE] != 7 && (t & (256 | 1024)) == 0)
							StartBombTicking(a);
						return true;
					}
					else	{
						if ((t & (256 | 1024)) == 0) {
							if (obj[a][OBJ_TYPE] == 18 && obj[a][OBJ_STATE] != 7) {
								StartBombTicking(a);
								return true;
							}
							else if (obj[a][OBJ_TYPE] == 1 && obj[a][OBJ_CARRY_TYPE] == 18) {
								throw_result = 6;
								return true;
							}
						}
						return false;
					}
				}
				else {
					obj[a][OBJ_SPEED_Y] = -((obj[a][OBJ_SPEED_Y] - 128)>>2);
					if (obj[a][OBJ_SPEED_Y] < 256) {
						obj[a][OBJ_SPEED_Y] = 0;
						throw_result = 1;
						return true;
					}
				}
			}
		}

		return false;
	}

	internal static bool IsValidTarget(int r, int f)
	{
		if (obj[f][OBJ_STATE] == 30)
			return false;

		int ry = obj[r][OBJ_Y] >> 12;
		int fy = obj[f][OBJ_Y] >> 12;
		if (ry != fy)
			return false;

		int rx = obj[r][OBJ_X] >> 12;
		int fx = obj[f][OBJ_X] >> 12;

		int left, right;
		if ((obj[r][OBJ_FLAGS] & 32) != 0) {
			left = fx;
			right = rx;
		}
		else {
			left = rx;
			right = fx;
		}

		if (left > right)
			return false;

		if (left < 0) left = 0;
		if (right > map_x_size) right = map_x_size - 1;

		for (int x=left;x<=right;x++)
			if ((tileprops[x][ry] & 1) != 0)
				return false;

		return true;
	}
}
