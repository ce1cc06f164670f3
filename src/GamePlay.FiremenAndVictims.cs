using System.Windows.Forms;

public partial class GamePlay
{
	internal static void UpdateFireman(int a)
	{
		if ((obj[a][9] & 64) == 0)
		{
			obj[a][9] |= 64;
			obj[a][6] = 32;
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
				relx = BoxALApplication.pointerX - (obj[a][4] >> 8) + GamePlay.scrollx;
				rely = BoxALApplication.pointerY - (obj[a][5] >> 8) + GamePlay.scrolly + 16;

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

				if (obj[a][2] == 5) {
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

				if (obj[a][2] == 3) {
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

		switch (obj[a][2]) {
			case 0:
				if (a == active) {
					int oldx = obj[a][4];
					int oldflip = obj[a][9] & 32;

					if (MoveFireman(a, keys, true)) {

						int x = obj[a][4];
						int xoffset = obj[a][18];
						obj[a][4] = oldx;
						obj[a][18] = 0;

						SaveProgress();

						obj[a][4] = x;
						obj[a][18] = xoffset;

						obj[a][19] = JUMP_SPEED;
						SetObjectState(a, 6, 11);

						coin_value = 50;
					}
					else {
						if ((keys & GKEY_DIR_UP) != 0 && !dont_climb) {
							if ((GetTileProp(obj[a][4], obj[a][5] - 256) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][5] -= 256;
								obj[a][4] = (obj[a][4] & GamePlay.MASK_FFF) + 2048;
								obj[a][18] = 0;
							}
						}
						if ((keys & GKEY_DIR_DOWN) != 0) {
							if ((GetTileProp(obj[a][4], obj[a][5] + 256) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][5] += 256;
								obj[a][4] = (obj[a][4] & GamePlay.MASK_FFF) + 2048;
								obj[a][18] = 0;
							}
						}

						if (obj[a][2] == 0) {
							int flip = obj[a][9] & 32;
							if (flip != oldflip)
								SetAnimation(a, 13);
						}
					}
				}
				break;
			case 4:
				if (a == active) {
					int carryid = obj[a][16];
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
						obj[a][2] = 17;
					}
				}
				break;
			case 17:
				if ((keys & GKEY_DIR_DOWN) == 0)
					obj[a][2] = 0;
				break;
			case 5:
				if (a == active) {
					int carryid = obj[a][16];
					tcAiming = true;

					showBubble(3, active, 1);
					showBubble(4, active, 2);
					if (padMode == 2 && angle_keys > 24) {
						keys = 0;
						bool bFlipH = (obj[a][9] & 32) != 0;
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
									obj[a][9] |= 32;
								else
									obj[a][9] &= ~32;
								bFlipH = bFlip2;
								if ((gameflags & 512) != 0)
									SendMessage(a, 128);
							}
							if (bFlipH == bFlip2 && obj[a][6] != newangle) {
								if ((gameflags & 512) == 0)
									SendMessage(a, 128);
								obj[a][6] = newangle;
							}
						}
					}

					if ((GoGoRescue.dbkeys & 16777216) != 0) {
						int oldflipstate = obj[a][9];

						if ((keys & GKEY_DIR_LEFT) != 0) obj[a][9] |= 32;
						if ((keys & GKEY_DIR_RIGHT) != 0) obj[a][9] &= ~32;

						if (oldflipstate != obj[a][9] && (gameflags & 512) != 0) {
							SendMessage(a, 128);
						}
					}

					//Store, move, restore
					int olddir = obj[a][9] & 32;
					MoveFireman(a, keys, true);
					if ((keys & (GKEY_DIR_LEFT | GKEY_DIR_RIGHT)) != 0) bNoTargetScroll = true;

					obj[a][9] = (obj[a][9] & ~32) + olddir;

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
						if ((keys & GKEY_DIR_UP) != 0)		obj[a][6] -= aim_speed >> 4;
						if ((keys & GKEY_DIR_DOWN) != 0)		obj[a][6] += aim_speed >> 4;
						obj[a][6] = Clamp(obj[a][6], 0, 96);
					}

					if ((gameflags & 64) == 0) {
						gameLSK = 12;
						bool bLeftPressed = (GoGoRescue.dbkeys & GKEY_SELECT) != 0;
						if (bubbleTapped(3)) bLeftPressed = true;

						if (bLeftPressed) {
							SaveProgress();
							coin_value = 50;

							AddGrunt(a, 164 + (rnd[rndi++ & 255] & 1));
							obj[a][10] = 0;
							obj[a][16] = -1;
							obj[a][17] = 0;
							obj[carryid][16] = -1;
							SetObjectState(a, 0, 6);
							SetObjectState(carryid, 6, 11);
							SetThrowSpeeds(a, carryid);
							obj[carryid][14] = a;
							obj[carryid][20] = obj[a][20];
							obj[carryid][9] |= 8388608;

							SendMessage(carryid, 16384);

							if ((obj[carryid][9] & 512) != 0)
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
					obj[a][9] &= ~1048576;
					if ((keys & GKEY_DIR_UP) != 0) {
						obj[a][9] |= 1048576;
						obj[a][5] -= 768;
						if ((GetTileProp(obj[a][4], obj[a][5]) & 16) == 0) {
							SettleObj(a);
							SetObjectState(a, 0, 0);
						}
					}
					if ((keys & GKEY_DIR_DOWN) != 0) {
						obj[a][9] |= 1048576;
						obj[a][5] += 768;
						if ((GetTileProp(obj[a][4], obj[a][5]) & 16) == 0) {
							SettleObj(a);
							SetObjectState(a, 0, 0);
						}
					}
					if ((obj[a][9] & 1048576) == 0)
						obj[a][28] = 1;
				}
				break;
			case 30:
				if ((obj[a][29] & 16) != 0) {
					obj[a][18] = 0;
					obj[a][19] = -2048;
					obj[a][2] = 31;
					if (a == active && ((level_flags & 524288) != 0)) CycleFiremen();
				}
				break;
			case 31:
				obj[a][5] += obj[a][19];
				obj[a][19] += 256;
				if ((obj[a][5] >> 8) - scrolly > (canvas_height * 3 / 2)) {
					BoxALApplication.DebugOut(0, "Dropped off screen");
					obj[a][9] |= 1;
					if (a == active) CycleFiremen();
				}
				break;
			case 1:
			case 2:
				break;

			case 16:
				obj[a][2] = 2;
				break;

			case 18:
				active = a;
				active_dir = 0;
				SetObjectState(a, 0, 4);
				break;
		}

		obj[a][10]++;
		obj[a][20] = GetRegion(a);
		IncPlatformCounts(a);
		if (obj[a][2] == 4 || obj[a][2] == 5) {
			int carryid = obj[a][16];
			if ((obj[carryid][9] & 512) != 0) IncPlatformCounts(a);
		}
		CheckObjectInRegion(a);
		if (a == active) {
			switch (obj[a][2]) {
				case 2:
					SetObjectState(a, 0, 4);
					break;
				case 0:
				case 4:
				case 6:
					active_dir = (obj[a][9] & 32) != 0? - 1: 1;
					break;
			}
		}
		else {
			if (obj[a][2] == 0)
				SetObjectState(a, 2, 3);
			if (obj[a][2] == 15)
				SetAnimation(a, 3);
		}

		if ((obj[a][9] & 1048576) != 0) {
			switch (obj[a][22])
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
			switch (obj[a][22])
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
		if (obj[a][2] == 6 || obj[a][2] == 7) {
			camfocus2_x = obj[a][4];
			camfocus2_y = obj[a][5];
			CheckControlFocus(a);

			if (!ProgressThrow(a)) {
				if (obj[a][2] != 30)
					SetObjectState(a, 0, 12);
				MoveObjFromWall(a);
			}
			else {
				if (obj[a][10] < scream.Length && (cycle & 1) == 0)
					AddScreamLetter(a, obj[a][10]++);
			}
		}

		switch (obj[a][2])
		{
			case 0:
			case 4:
			{
				int dir;
				if ((obj[a][9] & 32) == 0)
					dir = 256;
				else
					dir = -256;

				if (obj[a][0] == 12) {
					bool bstuck = MoveSideways(a, true, dir * 3);
					if (bstuck) {
						obj[a][10] = 0;
						SetObjectState(a, 9, 19);
					}
				}
				else {
					if (obj[a][0] == 13)
						dir = dir * 2;

					bool bstuck = MoveSideways(a, true, dir);
					if (bstuck) {
						obj[a][9] ^= 32;
						if (obj[a][17] == 0)
							SetAnimation(a, 13);
					}
				}

				if ((obj[a][9] & 32768) != 0) {
					obj[a][9] &= ~32768;
					obj[a][9] ^= 32;
				}

				if (obj[a][0] == 13 && obj[a][17] == 0) {
					if (obj[a][10]++ > 6) {
						int xoffset = (obj[a][4] >> 8) & 15;
						if (xoffset >= 6 && xoffset <= 10) {
							if ((GetTileProp(obj[a][4], obj[a][5] + 256) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][6] = 128;
								obj[a][5] += 512;
								obj[a][4] = (obj[a][4] & GamePlay.MASK_FFF) + 2048;
							}
							else if ((GetTileProp(obj[a][4], obj[a][5]) & 16) != 0) {
								SetObjectState(a, 3, 19);
								obj[a][6] = 0;
								obj[a][5] -= 512;
								obj[a][4] = (obj[a][4] & GamePlay.MASK_FFF) + 2048;
							}
						}
					}
				}

				if (GetAnimation(a) == 0)
					SetAnimation(a, 12);
				break;
			}

			case 9:
				if (obj[a][10] < 7) {
					int dir;
					if ((obj[a][9] & 32) == 0)
						dir = 256;
					else
						dir = -256;
					MoveSideways(a, false, dir * 3);
				}

				if (obj[a][10]++ >= 16) {
					SetObjectState(a, 6, 2);
					obj[a][18] = 0;
					obj[a][19] = 0;
				}
				break;

			case 3:
			{
				if (obj[a][6] == 0) {
					obj[a][5] -= 512;
					if ((GetTileProp(obj[a][4], obj[a][5]) & 16) == 0) {
						SetObjectState(a, 0, 12);
						obj[a][10] = 0;
					}
				}
				else {
					if ((GetTileProp(obj[a][4], obj[a][5] + 512) & 16) == 0) {
						SetObjectState(a, 0, 12);
						obj[a][10] = 0;
					}
					else {
						obj[a][5] += 512;
					}
				}

				if (obj[a][2] == 0) {
					int x = (obj[a][4]>>12);
					int y = (obj[a][5]>>12);
					if ((obj[a][9] & 32) != 0)
						x--;
					else
						x++;

					if ((tileprops[x][y+1] & 1) == 0 || (tileprops[x][y] & 1) != 0)
						obj[a][9] ^= 32;
				}

				break;
			}

			case 13:
				camfocus2_x = obj[a][4];
				camfocus2_y = obj[a][5];
				if (obj[a][22] == 0) {
					SendMessage(a, 64);
					obj[a][9] |= 1;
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
					int owner = obj[a][14];
					if (owner != -1) {
						obj[a][4] = Home(obj[a][4], obj[owner][4], 768);
						obj[a][5] = Home(obj[a][5], obj[owner][5], 768);
					}
				}
				break;

			case 30:
				camfocus2_x = obj[a][4];
				camfocus2_y = obj[a][5];
				if ((obj[a][29] & 16) != 0) {
					obj[a][18] = 0;
					obj[a][19] = -2048;
					obj[a][2] = 31;
					killed_victims++;
				}
				break;
			case 31:
				obj[a][5] += obj[a][19];
				obj[a][19] += 256;
				if ((obj[a][5] >> 8) - scrolly > (canvas_height * 3 / 2)) {
					BoxALApplication.DebugOut(0, "Dropped off screen");
					SendMessage(a, 8192);
					obj[a][9] |= 1;
				}
				break;
		}

		CheckObjectInRegion(a);
		IncPlatformCounts(a);
	}

	internal static void SetShutterState(int a, bool bOpen)
	{
		if ((obj[a][9] & 4) != 0) bOpen = !bOpen;
		int old = obj[a][9];
		int bnew = bOpen? old|65536: old&~65536;
		if (old != bnew) {
			obj[a][9] = bnew;
			GoGoRescue.PlaySFX(24);
		}
	}

	internal static void UpdateCarriedObject(int a)
	{
		int owner = obj[a][16];
		int[] own = obj[owner];
		bool bDartTar = false;
		int offsety = CARRY_HEIGHT_OBJ;
		int offsetx = 768;
		if ((obj[a][9] & 512) != 0) {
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

		if ((own[9] & 32) != 0)
			offsetx = -offsetx;

		if (bDartTar) {
			obj[a][4] = Home(obj[a][4], own[4] - offsetx, 768);
			obj[a][5] = Home(obj[a][5], own[5] - offsety, 768);
		}
		else {
			obj[a][4] = own[4] - offsetx;
			obj[a][5] = own[5] - offsety;
		}

		int flip = (obj[a][9] & ~32) | (own[9] & 32);
		obj[a][9] = flip;
	}

	internal static void SetObjectState(int a, int state, int anim)
	{
		obj[a][2] = state;

		if (state == 6 || state == 7) {
			obj[a][11] = obj[a][5];
			obj[a][10] = 0;
		}

		if (state == 30) {
			obj[a][9] |= 1024;
			if (obj[a][0] == 10 || obj[a][0] == 13)
			{
				DropObject(a);
				obj[a][2] = state;
			}
		}

		if ((obj[a][9] & 256) != 0)
			Anim_Start(a, Game.obj_props[obj[a][0]][5] + anim);
	}

	internal static void ChangeMovement(int a, int anim)
	{
		SetAnimation(a, anim);
		if (obj[a][2] == 4) {
			int carryid = obj[a][16];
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
		Anim_Start(a, Game.obj_props[obj[a][0]][5] + anim);
	}

	internal static int GetAnimation(int a)
	{
		return obj[a][22] - Game.obj_props[obj[a][0]][5];
	}

	internal static bool MoveFireman(int a, int keys, bool checkedge)
	{
		obj[a][9] &= ~1048576;

		if ((gameflags & 2) == 0) {
			if ((keys & GKEY_DIR_LEFT) != 0) {
				obj[a][9] |= 32 | 1048576;
				obj[a][18] = Clamp(obj[a][18] - 128, -1024, 0);
				return MoveSideways(a, checkedge, obj[a][18]);
			}
			else if ((keys & GKEY_DIR_RIGHT) != 0) {
				obj[a][9] |= 1048576;
				obj[a][9] &= ~32;
				obj[a][18] = Clamp(obj[a][18] + 128, 0, 1024);
				return MoveSideways(a, checkedge, obj[a][18]);
			}
		}

		if (obj[a][18] != 0) {
			if (obj[a][18] > 0)
				obj[a][18] = Clamp(obj[a][18] - 256, 0, 1024);
			else
				obj[a][18] = Clamp(obj[a][18] + 256, -1024, 0);
			return MoveSideways(a, checkedge, obj[a][18]);
		}

		return false;
	}


	internal static bool MoveSideways(int a, bool checkedge, int speed)
	{
		if ((obj[a][29] & 4) != 0)
			return false;

		obj[a][4] += speed;

		int lside = obj[a][4] - 1024;
		int rside2 = obj[a][4] + 1024;

		if (lside < 0 || rside2 >= map_x_maxcoord) {
			BounceX(a, speed, 1024);
			obj[a][9] |= 32768;
			return false;
		}

		//Test left and right sides
		int t = GetTileProp(lside, obj[a][5]);
		int u = GetTileProp(rside2, obj[a][5]);
		if (((t | u) & 1) != 0) {
			BounceX(a, speed, 1024);
			obj[a][9] |= 32768;
			return false;
		}

		if (checkedge) {
			if (speed < 0) {
				if ((GetTileProp(lside, obj[a][5]+256) & 1) == 0) {
					BounceX(a, speed, 1024);
					return true;
				}
			}
			else {
				if ((GetTileProp(rside2, obj[a][5]+256) & 1) == 0) {
					BounceX(a, speed, 1024);
					return true;
				}
			}
		}

		return false;
	}

	internal static void BounceX(int a, int speed, int width)
	{
		int pos = obj[a][4] - speed;
		int m = MASK_FFF;
		if (speed > 0)
			pos = (pos & m) | 4095;
		else
			pos &= m;

		if (speed > 0)
			pos -= width;
		else
			pos += width;
		obj[a][4] = pos;
	}

	internal static bool Check_flying(int a, bool bounce)
	{
		int origx = obj[a][4];
		int origy = obj[a][5];
		bool bCanStick = ((obj[a][9] & 128) != 0) && (obj[a][2] != 7);
		int flyprops;

		if (obj[a][0] == 1)
			flyprops = Game.obj_props[obj[a][17]][6];
		else
			flyprops = obj[a][9];

		obj[a][5] += obj[a][19];
		obj[a][19] += 128;
		if (obj[a][19] > 3840)
			obj[a][19] = 3840;

		int oldy = obj[a][5];
		if (obj[a][5] < obj[a][11]) obj[a][11] = obj[a][5];

		if (obj[a][5] < 0)
			obj[a][5] = 0;
		else if (obj[a][5] >= map_y_maxcoord) {
			if (obj[a][0] == 10) {
				BoxALApplication.DebugOut(0, "Fell Off Map");
				obj[a][19] = 0;
				SetObjectState(a, 30, 15);
				return false;
			}
			else {
				if ((flyprops & 512) != 0) {
					obj[a][19] = 0;
					if (obj[a][0] != 1) {
						BoxALApplication.DebugOut(0, "Fell Off Map");
						SetObjectState(a, 30, 15);
						int owner = obj[a][14];
						if (owner != -1)
							AddGrunt(owner, 167);
					}
					throw_result = 8;
					return false;
				}
				else {
					if (obj[a][0] != 1)
						obj[a][9] |= 1;
					throw_result = 8;
					return false;
				}
			}
		}

		int hy = obj[a][5];
		int t = GetTileProp(origx, obj[a][5]);
		if ((t & 1) != 0) {
			bool bNoAccess = obj[a][0] == 1 && (t & 64) != 0;

			if (!bNoAccess) {
				if (bCanStick && CheckBreakingGlass(origx, hy)) {

					if (obj[a][0] == 18) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][0] == 1 && obj[a][17] == 18) {
						throw_result = 5;
						return true;
					}
					else
						return false;
				}

				if (obj[a][19] < 128) {
					obj[a][5] = origy;
					obj[a][19] = 0;

					if (obj[a][0] == 17) {
						return true;
					}
					else if (obj[a][0] == 18) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][0] == 1) {
						int carry = obj[a][17];
						if (carry == 17 || carry == 18) {
							throw_result = 5;
							return true;
						}
					}

					return false;
				}

				if (bCanStick && CheckBreakingGlass(origx, hy))	{
					if (obj[a][0] == 18) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][0] == 1 && obj[a][17] == 18) {
						throw_result = 5;
						return true;
					}
					else
						return false;
				}

				if (obj[a][0] != 1)
					SettleObj(a);
				else
					SettleObjIgnoreGlass(a);

				if ((t & (256 | 1024)) != 0) {
					if ((t & 256) != 0)
						bounce = obj[a][19] >= PILLOW_THRESHOLD_SPEED;
					if ((t & 1024) != 0)
						bounce = true;

					if (obj[a][0] != 1) {
						int i = GetTileInfo(origx, oldy);
						if ((i & 128) != 0) {
							i &= 127;
							SetAnimation(i, 1);
						}
					}
				}

				if (bounce) {
					obj[a][9] |= 33554432;

					if ((flyprops & 512) != 0) {
						int dist = obj[a][5] - obj[a][11];
						if (dist > GamePlay.DEATH_DROP && (t & (256 | 1024)) == 0) {
							obj[a][19] = 0;
							if (obj[a][0] != 1) {
								SetObjectState(a, 30, 15);
								int owner = obj[a][14];
								if (owner != -1)
									AddGrunt(owner, 167);
							}
							throw_result = 8;
							return true;
						}
						obj[a][11] = obj[a][5];
					}

					if ((t & 1024) != 0 && obj[a][2] != 7) {
						obj[a][19] = 256 - obj[a][19];
						if (obj[a][0] != 1)
							GoGoRescue.PlaySFX(23);
					}
					else if ((t & 256) != 0 && obj[a][2] != 7) {
						obj[a][19] = JUMP_SPEED;
					}
					else {
						if ((obj[a][0] == 20 && obj[a][2] == 6) ||
								(obj[a][0] == 1 && obj[a][17] == 20))
						{
							int spd = -(obj[a][19]>>1);
							if (spd > -1024) spd = -1024;
							obj[a][19] = spd;
							return false;
						}
						else
							obj[a][19] = -(obj[a][19] >> 2);
					}

					if (obj[a][19] > -256) {
						obj[a][19] = 0;
						throw_result = 1;

						if (obj[a][0] == 18 && obj[a][2] != 7 && (t & (256 | 1024)) == 0)
							StartBombTicking(a);
						return true;
					}
					else	{
						if ((t & (256 | 1024)) == 0) {
							if (obj[a][0] == 18 && obj[a][2] != 7) {
								StartBombTicking(a);
								return true;
							}
							else if (obj[a][0] == 1 && obj[a][17] == 18) {
								throw_result = 6;
								return true;
							}
						}
						return false;
					}
				}
				else {
					obj[a][19] = -((obj[a][19] - 128)>>2);
					if (obj[a][19] < 256) {
						obj[a][19] = 0;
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
		if (obj[f][2] == 30)
			return false;

		int ry = obj[r][5] >> 12;
		int fy = obj[f][5] >> 12;
		if (ry != fy)
			return false;

		int rx = obj[r][4] >> 12;
		int fx = obj[f][4] >> 12;

		int left, right;
		if ((obj[r][9] & 32) != 0) {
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
