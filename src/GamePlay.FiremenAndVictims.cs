/*
 * Runs the per-frame behaviour of firemen and the victims they carry and throw, plus the shared
 * walking, bouncing and flight physics. UpdateFireman merges keyboard bits with a pointer drag
 * into direction keys, then runs a state machine that walks, climbs, carries, aims, throws, flies
 * and dies, calling MoveFireman, MoveSideways and BounceX for horizontal motion and Check_flying
 * for falls. UpdateDarwin gives victims their own walking, climbing, run-off, exit and death
 * steps, and UpdateCarriedObject pins a carried object to its carrier. All state lives in the
 * shared obj arrays indexed by object id, with positions in fixed point where >>8 gives pixels and
 * >>12 gives tile indices. Only the object equal to active reads input.
 */
using System.Windows.Forms;

public partial class GamePlay
{
	/// <summary>
	/// Called once per frame for fireman a. Input handling and most states act only when a is the
	/// active fireman; the others mostly sleep.
	/// </summary>
	internal static void UpdateFireman(int a)
	{
		// OBJFLAG_SETUP makes the initial direction of 32 and the wake-up animation happen on the
		// first update only.
		if ((obj[a][OBJ_FLAGS] & OBJFLAG_SETUP) == 0)
		{
			obj[a][OBJ_FLAGS] |= OBJFLAG_SETUP;
			obj[a][OBJ_DIR] = 32;
			if (a == active)
			{
				Anim_Start(a, ANIMSEQ_FIREMAN_WAKEUP);
			}
		}
		// Starts from the keyboard bits; touch directions are ORed in below, so both input sources
		// add up.
		int keys = GoGoRescue.keys;
		bool bLeft = false, bRight = false, bUp = false, bDown = false;
		bool bRotPressed = false;

		int relx = 0, rely = 0;
		int angle_keys = 0;
		if (a == active) {
			// Cleared before the six bubbles are checked, so no value from the previous frame
			// carries over.
			bHovering = false;
			for (int i=0;i<6;i++) checkBubble(i);
			tcAiming = false;

			// While looking around, hovering a bubble or holding a button, a touch does not steer
			// the fireman.
			bool bPassive = bLookAround || bHovering;
			bPassive |= GoGoRescue.buttonHeld;
			if (GoGoRescue.bPtrTouching && !bPassive) {
				// A pointer still exactly at its tap point counts as a fresh tap, which later lets
				// aiming turn the fireman round.
				if (BoxALApplication.pointerX == GoGoRescue.tapX && BoxALApplication.pointerY == GoGoRescue.tapY)
					bRotPressed = true;
				// Pointer offset in pixels from the fireman: X>>8 is his world pixel and adding
				// scroll turns screen coordinates into world ones; the +16 measures Y from a point
				// 16 pixels above OBJ_Y.
				relx = BoxALApplication.pointerX - (obj[a][OBJ_X] >> 8) + GamePlay.scrollx;
				rely = BoxALApplication.pointerY - (obj[a][OBJ_Y] >> 8) + GamePlay.scrolly + 16;

				int band = 4;
				if (relx > band) bRight = true;
				if (relx < -band) bLeft = true;
				if (rely > band) bDown = true;
				if (rely < -band) bUp = true;

				// These tests cover the band tests above, so any nonzero offset sets its direction
				// flag.
				if (relx > 0) bRight = true;
				if (relx < 0) bLeft = true;
				if (rely > 0) bDown = true;
				if (rely < 0) bUp = true;

				int x = relx, y = rely;
				if (x < 0) x = -x;
				if (y < 0) y = -y;
				// Cheap distance estimate, larger leg plus half the smaller: relx=30, rely=-10
				// gives 30+5=35, beyond the 24 used below.
				angle_keys = x > y? x + (y >> 1): y + (x >> 1);

				if (obj[a][OBJ_STATE] == STATE_AIMING) {
					// padMode latches on the first aiming frame of a touch: starting more than 24
					// pixels out (2) aims by pointing, otherwise (1) the drag acts as left/right
					// keys. It resets once the touch ends or the fireman leaves aiming.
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

				// Dominant-axis filter. While climbing, left/right are dropped when the vertical
				// offset is over twice the horizontal; otherwise up/down are dropped when the
				// horizontal is over twice the vertical. For example, relx=40 and rely=10 gives
				// 40>20, so a shallow drag walks without starting a climb.
				if (obj[a][OBJ_STATE] == STATE_CLIMBING) {
					if (y > x<<1)
						bLeft = bRight = false;
				}
				else {
					if (x > y<<1)
						bUp = bDown = false;
				}

				// In padMode 2 the pointer sets the aim angle directly, so no direction keys are
				// injected.
				if (padMode != 2) {
					if (bLeft)	keys |= GKEY_LEFT;
					if (bRight)	keys |= GKEY_RIGHT;
					if (bUp)		keys |= GKEY_UP;
					if (bDown)	keys |= GKEY_DOWN;
				}
			}
			else {
				padMode = 0;
			}
		}

		switch (obj[a][OBJ_STATE]) {
			case STATE_NORMAL:
				if (a == active) {
					int oldx = obj[a][OBJ_X];
					int oldflip = obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP;

					// MoveFireman returns true when a step would leave a ledge. Position and
					// horizontal speed are briefly set back, so SaveProgress sees the spot before
					// the step with no sideways speed. They are restored before the jump starts at
					// JUMP_SPEED.
					if (MoveFireman(a, keys, true)) {

						int x = obj[a][OBJ_X];
						int xoffset = obj[a][OBJ_SPEED_X];
						obj[a][OBJ_X] = oldx;
						obj[a][OBJ_SPEED_X] = 0;

						SaveProgress();

						obj[a][OBJ_X] = x;
						obj[a][OBJ_SPEED_X] = xoffset;

						obj[a][OBJ_SPEED_Y] = JUMP_SPEED;
						SetObjectState(a, STATE_FLYING, 11);

						coin_value = 50;
					}
					else {
						// Climbing starts only if the tile one 256-unit step above (or below) is
						// climbable. The fireman steps into it, X is snapped through MASK_FFF plus
						// 2048, and sideways speed is zeroed. dont_climb blocks only the upward
						// case.
						if ((keys & GKEY_DIR_UP) != 0 && !dont_climb) {
							if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] - 256) & TILEPROP_CLIMABLE) != 0) {
								SetObjectState(a, STATE_CLIMBING, 19);
								obj[a][OBJ_Y] -= 256;
								obj[a][OBJ_X] = (obj[a][OBJ_X] & GamePlay.MASK_FFF) + 2048;
								obj[a][OBJ_SPEED_X] = 0;
							}
						}
						if ((keys & GKEY_DIR_DOWN) != 0) {
							if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] + 256) & TILEPROP_CLIMABLE) != 0) {
								SetObjectState(a, STATE_CLIMBING, 19);
								obj[a][OBJ_Y] += 256;
								obj[a][OBJ_X] = (obj[a][OBJ_X] & GamePlay.MASK_FFF) + 2048;
								obj[a][OBJ_SPEED_X] = 0;
							}
						}

						// The turn animation plays only if he is still in STATE_NORMAL, not just
						// switched to climbing, and his facing changed this frame.
						if (obj[a][OBJ_STATE] == STATE_NORMAL) {
							int flip = obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP;
							if (flip != oldflip)
								SetAnimation(a, 13);
						}
					}
				}
				break;
			case STATE_CARRYING:
				if (a == active) {
					int carryid = obj[a][OBJ_CARRY_LINK];
					// With edge checks on, a carrier reaching a ledge is pushed back by
					// MoveSideways instead of jumping; the return value is ignored.
					MoveFireman(a, keys, true);

					if ((gameflags & GFLAG_DISABLE_AIMING) == 0) {
						gameLSK = TXT_AIM;

						// Select in dbkeys or a tap on bubble 2 enters aiming, and the carried
						// object switches to its aim animation 7.
						bool bLeftPressed = (GoGoRescue.dbkeys & GKEY_SELECT) != 0;
						showBubble(2, active, 1);
						if (bubbleTapped(2)) bLeftPressed = true;

						if (bLeftPressed) {
							SetObjectState(a, STATE_AIMING, 7);
							SetAnimation(carryid, 7);
							SendMessage(a, MSG_ENTER_AIM_MODE);
						}
					}

					bool bDownPressed = (GoGoRescue.dbkeys & GKEY_DIR_DOWN) != 0;
					showBubble(1, active, 2);
					if (bubbleTapped(1)) bDownPressed = true;

					// After a drop, STATE_DEBOUNCE_DROP holds until Down is released, so the same
					// press cannot go on to start a climb down.
					if (bDownPressed) {
						DropObject(a);
						obj[a][OBJ_STATE] = STATE_DEBOUNCE_DROP;
					}
				}
				break;
			case STATE_DEBOUNCE_DROP:
				if ((keys & GKEY_DIR_DOWN) == 0)
					obj[a][OBJ_STATE] = STATE_NORMAL;
				break;
			case STATE_AIMING:
				if (a == active) {
					int carryid = obj[a][OBJ_CARRY_LINK];
					tcAiming = true;

					showBubble(3, active, 1);
					showBubble(4, active, 2);
					// Turns the pointer offset into an aim angle without trigonometry. The smaller
					// leg over the larger, scaled by 512, covers one octant; it is mirrored around
					// 1024 when the horizontal leg dominates and around 2048 when the pointer is
					// below. After >>4, 0 is straight up, 64 horizontal and 128 straight down. For
					// example, relx=60 and rely=-20 gives 20*512/60=170, then 1024-170=854, then
					// 854>>4=53.
					if (padMode == 2 && angle_keys > 24) {
						keys = 0;
						bool bFlipH = (obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0;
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

						// Only angles up to 96 count, the same limit the key aiming clamps to.
						if (newangle <= 96) {
							// A fresh tap on the other side, more than 32 pixels out, turns the
							// fireman round. An angle is taken only while his facing matches the
							// pointer's side. MSG_CONTROL_SPECIAL goes out on a turn when up/down
							// aiming is disabled, and on an angle change when it is enabled.
							if (bRotPressed && bFlip2 != bFlipH && ax > 32) {
								if (bFlip2)
									obj[a][OBJ_FLAGS] |= OBJFLAG_XFLIP;
								else
									obj[a][OBJ_FLAGS] &= ~OBJFLAG_XFLIP;
								bFlipH = bFlip2;
								if ((gameflags & GFLAG_DISABLE_AIM_UPDOWN) != 0)
									SendMessage(a, MSG_CONTROL_SPECIAL);
							}
							if (bFlipH == bFlip2 && obj[a][OBJ_DIR] != newangle) {
								if ((gameflags & GFLAG_DISABLE_AIM_UPDOWN) == 0)
									SendMessage(a, MSG_CONTROL_SPECIAL);
								obj[a][OBJ_DIR] = newangle;
							}
						}
					}

					// A double tap with left or right turns the fireman; the message goes out only
					// if his facing really changed and up/down aiming is disabled.
					if ((GoGoRescue.dbkeys & GKEY_DOUBLETAP) != 0) {
						int oldflipstate = obj[a][OBJ_FLAGS];

						if ((keys & GKEY_DIR_LEFT) != 0) obj[a][OBJ_FLAGS] |= OBJFLAG_XFLIP;
						if ((keys & GKEY_DIR_RIGHT) != 0) obj[a][OBJ_FLAGS] &= ~OBJFLAG_XFLIP;

						if (oldflipstate != obj[a][OBJ_FLAGS] && (gameflags & GFLAG_DISABLE_AIM_UPDOWN) != 0) {
							SendMessage(a, MSG_CONTROL_SPECIAL);
						}
					}

					//Store, move, restore
					int olddir = obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP;
					// MoveFireman sets facing from the keys, so left/right while aiming walk
					// without turning once the flip bit is restored below.
					MoveFireman(a, keys, true);
					if ((keys & (GKEY_DIR_LEFT | GKEY_DIR_RIGHT)) != 0) bNoTargetScroll = true;

					obj[a][OBJ_FLAGS] = (obj[a][OBJ_FLAGS] & ~OBJFLAG_XFLIP) + olddir;

					// Soft2 or bubble 4 goes back to carrying. The bit is cleared from dbkeys so
					// later code does not see the same press again.
					if ((gameflags & GFLAG_DISABLE_AIM_EXITING) == 0) {
						gameRSK = TXT_CANCEL_AIM;
						bool bRightPressed = (GoGoRescue.dbkeys & GKEY_SOFT2) != 0;
						if (bubbleTapped(4)) bRightPressed = true;
						if (bRightPressed) {
							SetObjectState(a, STATE_CARRYING, 10);
							SetAnimation(carryid, 10);
							GoGoRescue.dbkeys &= ~GKEY_SOFT2;
						}
					}

					// Held up/down aim speeds up: 16 on the first frame, then +2 per frame.
					// Shifted by 4 this moves the angle 1 per frame at first and 2 per frame after
					// 8 frames (16+16=32). The result is clamped to 0..96.
					if ((gameflags & GFLAG_DISABLE_AIM_UPDOWN) == 0) {
						if ((keys & (GKEY_DIR_UP | GKEY_DIR_DOWN)) != 0) {
							SendMessage(a, MSG_CONTROL_SPECIAL);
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

					if ((gameflags & GFLAG_DISABLE_THROWING) == 0) {
						gameLSK = TXT_THROW;
						bool bLeftPressed = (GoGoRescue.dbkeys & GKEY_SELECT) != 0;
						if (bubbleTapped(3)) bLeftPressed = true;

						if (bLeftPressed) {
							SaveProgress();
							coin_value = 50;

							// The random table index wraps at 256, and its low bit picks one of
							// two grunt texts.
							AddGrunt(a, TXT_HOY + (rnd[rndi++ & 255] & 1));
							// The throw unlinks both ends of the carry link. The thrown object is
							// set to flying before SetThrowSpeeds, since SetObjectState resets its
							// highest point and counter. OBJ_TARGET records the thrower, whom
							// Check_flying makes grunt on a fatal landing.
							obj[a][OBJ_COUNT] = 0;
							obj[a][OBJ_CARRY_LINK] = -1;
							obj[a][OBJ_CARRY_TYPE] = 0;
							obj[carryid][OBJ_CARRY_LINK] = -1;
							SetObjectState(a, STATE_NORMAL, 6);
							SetObjectState(carryid, STATE_FLYING, 11);
							SetThrowSpeeds(a, carryid);
							obj[carryid][OBJ_TARGET] = a;
							obj[carryid][OBJ_REGION] = obj[a][OBJ_REGION];
							obj[carryid][OBJ_FLAGS] |= OBJFLAG_DONT_CATCH_ME;

							SendMessage(carryid, MSG_OBJ_THROWN);

							if ((obj[carryid][OBJ_FLAGS] & OBJFLAG_DARWIN) != 0)
								SendMessage(a, MSG_DARWIN_THROWN);
						}
					}
				}
				break;
			case STATE_FLYING:
				// Check_flying returns true once the fireman comes to rest. The active one can
				// steer in the air, with no edge checks.
				if (Check_flying(a, false)) {
					SetObjectState(a, STATE_NORMAL, 0);
				}
				else {
					if (a == active) {
						MoveFireman(a, keys, false);
					}
				}
				break;
			case STATE_CLIMBING:
				if (a == active) {
					// Each held frame climbs 768 units (3 pixels). Leaving climbable tiles settles
					// him and returns him to normal.
					obj[a][OBJ_FLAGS] &= ~OBJFLAG_MOVING;
					if ((keys & GKEY_DIR_UP) != 0) {
						obj[a][OBJ_FLAGS] |= OBJFLAG_MOVING;
						obj[a][OBJ_Y] -= 768;
						if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & TILEPROP_CLIMABLE) == 0) {
							SettleObj(a);
							SetObjectState(a, STATE_NORMAL, 0);
						}
					}
					if ((keys & GKEY_DIR_DOWN) != 0) {
						obj[a][OBJ_FLAGS] |= OBJFLAG_MOVING;
						obj[a][OBJ_Y] += 768;
						if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & TILEPROP_CLIMABLE) == 0) {
							SettleObj(a);
							SetObjectState(a, STATE_NORMAL, 0);
						}
					}
					if ((obj[a][OBJ_FLAGS] & OBJFLAG_MOVING) == 0)
						obj[a][OBJ_ANIM1_DUR] = 1;
				}
				break;
			case STATE_DEAD:
				// When the death animation flags removal, the body pops up at -2048 and falls with
				// 256 per frame of gravity, rising for 8 frames. In panic levels control passes on
				// at once.
				if ((obj[a][OBJ_ANIM1_FLAGS] & ANIMFLAG_DEATH_REMOVAL) != 0) {
					obj[a][OBJ_SPEED_X] = 0;
					obj[a][OBJ_SPEED_Y] = -2048;
					obj[a][OBJ_STATE] = STATE_DEAD_REMOVAL;
					if (a == active && ((level_flags & LEVEL_PANIC) != 0)) CycleFiremen();
				}
				break;
			case STATE_DEAD_REMOVAL:
				obj[a][OBJ_Y] += obj[a][OBJ_SPEED_Y];
				obj[a][OBJ_SPEED_Y] += 256;
				// Killed once more than 1.5 screen heights below the scroll position. The active
				// one hands control on through CycleFiremen.
				if ((obj[a][OBJ_Y] >> 8) - scrolly > (canvas_height * 3 / 2)) {
					BoxALApplication.DebugOut(0, "Dropped off screen");
					obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
					if (a == active) CycleFiremen();
				}
				break;
			case 1:
			case STATE_SLEEPING:
				break;

			case STATE_AWAKE:
				obj[a][OBJ_STATE] = STATE_SLEEPING;
				break;

			// Entering STATE_ACTIVE makes this fireman the controlled one.
			case STATE_ACTIVE:
				active = a;
				active_dir = 0;
				SetObjectState(a, STATE_NORMAL, 4);
				break;
		}

		obj[a][OBJ_COUNT]++;
		obj[a][OBJ_REGION] = GetRegion(a);
		// Platform counts are added a second time while he carries or aims with an OBJFLAG_DARWIN
		// object.
		IncPlatformCounts(a);
		if (obj[a][OBJ_STATE] == STATE_CARRYING || obj[a][OBJ_STATE] == STATE_AIMING) {
			int carryid = obj[a][OBJ_CARRY_LINK];
			if ((obj[carryid][OBJ_FLAGS] & OBJFLAG_DARWIN) != 0) IncPlatformCounts(a);
		}
		CheckObjectInRegion(a);
		// An active fireman left asleep is woken, and active_dir follows his facing as -1 or 1.
		// Inactive firemen that are back to normal go to sleep.
		if (a == active) {
			switch (obj[a][OBJ_STATE]) {
				case STATE_SLEEPING:
					SetObjectState(a, STATE_NORMAL, 4);
					break;
				case STATE_NORMAL:
				case STATE_CARRYING:
				case STATE_FLYING:
					active_dir = (obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0? - 1: 1;
					break;
			}
		}
		else {
			if (obj[a][OBJ_STATE] == STATE_NORMAL)
				SetObjectState(a, STATE_SLEEPING, 3);
			if (obj[a][OBJ_STATE] == STATE_COMATOSE)
				SetAnimation(a, 3);
		}

		// Keeps animations in step with OBJFLAG_MOVING: an idle sequence while moving switches to
		// its moving one, and the reverse. ChangeMovement mirrors this on a carried object.
		if ((obj[a][OBJ_FLAGS] & OBJFLAG_MOVING) != 0) {
			switch (obj[a][OBJ_ANIM1_SEQ])
			{
				case ANIMSEQ_FIREMAN_IDLE:
					ChangeMovement(a, 12);
					break;
				case ANIMSEQ_FIREMAN_CARRY_IDLE:
					ChangeMovement(a, 22);
					break;
				case ANIMSEQ_FIREMAN_AIM_IDLE:
					ChangeMovement(a, 9);
					break;
			}
		}
		else {
			switch (obj[a][OBJ_ANIM1_SEQ])
			{
				case ANIMSEQ_FIREMAN_RUN:
					ChangeMovement(a, 0);
					break;
				case ANIMSEQ_FIREMAN_CARRY_MOVE:
					ChangeMovement(a, 21);
					break;
				case ANIMSEQ_FIREMAN_AIM_MOVE:
					ChangeMovement(a, 8);
					break;
			}
		}
	}

	internal static void UpdateDarwin(int a)
	{
		// While flying or dropped, the victim is the camera's second focus. When ProgressThrow
		// returns false, the victim lands in normal unless it died, and is pushed out of walls.
		// While still airborne, every second cycle adds the next scream letter until the scream is
		// spelled out.
		if (obj[a][OBJ_STATE] == STATE_FLYING || obj[a][OBJ_STATE] == STATE_DROPPED) {
			camfocus2_x = obj[a][OBJ_X];
			camfocus2_y = obj[a][OBJ_Y];
			CheckControlFocus(a);

			if (!ProgressThrow(a)) {
				if (obj[a][OBJ_STATE] != STATE_DEAD)
					SetObjectState(a, STATE_NORMAL, 12);
				MoveObjFromWall(a);
			}
			else {
				if (obj[a][OBJ_COUNT] < scream.Length && (cycle & 1) == 0)
					AddScreamLetter(a, obj[a][OBJ_COUNT]++);
			}
		}

		switch (obj[a][OBJ_STATE])
		{
			case STATE_NORMAL:
			case STATE_CARRYING:
			{
				// Walking speed is 256 units (1 pixel) per frame; SCREEB moves at triple and
				// FUNZEE at double speed. MoveSideways returns true only at a ledge, so a SCREEB
				// runs off ledges and the others turn round, playing the turn animation only when
				// carrying nothing.
				int dir;
				if ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) == 0)
					dir = 256;
				else
					dir = -256;

				if (obj[a][OBJ_TYPE] == OBJTYPE_SCREEB) {
					bool bstuck = MoveSideways(a, true, dir * 3);
					if (bstuck) {
						obj[a][OBJ_COUNT] = 0;
						SetObjectState(a, STATE_RUN_OFF, 19);
					}
				}
				else {
					if (obj[a][OBJ_TYPE] == OBJTYPE_FUNZEE)
						dir = dir * 2;

					bool bstuck = MoveSideways(a, true, dir);
					if (bstuck) {
						obj[a][OBJ_FLAGS] ^= OBJFLAG_XFLIP;
						if (obj[a][OBJ_CARRY_TYPE] == 0)
							SetAnimation(a, 13);
					}
				}

				// Walls set OBJFLAG_HITWALL instead of returning true; here the flag is consumed
				// and the victim turns round.
				if ((obj[a][OBJ_FLAGS] & OBJFLAG_HITWALL) != 0) {
					obj[a][OBJ_FLAGS] &= ~OBJFLAG_HITWALL;
					obj[a][OBJ_FLAGS] ^= OBJFLAG_XFLIP;
				}

				// From the seventh walking frame on, a FUNZEE within pixels 6..10 of its 16-pixel
				// tile takes a climbable tile below (dir 128, down) or at its feet (dir 0, up).
				if (obj[a][OBJ_TYPE] == OBJTYPE_FUNZEE && obj[a][OBJ_CARRY_TYPE] == 0) {
					if (obj[a][OBJ_COUNT]++ > 6) {
						int xoffset = (obj[a][OBJ_X] >> 8) & 15;
						if (xoffset >= 6 && xoffset <= 10) {
							if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] + 256) & TILEPROP_CLIMABLE) != 0) {
								SetObjectState(a, STATE_CLIMBING, 19);
								obj[a][OBJ_DIR] = 128;
								obj[a][OBJ_Y] += 512;
								obj[a][OBJ_X] = (obj[a][OBJ_X] & GamePlay.MASK_FFF) + 2048;
							}
							else if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & TILEPROP_CLIMABLE) != 0) {
								SetObjectState(a, STATE_CLIMBING, 19);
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

			case STATE_RUN_OFF:
				// Moves at triple speed without edge checks for 7 frames. At count 16 it starts
				// falling from rest.
				if (obj[a][OBJ_COUNT] < 7) {
					int dir;
					if ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) == 0)
						dir = 256;
					else
						dir = -256;
					MoveSideways(a, false, dir * 3);
				}

				if (obj[a][OBJ_COUNT]++ >= 16) {
					SetObjectState(a, STATE_FLYING, 2);
					obj[a][OBJ_SPEED_X] = 0;
					obj[a][OBJ_SPEED_Y] = 0;
				}
				break;

			case STATE_CLIMBING:
			{
				// Climbs 512 units (2 pixels) per frame. Going up it steps first and then checks;
				// going down it checks the tile ahead before stepping.
				if (obj[a][OBJ_DIR] == 0) {
					obj[a][OBJ_Y] -= 512;
					if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y]) & TILEPROP_CLIMABLE) == 0) {
						SetObjectState(a, STATE_NORMAL, 12);
						obj[a][OBJ_COUNT] = 0;
					}
				}
				else {
					if ((GetTileProp(obj[a][OBJ_X], obj[a][OBJ_Y] + 512) & TILEPROP_CLIMABLE) == 0) {
						SetObjectState(a, STATE_NORMAL, 12);
						obj[a][OBJ_COUNT] = 0;
					}
					else {
						obj[a][OBJ_Y] += 512;
					}
				}

				// Back in normal, it looks one tile ahead and turns round if that tile has no
				// solid floor under it or is itself solid.
				if (obj[a][OBJ_STATE] == STATE_NORMAL) {
					int x = (obj[a][OBJ_X]>>12);
					int y = (obj[a][OBJ_Y]>>12);
					if ((obj[a][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0)
						x--;
					else
						x++;

					if ((tileprops[x][y+1] & TILEPROP_SOLID) == 0 || (tileprops[x][y] & TILEPROP_SOLID) != 0)
						obj[a][OBJ_FLAGS] ^= OBJFLAG_XFLIP;
				}

				break;
			}

			case STATE_EXITING:
				camfocus2_x = obj[a][OBJ_X];
				camfocus2_y = obj[a][OBJ_Y];
				// While the exit animation plays, the victim is moved toward OBJ_TARGET through
				// Home with a step of 768. When the animation ends, the victim is removed.
				// Reaching zero remaining victims completes the level. Otherwise a message shows
				// the count, unless level_flags shares a bit with the mask.
				if (obj[a][OBJ_ANIM1_SEQ] == ANIMSEQ_NONE) {
					SendMessage(a, MSG_DARWIN_EXIT);
					obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
					gameflags &= ~GFLAG_DARWIN_EXITING;
					num_victims--;
					if (num_victims == 0)
						LeaveGame(QUITYPE_COMPLETE, true);
					else if ((level_flags & 8585216) == 0) {
						if (num_victims == 1)
							GameMessage(BoxALApplication.bab(TXT_DARWINS_LEFT_1));
						else
							GameMessage(num_victims + BoxALApplication.bab(TXT_DARWINS_LEFT_X));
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

			case STATE_DEAD:
				camfocus2_x = obj[a][OBJ_X];
				camfocus2_y = obj[a][OBJ_Y];
				// Same pop-up removal as the fireman's. killed_victims rises when removal starts,
				// and MSG_DARWIN_KILLED goes out once the body is off screen.
				if ((obj[a][OBJ_ANIM1_FLAGS] & ANIMFLAG_DEATH_REMOVAL) != 0) {
					obj[a][OBJ_SPEED_X] = 0;
					obj[a][OBJ_SPEED_Y] = -2048;
					obj[a][OBJ_STATE] = STATE_DEAD_REMOVAL;
					killed_victims++;
				}
				break;
			case STATE_DEAD_REMOVAL:
				obj[a][OBJ_Y] += obj[a][OBJ_SPEED_Y];
				obj[a][OBJ_SPEED_Y] += 256;
				if ((obj[a][OBJ_Y] >> 8) - scrolly > (canvas_height * 3 / 2)) {
					BoxALApplication.DebugOut(0, "Dropped off screen");
					SendMessage(a, MSG_DARWIN_KILLED);
					obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
				}
				break;
		}

		CheckObjectInRegion(a);
		IncPlatformCounts(a);
	}

	/// <summary>
	/// OBJFLAG_FLIP_LOGIC inverts the request. The sound plays only when the activated bit really
	/// changes, so repeated calls with the same state are silent.
	/// </summary>
	internal static void SetShutterState(int a, bool bOpen)
	{
		if ((obj[a][OBJ_FLAGS] & OBJFLAG_FLIP_LOGIC) != 0) bOpen = !bOpen;
		int old = obj[a][OBJ_FLAGS];
		int bnew = bOpen? old|OBJFLAG_ACTIVATED: old&~OBJFLAG_ACTIVATED;
		if (old != bnew) {
			obj[a][OBJ_FLAGS] = bnew;
			GoGoRescue.PlaySFX(SFX_SWITCH);
		}
	}

	/// <summary>
	/// The carrier is found through this object's OBJ_CARRY_LINK. By default the object sits 768
	/// units behind the carrier and CARRY_HEIGHT_OBJ above; Darwin-flagged objects use no X offset
	/// and their own height. Animations 3, 10 and 7 move through Home with a step of 768 instead of
	/// snapping. The offset is negated when the carrier faces left, and the carrier's facing is
	/// copied.
	/// </summary>
	internal static void UpdateCarriedObject(int a)
	{
		int owner = obj[a][OBJ_CARRY_LINK];
		int[] own = obj[owner];
		bool bDartTar = false;
		int offsety = CARRY_HEIGHT_OBJ;
		int offsetx = 768;
		if ((obj[a][OBJ_FLAGS] & OBJFLAG_DARWIN) != 0) {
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

		if ((own[OBJ_FLAGS] & OBJFLAG_XFLIP) != 0)
			offsetx = -offsetx;

		if (bDartTar) {
			obj[a][OBJ_X] = Home(obj[a][OBJ_X], own[OBJ_X] - offsetx, 768);
			obj[a][OBJ_Y] = Home(obj[a][OBJ_Y], own[OBJ_Y] - offsety, 768);
		}
		else {
			obj[a][OBJ_X] = own[OBJ_X] - offsetx;
			obj[a][OBJ_Y] = own[OBJ_Y] - offsety;
		}

		obj[a][OBJ_FLAGS] = (obj[a][OBJ_FLAGS] & ~OBJFLAG_XFLIP) | (own[OBJ_FLAGS] & OBJFLAG_XFLIP);
	}

	/// <summary>
	/// Flying or dropped resets OBJ_MAX_Y to the current Y, the reference Check_flying measures
	/// falls from, and resets the counter. Dead objects lose collision, and firemen and FUNZEEs
	/// drop what they carry. The state is written again after DropObject so it ends as STATE_DEAD.
	/// Animation starts only with OBJFLAG_USE_ANIMS.
	/// </summary>
	internal static void SetObjectState(int a, int state, int anim)
	{
		obj[a][OBJ_STATE] = state;

		if (state == STATE_FLYING || state == STATE_DROPPED) {
			obj[a][OBJ_MAX_Y] = obj[a][OBJ_Y];
			obj[a][OBJ_COUNT] = 0;
		}

		if (state == STATE_DEAD) {
			obj[a][OBJ_FLAGS] |= OBJFLAG_NOCOL;
			if (obj[a][OBJ_TYPE] == OBJTYPE_FIREMAN || obj[a][OBJ_TYPE] == OBJTYPE_FUNZEE)
			{
				DropObject(a);
				obj[a][OBJ_STATE] = state;
			}
		}

		if ((obj[a][OBJ_FLAGS] & OBJFLAG_USE_ANIMS) != 0)
			Anim_Start(a, Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_ANIM] + anim);
	}

	/// <summary>
	/// In STATE_CARRYING, the carrier's movement animations are mirrored on the carried object:
	/// 21→4, 22→5, 8→8, 9→9.
	/// </summary>
	internal static void ChangeMovement(int a, int anim)
	{
		SetAnimation(a, anim);
		if (obj[a][OBJ_STATE] == STATE_CARRYING) {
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

	/// <summary>
	/// Animation numbers are relative to the type's base in Game.obj_props.
	/// </summary>
	internal static void SetAnimation(int a, int anim)
	{
		Anim_Start(a, Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_ANIM] + anim);
	}

	/// <summary>
	/// Inverse of SetAnimation: with a base of 40 and a sequence of 52, this returns 12.
	/// </summary>
	internal static int GetAnimation(int a)
	{
		return obj[a][OBJ_ANIM1_SEQ] - Game.obj_props[obj[a][OBJ_TYPE]][OBJPROP_ANIM];
	}

	/// <summary>
	/// Clears OBJFLAG_MOVING, then left/right add 128 per frame up to 1024 (4 pixels). The clamp
	/// zeroes speed at once on reversal, for example 1024-128 clamps to 0. With no key, speed falls
	/// by 256 per frame, so a full-speed fireman stops in 4 frames. GFLAG_DISABLE_PLAYER ignores
	/// the keys, but the slowdown still runs. The result is MoveSideways' ledge flag.
	/// </summary>
	internal static bool MoveFireman(int a, int keys, bool checkedge)
	{
		obj[a][OBJ_FLAGS] &= ~OBJFLAG_MOVING;

		if ((gameflags & GFLAG_DISABLE_PLAYER) == 0) {
			if ((keys & GKEY_DIR_LEFT) != 0) {
				obj[a][OBJ_FLAGS] |= OBJFLAG_XFLIP | OBJFLAG_MOVING;
				obj[a][OBJ_SPEED_X] = Clamp(obj[a][OBJ_SPEED_X] - 128, -1024, 0);
				return MoveSideways(a, checkedge, obj[a][OBJ_SPEED_X]);
			}
			else if ((keys & GKEY_DIR_RIGHT) != 0) {
				obj[a][OBJ_FLAGS] |= OBJFLAG_MOVING;
				obj[a][OBJ_FLAGS] &= ~OBJFLAG_XFLIP;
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


	/// <summary>
	/// Probes 1024 units to each side at OBJ_Y. A map edge or solid tile undoes the step through
	/// BounceX, sets HITWALL and returns false. With checkedge, no solid floor 256 units below the
	/// leading side also undoes the step and returns true.
	/// </summary>
	internal static bool MoveSideways(int a, bool checkedge, int speed)
	{
		if ((obj[a][OBJ_ANIM1_FLAGS] & ANIMFLAG_FREEZE_MOVEMENT) != 0)
			return false;

		obj[a][OBJ_X] += speed;

		int lside = obj[a][OBJ_X] - 1024;
		int rside = obj[a][OBJ_X] + 1024;

		if (lside < 0 || rside >= map_x_maxcoord) {
			BounceX(a, speed, 1024);
			obj[a][OBJ_FLAGS] |= OBJFLAG_HITWALL;
			return false;
		}

		//Test left and right sides
		int t = GetTileProp(lside, obj[a][OBJ_Y]);
		int u = GetTileProp(rside, obj[a][OBJ_Y]);
		if (((t | u) & TILEPROP_SOLID) != 0) {
			BounceX(a, speed, 1024);
			obj[a][OBJ_FLAGS] |= OBJFLAG_HITWALL;
			return false;
		}

		if (checkedge) {
			if (speed < 0) {
				if ((GetTileProp(lside, obj[a][OBJ_Y]+256) & TILEPROP_SOLID) == 0) {
					BounceX(a, speed, 1024);
					return true;
				}
			}
			else {
				if ((GetTileProp(rside, obj[a][OBJ_Y]+256) & TILEPROP_SOLID) == 0) {
					BounceX(a, speed, 1024);
					return true;
				}
			}
		}

		return false;
	}

	internal static void BounceX(int a, int speed, int width)
	{
		// Undoes the step, then aligns X: moving right keeps the MASK_FFF part and ORs in 4095,
		// the top of a 4096-unit span, and moving left keeps only the MASK_FFF part. It then backs
		// off by width.
		int pos = obj[a][OBJ_X] - speed;
		if (speed > 0)
			pos = (pos & MASK_FFF) | 4095;
		else
			pos &= MASK_FFF;

		if (speed > 0)
			pos -= width;
		else
			pos += width;
		obj[a][OBJ_X] = pos;
	}

	/// <summary>
	/// Gravity adds 128 per frame up to 3840. OBJ_MAX_Y tracks the highest point, the smallest Y,
	/// for fall distance. OBJTYPE_TRAJ_LINE objects use the flags of the type in OBJ_CARRY_TYPE and
	/// only set throw_result instead of changing state. A true result means the object stopped,
	/// stuck or started ticking.
	/// </summary>
	internal static bool Check_flying(int a, bool bounce)
	{
		int origx = obj[a][OBJ_X];
		int origy = obj[a][OBJ_Y];
		bool bCanStick = ((obj[a][OBJ_FLAGS] & OBJFLAG_CAN_BREAK_GLASS) != 0) && (obj[a][OBJ_STATE] != STATE_DROPPED);
		int flyprops;

		if (obj[a][OBJ_TYPE] == OBJTYPE_TRAJ_LINE)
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
			if (obj[a][OBJ_TYPE] == OBJTYPE_FIREMAN) {
				BoxALApplication.DebugOut(0, "Fell Off Map");
				obj[a][OBJ_SPEED_Y] = 0;
				SetObjectState(a, STATE_DEAD, 15);
				return false;
			}
			else {
				if ((flyprops & OBJFLAG_DARWIN) != 0) {
					obj[a][OBJ_SPEED_Y] = 0;
					if (obj[a][OBJ_TYPE] != OBJTYPE_TRAJ_LINE) {
						BoxALApplication.DebugOut(0, "Fell Off Map");
						SetObjectState(a, STATE_DEAD, 15);
						int owner = obj[a][OBJ_TARGET];
						if (owner != -1)
							AddGrunt(owner, TXT_CRABCAKES);
					}
					throw_result = 8;
					return false;
				}
				else {
					if (obj[a][OBJ_TYPE] != OBJTYPE_TRAJ_LINE)
						obj[a][OBJ_FLAGS] |= OBJFLAG_KILL;
					throw_result = 8;
					return false;
				}
			}
		}

		int hy = obj[a][OBJ_Y];
		int t = GetTileProp(origx, obj[a][OBJ_Y]);
		if ((t & TILEPROP_SOLID) != 0) {
			// A solid tile was hit. Glass stops OBJTYPE_TRAJ_LINE objects, while glass-breaking
			// objects test CheckBreakingGlass first.
			bool bNoAccess = obj[a][OBJ_TYPE] == OBJTYPE_TRAJ_LINE && (t & TILEPROP_GLASS) != 0;

			if (!bNoAccess) {
				if (bCanStick && CheckBreakingGlass(origx, hy)) {

					if (obj[a][OBJ_TYPE] == OBJTYPE_CHEMICALS) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][OBJ_TYPE] == OBJTYPE_TRAJ_LINE && obj[a][OBJ_CARRY_TYPE] == OBJTYPE_CHEMICALS) {
						throw_result = 5;
						return true;
					}
					else
						return false;
				}

				// A slow contact, under 128, puts Y back and stops the object; sticky bombs and
				// chemicals stay where they touched.
				if (obj[a][OBJ_SPEED_Y] < 128) {
					obj[a][OBJ_Y] = origy;
					obj[a][OBJ_SPEED_Y] = 0;

					if (obj[a][OBJ_TYPE] == OBJTYPE_BOMB_STICKY) {
						return true;
					}
					else if (obj[a][OBJ_TYPE] == OBJTYPE_CHEMICALS) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][OBJ_TYPE] == OBJTYPE_TRAJ_LINE) {
						int carry = obj[a][OBJ_CARRY_TYPE];
						if (carry == OBJTYPE_BOMB_STICKY || carry == OBJTYPE_CHEMICALS) {
							throw_result = 5;
							return true;
						}
					}

					return false;
				}

				if (bCanStick && CheckBreakingGlass(origx, hy))	{
					if (obj[a][OBJ_TYPE] == OBJTYPE_CHEMICALS) {
						StartBombTicking(a);
						return true;
					}
					else if (obj[a][OBJ_TYPE] == OBJTYPE_TRAJ_LINE && obj[a][OBJ_CARRY_TYPE] == OBJTYPE_CHEMICALS) {
						throw_result = 5;
						return true;
					}
					else
						return false;
				}

				if (obj[a][OBJ_TYPE] != OBJTYPE_TRAJ_LINE)
					SettleObj(a);
				else
					SettleObjIgnoreGlass(a);

				// Safety tiles bounce only at PILLOW_THRESHOLD_SPEED or faster; bouncer tiles
				// always bounce. A tile info value with bit 128 set names an object in its low 7
				// bits, which plays animation 1.
				if ((t & (TILEPROP_SAFETY | TILEPROP_BOUNCER)) != 0) {
					if ((t & TILEPROP_SAFETY) != 0)
						bounce = obj[a][OBJ_SPEED_Y] >= PILLOW_THRESHOLD_SPEED;
					if ((t & TILEPROP_BOUNCER) != 0)
						bounce = true;

					if (obj[a][OBJ_TYPE] != OBJTYPE_TRAJ_LINE) {
						int i = GetTileInfo(origx, oldy);
						if ((i & 128) != 0) {
							i &= 127;
							SetAnimation(i, 1);
						}
					}
				}

				if (bounce) {
					obj[a][OBJ_FLAGS] |= OBJFLAG_BOUNCED;

					// A Darwin-flagged object that falls more than DEATH_DROP from its highest
					// point onto plain ground dies. Otherwise the next fall is measured from here.
					if ((flyprops & OBJFLAG_DARWIN) != 0) {
						int dist = obj[a][OBJ_Y] - obj[a][OBJ_MAX_Y];
						if (dist > GamePlay.DEATH_DROP && (t & (TILEPROP_SAFETY | TILEPROP_BOUNCER)) == 0) {
							obj[a][OBJ_SPEED_Y] = 0;
							if (obj[a][OBJ_TYPE] != OBJTYPE_TRAJ_LINE) {
								SetObjectState(a, STATE_DEAD, 15);
								int owner = obj[a][OBJ_TARGET];
								if (owner != -1)
									AddGrunt(owner, TXT_CRABCAKES);
							}
							throw_result = 8;
							return true;
						}
						obj[a][OBJ_MAX_Y] = obj[a][OBJ_Y];
					}

					if ((t & TILEPROP_BOUNCER) != 0 && obj[a][OBJ_STATE] != STATE_DROPPED) {
						// Bouncer rebound is 256 minus the landing speed, so 2048 becomes -1792.
						obj[a][OBJ_SPEED_Y] = 256 - obj[a][OBJ_SPEED_Y];
						if (obj[a][OBJ_TYPE] != OBJTYPE_TRAJ_LINE)
							GoGoRescue.PlaySFX(SFX_MATTRESS_BOUNCE);
					}
					else if ((t & TILEPROP_SAFETY) != 0 && obj[a][OBJ_STATE] != STATE_DROPPED) {
						obj[a][OBJ_SPEED_Y] = JUMP_SPEED;
					}
					else {
						if ((obj[a][OBJ_TYPE] == OBJTYPE_PACHINKO && obj[a][OBJ_STATE] == STATE_FLYING) ||
								(obj[a][OBJ_TYPE] == OBJTYPE_TRAJ_LINE && obj[a][OBJ_CARRY_TYPE] == OBJTYPE_PACHINKO))
						{
							// Pachinko halves the speed with at least 1024 upward: a landing at
							// 1536 becomes -768, then -1024. Other objects keep a quarter, so 2048
							// becomes -512.
							int spd = -(obj[a][OBJ_SPEED_Y]>>1);
							if (spd > -1024) spd = -1024;
							obj[a][OBJ_SPEED_Y] = spd;
							return false;
						}
						else
							obj[a][OBJ_SPEED_Y] = -(obj[a][OBJ_SPEED_Y] >> 2);
					}

					// A rebound weaker than 256 upward stops the object and counts as landed.
					if (obj[a][OBJ_SPEED_Y] > -256) {
						obj[a][OBJ_SPEED_Y] = 0;
						throw_result = 1;

						if (obj[a][OBJ_TYPE] == OBJTYPE_CHEMICALS && obj[a][OBJ_STATE] != STATE_DROPPED && (t & (TILEPROP_SAFETY | TILEPROP_BOUNCER)) == 0)
							StartBombTicking(a);
						return true;
					}
					else	{
						if ((t & (TILEPROP_SAFETY | TILEPROP_BOUNCER)) == 0) {
							if (obj[a][OBJ_TYPE] == OBJTYPE_CHEMICALS && obj[a][OBJ_STATE] != STATE_DROPPED) {
								StartBombTicking(a);
								return true;
							}
							else if (obj[a][OBJ_TYPE] == OBJTYPE_TRAJ_LINE && obj[a][OBJ_CARRY_TYPE] == OBJTYPE_CHEMICALS) {
								throw_result = 6;
								return true;
							}
						}
						return false;
					}
				}
				else {
					// For any landing speed from 128 up this gives 0 or less, below 256, so the
					// object stops here.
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

	/// <summary>
	/// r can target f only if f is alive, on the same tile row, and in front of r by its facing,
	/// with the same column allowed, and no solid tile lies between them. For example, r at column
	/// 3 facing right and f at column 7 scans columns 3 to 7.
	/// </summary>
	internal static bool IsValidTarget(int r, int f)
	{
		if (obj[f][OBJ_STATE] == STATE_DEAD)
			return false;

		int ry = obj[r][OBJ_Y] >> 12;
		int fy = obj[f][OBJ_Y] >> 12;
		if (ry != fy)
			return false;

		int rx = obj[r][OBJ_X] >> 12;
		int fx = obj[f][OBJ_X] >> 12;

		int left, right;
		if ((obj[r][OBJ_FLAGS] & OBJFLAG_XFLIP) != 0) {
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
			if ((tileprops[x][ry] & TILEPROP_SOLID) != 0)
				return false;

		return true;
	}
}
