using System;
using System.Windows.Forms;


public partial class GamePlay
{
	internal static void StartBombTicking(int a) {
		if (cycle < 4) {
			return;
		}
		int[] array = obj[a];
		if ((array[OBJ_FLAGS] & 65536) == 0) {
			BoxALApplication.DebugOut(0, "Start Bomb: " + a);
			array[OBJ_FLAGS] |= 65536;
			int num = 1;
			if (array[OBJ_TIMER] > 0) {
				num = array[OBJ_TIMER];
			} else {
				switch (array[OBJ_TYPE]) {
				case 16:
					num = 200;
					break;
				case 17:
					num = 60;
					break;
				}
			}
			array[OBJ_DIR] = num;
			array[OBJ_FRAME] = 0;
		}
	}

	internal static void ExplodeBomb(int a) {
		int[] array = obj[a];
		if (obj[a][OBJ_TYPE] != 14) {
			obj[a][OBJ_FLAGS] |= 1;
		}
		int num = array[OBJ_X];
		int num2 = array[OBJ_Y];

		camfocus2_x = num;
		camfocus2_y = num2;
		int num3 = 4096;
		Effects.CreateEffect(7, num, num2 - num3 / 2, 0, 0);
		GoGoRescue.PlaySFX(19);
		num3 = num3 * 3 / 2;
		int num4 = num - num3 >> 12;
		int num5 = num + num3 >> 12;

		if (num4 < 0) {
			num4 = 0;
		}
		if (num5 >= map_x_size) {
			num5 = map_x_size - 1;
		}
		int num6 = num2 >> 12;

		for (int i = num6 - 1; i <= num6 + 1; i++) {
			if (i >= 0 && i < map_y_size) {
				for (int j = num4; j <= num5; j++) {
					int num7 = tileprops[j][i];
					int num8 = num7 & 2144;

					if (num8 != 0) {
						int num9 = mapinfo[j][i];
						if ((num9 & 128) == 0) {
							CreateDebris(num9, num, num2, num8);
							ModifyPlatformTiles(num9, true);
							platforms[num9][0] &= -2;
						}
					}
				}
			}
		}
		for (int num10 = actlist; num10 != -1; num10 = obj[num10][OBJ_NEXT]) {
			if (a != num10
					&& (obj[num10][OBJ_FLAGS] & OBJFLAG_KILL_BY_BOMB) != 0
					&& obj[num10][OBJ_STATE] < 30) {
				int num11 = obj[num10][OBJ_X] - num;
				if (num11 > -num3 && num11 < num3) {
					int num12 = obj[num10][OBJ_Y] - num2;
					if (num12 > -num3 && num12 < num3) {
						switch (obj[num10][OBJ_TYPE]) {
						case 10:
						case 11:
						case 12:
						case 13:
							SetObjectState(num10, 30, 16);
							break;
						case 14:
							SetObjectState(num10, 30, 1);
							break;
						case 16:
						case 17:
						case 18:
							obj[num10][OBJ_FLAGS] |= 65536;
							obj[num10][OBJ_DIR] = 0;
							break;
						default:
							UseUpObject(num10);
							break;
						}
					}
				}
			}
		}
	}

	internal static void SettleObj(int a) {
		int num = 97;
		int[] array = obj[a];

		while ((GetTileProp(array[OBJ_X], array[OBJ_Y]) & num) == 0) {
			obj[a][OBJ_Y] = (array = obj[a])[OBJ_Y] + 256;
			if (array[OBJ_Y] >= map_y_maxcoord) {
				obj[a][OBJ_Y] = (array = obj[a])[OBJ_Y] - 256;
				return;
			}
		}
		while ((GetTileProp(array[OBJ_X], array[OBJ_Y]) & num) != 0) {
			obj[a][OBJ_Y] = (array = obj[a])[OBJ_Y] - 256;
			if (array[OBJ_Y] < 0) {
				break;
			}
		}
	}

	internal static void SettleObjIgnoreGlass(int a) {
		int[] array = obj[a];

		while ((GetTileProp(array[OBJ_X], array[OBJ_Y]) & 1) == 0) {
			obj[a][OBJ_Y] = (array = obj[a])[OBJ_Y] + 256;
			if (array[OBJ_Y] >= map_y_maxcoord) {
				obj[a][OBJ_Y] = (array = obj[a])[OBJ_Y] - 256;
				return;
			}
		}
		bool flag = false;
		while (!flag) {
			int tileProp = GetTileProp(array[OBJ_X], array[OBJ_Y]);
			if ((tileProp & 1) != 0 && (tileProp & 64) == 0) {
				obj[a][OBJ_Y] = (array = obj[a])[OBJ_Y] - 256;
				if (array[OBJ_Y] < 0) {
					flag = true;
				}
			} else {
				flag = true;
			}
		}
	}

	internal static void MoveObjFromWall(int a) {
		if (obj[a][OBJ_X] < 1024) {
			obj[a][OBJ_X] = 1024;
		} else if (obj[a][OBJ_X] >= map_x_maxcoord - 1024) {
			obj[a][OBJ_X] = map_x_maxcoord - 1024 - 256;
		}
		while ((GetTileProp(obj[a][OBJ_X] - 1024, obj[a][OBJ_Y]) & 1) != 0) {
			obj[a][OBJ_X] += 256;
		}
		while ((GetTileProp(obj[a][OBJ_X] + 1024, obj[a][OBJ_Y]) & 1) != 0) {
			obj[a][OBJ_X] -= 256;
		}
	}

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

	internal static sbyte GetTileInfo(int x, int y) {
		int num = x >> 12;
		int num2 = y >> 12;

		if (num < 0 || num >= map_x_size) {
			return -1;
		}
		if (num2 < 0 || num2 >= map_y_size) {
			return -1;
		}
		return mapinfo[num][num2];
	}

	internal static void SetDoorCollision(int a, int tile) {
		int num = obj[a][OBJ_X] >> 12;
		int num2 = obj[a][OBJ_Y] >> 12;
		int num3 = obj[a][OBJ_TYPE];
		bool flag = num3 == 8 || num3 == 9;
		tileprops[num][num2] = (short)tile;
		if (flag) {
			tileprops[num - 1][num2] = (short)tile;
		} else {
			tileprops[num][num2 - 1] = (short)tile;
		}
	}

	internal static void CheckObjectInRegion(int _ref) {
		int num = obj[_ref][OBJ_X] >> 8;
		int num2 = obj[_ref][OBJ_Y] >> 8;

		for (int i = 0; i < 3; i++) {
			if (region[i][0] != -1 && num >= region[i][0] && num <= region[i][2] && num2 >= region[i][1] && num2 <= region[i][3]) {
				region[i][0] = -1;
				SendMessage(_ref, 256 << i);
			}
		}
	}

	internal static int GetRegion(int _ref) {
		int num = obj[_ref][OBJ_X] >> 8;
		int num2 = obj[_ref][OBJ_Y] >> 8;

		for (int i = 0; i < 3; i++) {
			if (region[i][0] != -1 && num >= region[i][0] && num <= region[i][2] && num2 >= region[i][1] && num2 <= region[i][3]) {
				return i;
			}
		}
		return -1;
	}

	internal static void SetAllRegions() {
		int num = actlist;
		while (num != -1) {
			obj[num][_OBJ_REGION] = GetRegion(num);
			num = obj[num][OBJ_NEXT];
		}
	}

	internal static int GetObjRangeSqd(int a, int b) {
		int num = obj[a][OBJ_X] - obj[b][OBJ_X] >> 8;
		int num2 = obj[a][OBJ_Y] - obj[b][OBJ_Y] >> 8;

		return num * num + num2 * num2;
	}

	internal static bool ObjMove(int _ref, int speed, int dir) {
		int num = obj[_ref][OBJ_X];
		int num2 = obj[_ref][OBJ_Y];
		int coordHSize = Game.obj_props[obj[_ref][OBJ_TYPE]][0] << 8;
		bool result = false;

		if (speed == 0) {
			return false;
		}
		if (speed < 0) {
			speed = -speed;
			dir = (dir + 128 & 255);
		}
		if (speed > 2048) {
			if (ObjMove(_ref, 2048, dir)) {
				return true;
			}
			speed -= 2048;
			num = obj[_ref][OBJ_X];
			num2 = obj[_ref][OBJ_Y];
		}

		int num3 = Sin(dir) * speed;
		int num4 = Cos(dir) * speed;

		num += num3 >> 8;
		int num5;
		if (num3 > 0) {
			num5 = num + coordHSize;
			if (num5 >= map_x_maxcoord) {
				num = (num5 = obj[_ref][OBJ_X]);
			}
		} else {
			num5 = num - coordHSize;
			if (num5 < 0) {
				num = (num5 = obj[_ref][OBJ_X]);
			}
		}
		if ((GetTileProp(num5, num2) & 1) != 0) {
			num = obj[_ref][OBJ_X];
			result = true;
		}
		num2 += num4 >> 8;
		int num6;
		if (num4 > 0) {
			num6 = num2 + coordHSize;
			if (num6 >= map_y_maxcoord) {
				num2 = (num6 = obj[_ref][OBJ_Y]);
			}
		} else {
			num6 = num2 - coordHSize;
			if (num6 < 0) {
				num2 = (num6 = obj[_ref][OBJ_Y]);
			}
		}
		if ((GetTileProp(num, num6) & 1) != 0) {
			num2 = obj[_ref][OBJ_Y];
			result = true;
		}
		obj[_ref][OBJ_X] = num;
		obj[_ref][OBJ_Y] = num2;

		obj[_ref][OBJ_FLAGS] |= 1048576;
		if (result) {
			obj[_ref][OBJ_FLAGS] |= 32768;
		}
		return result;
	}

	internal static int TurnTowards(int sdir, int tdir, int step) {
		int num = sdir - tdir;
		int num2 = 1 << step;

		if (num >= -num2 && num <= num2) {
			return tdir;
		}
		if (num > 128) {
			tdir += 256;
		}
		if (num < -128) {
			tdir -= 256;
		}
		return (sdir - (sdir >> step) + (tdir >> step) & 255);
	}

	internal static void ObjObjCollision() {
		dont_climb = false;
		int num = actlist;

		while (num != -1) {
			if ((obj[num][OBJ_FLAGS] & 1024) != 0) {
				num = obj[num][OBJ_NEXT];
			} else {
				for (int i = obj[num][OBJ_NEXT]; i != -1; i = obj[i][OBJ_NEXT]) {
					if ((obj[i][OBJ_FLAGS] & 1024) == 0) {
						int num2 = obj[num][OBJ_X];
						int num3 = obj[num][OBJ_Y];
						int num4 = obj[i][OBJ_X];
						int num5 = obj[i][OBJ_Y];
						int num6 = Game.obj_props[obj[num][OBJ_TYPE]][0] + Game.obj_props[obj[i][OBJ_TYPE]][0] << 8;
						int num7 = Game.obj_props[obj[num][OBJ_TYPE]][1] << 8;
						int num8 = Game.obj_props[obj[i][OBJ_TYPE]][1] << 8;
						if (obj[num][OBJ_STATE] == 8) {
							int num9 = obj[num][OBJ_CARRY_LINK];
							num2 = obj[num9][OBJ_X];
							num3 = obj[num9][OBJ_Y];
							num6 += 1280;
						}
						if (obj[i][OBJ_STATE] == 8) {
							int num10 = obj[i][OBJ_CARRY_LINK];
							num4 = obj[num10][OBJ_X];
							num5 = obj[num10][OBJ_Y];
							num6 += 1280;
						}
						int num11 = num2 - num4;
						if (num11 > -num6 && num11 < num6 && num3 > num5 - num8 && num5 > num3 - num7) {
							int num12;
							int num13;
							if (obj[num][OBJ_TYPE] < obj[i][OBJ_TYPE]) {
								num12 = num;
								num13 = i;
							} else {
								num12 = i;
								num13 = num;
							}
							int num14 = obj[num12][OBJ_TYPE];

							switch (num14) {
							case 10:
								if ((obj[num13][OBJ_FLAGS] & 2048) != 0) {
									if (obj[num12][OBJ_STATE] == 0 || obj[num12][OBJ_STATE] == 2) {
										if (obj[num13][OBJ_STATE] == 6 && obj[num13][OBJ_Y] < obj[num12][OBJ_Y]) {
											bool flag = true;
											if (obj[num13][OBJ_TARGET] == num12 && (obj[num13][OBJ_FLAGS] & 8388608) != 0) {
												flag = false;
											}
											if (flag) {
												BoxALApplication.DebugOut(0, "Catch Object");
												if (num12 == active) {
													dont_climb = true;
												}
												if ((GoGoRescue.keys & 1392655) == 0) {
													active = num12;
													active_dir = 0;
												}
												PickupObject(num12, num13);
												if ((obj[num13][OBJ_FLAGS] & 512) != 0) {
													AddGrunt(num, 166);
												}
											}
										} else if (num12 == active) {
											int num15 = num3 - num5;
											if (num15 < 0) {
												num15 = -num15;
											}
											if (num15 <= 512 && (obj[num13][OBJ_STATE] == 4 || obj[num13][OBJ_STATE] == 0)) {
												dont_climb = true;
												bool flag2 = (GoGoRescue.dbkeys & 16388) != 0;

												showBubble(0, active, 1);
												if (bubbleTapped(0)) {
													flag2 = true;
												}
												if (flag2) {
													BoxALApplication.DebugOut(0, "Pickup Object");
													int num16 = DropObject(num13);
													if (num16 != -1) {
														PickupObject(num12, num16);
													} else {
														PickupObject(num12, num13);
													}
													if (obj[num13][OBJ_TYPE] == 16) {
														StartBombTicking(num13);
													}
													GoGoRescue.dbkeys = 0;
												}
											}
										}
									}
								}
								if (obj[num13][OBJ_TYPE] == 27) {
									if (obj[num13][OBJ_STATE] == 0) {
										if (obj[num12][OBJ_STATE] == 6) {
											Effects.CreateEffect(7, obj[num12][OBJ_X], obj[num13][OBJ_Y], 0, 0);
											SetObjectState(num12, 30, 16);
											SetAnimation(num13, 4);
										}
										if (obj[num12][OBJ_STATE] == 3) {
											if (obj[num12][OBJ_Y] > obj[num13][OBJ_Y]) {
												obj[num12][OBJ_Y] += 768;
											} else {
												obj[num12][OBJ_Y] -= 768;
											}
										}
										if (obj[num12][OBJ_STATE] != 30) {
											if ((obj[num12][OBJ_FLAGS] & 32) == 0) {
												MoveSideways(num12, true, -1024);
											} else {
												MoveSideways(num12, true, 1024);
											}
										}
									}
									if (obj[num13][OBJ_STATE] == 6) {
										Effects.CreateEffect(7, obj[num12][OBJ_X], obj[num13][OBJ_Y], 0, 0);
										SetObjectState(num12, 30, 16);
									}
								}
								if (obj[num13][OBJ_TYPE] == 26 && (obj[num12][OBJ_STATE] == 0 || obj[num12][OBJ_STATE] == 4) && num12 == active) {
									bool flag3 = (GoGoRescue.dbkeys & 16388) != 0;
									showBubble(5, active, 3);
									if (bubbleTapped(5)) {
										flag3 = true;
									}
									if (flag3) {
										int num17 = obj[num13][OBJ_TARGET];
										if (num17 != -1) {
											GoGoRescue.dbkeys &= -16389;
											obj[num12][OBJ_ANIM1_FLAGS] |= 4;
											SetObjectState(num13, 19, 1);
											obj[num13][OBJ_CARRY_LINK] = num12;
										}
									}
								}
								if (obj[num13][OBJ_TYPE] == 14) {
									int num18 = obj[num13][OBJ_STATE];
									if (num18 == 0 || num18 == 11) {
										SetObjectState(num12, 30, 18);
										SetObjectState(num13, 12, 7);
									}
								}
								break;
							case 11:
							case 12:
							case 13:
								switch (obj[num13][OBJ_TYPE]) {
								case 15:
								case 19:
									if (obj[num12][OBJ_TYPE] == 13
											&& obj[num12][OBJ_STATE] == 0
											&& obj[num12][OBJ_CARRY_TYPE] == 0
											&& obj[num13][OBJ_STATE] == 0) {
										int num19 = num3 - num5;

										if (num19 < 0) {
											num19 = -num19;
										}
										if (num19 <= 512) {
											PickupObject(num12, num13);
										}
									}
									break;
								case 26:
									if (obj[num12][OBJ_TYPE] == 13 && obj[num12][OBJ_STATE] == 0 && obj[num12][OBJ_COUNT] > 6 && obj[num13][OBJ_STATE] == 0) {
										GoGoRescue.dbkeys &= -16389;
										obj[num12][OBJ_ANIM1_FLAGS] |= 4;
										SetObjectState(num13, 19, 1);
										obj[num13][OBJ_CARRY_LINK] = num12;
									}
									break;
								case 28:
									if (obj[num12][OBJ_STATE] == 0 && obj[num13][OBJ_STATE] == 0) {
										DropObject(num12);
										SetObjectState(num12, 13, 1);
										obj[num12][OBJ_TARGET] = num13;
										if (active != -1) {
											int num21 = (obj[num12][OBJ_X] >= obj[active][OBJ_X]) ? 0 : 32;
											obj[num12][OBJ_FLAGS] = ((obj[num12][OBJ_FLAGS] & -33) | num21);
										}
										SetObjectState(num13, 13, 1);
										gameflags |= 32;
									}
									break;
								case 27:
									if (obj[num13][OBJ_STATE] == 0) {
										if (obj[num12][OBJ_STATE] == 0 || obj[num12][OBJ_STATE] == 4) {
											int num22 = obj[num12][OBJ_X] - obj[num13][OBJ_X];
											if ((obj[num12][OBJ_FLAGS] & 32) != 0) {
												num22 = -num22;
											}
											if (num22 < 0) {
												obj[num12][OBJ_FLAGS] ^= 32;
												if (obj[num12][OBJ_CARRY_TYPE] == 0) {
													SetAnimation(num12, 14);
												}
												SetAnimation(num13, 3);
												if ((obj[num12][OBJ_FLAGS] & 32) != 0) {
													obj[num13][OBJ_FLAGS] &= -33;
												} else {
													obj[num13][OBJ_FLAGS] |= 32;
												}
											}
										} else if (obj[num12][OBJ_STATE] == 3) {
											if (obj[num12][OBJ_Y] > obj[num13][OBJ_Y]) {
												obj[num12][OBJ_DIR] = 128;
												obj[num12][OBJ_Y] += 512;
											} else {
												obj[num12][OBJ_DIR] = 0;
												obj[num12][OBJ_Y] -= 512;
											}
										} else if (obj[num12][OBJ_STATE] == 6) {
											BoxALApplication.DebugOut(0, "Land in Fire!");
											Effects.CreateEffect(7, obj[num12][OBJ_X], obj[num13][OBJ_Y], 0, 0);
											SetObjectState(num12, 30, 16);
											SetAnimation(num13, 4);
											if (obj[num12][OBJ_TARGET] != -1) {
												AddGrunt(obj[num12][OBJ_TARGET], 167);
											}
										}
									}
									if (obj[num13][OBJ_STATE] == 6) {
										Effects.CreateEffect(7, obj[num12][OBJ_X], obj[num13][OBJ_Y], 0, 0);
										SetObjectState(num12, 30, 16);
									}
									break;
								case 14:
								{
									int num23 = obj[num13][OBJ_STATE];
									if (num23 == 0 || num23 == 11) {
										SetObjectState(num12, 30, 18);
										SetObjectState(num13, 12, 7);
									}
									break;
								}
								}
								break;
							case 3:
							case 4:
							case 5:
							case 6:
							{
								int num24 = obj[num13][OBJ_TYPE];
								int num25 = obj[num13][OBJ_FLAGS];

								if ((num24 == 10 || num24 == 27 || num24 == 14 || (num25 & 2048) != 0)
										&& (obj[num13][OBJ_STATE] != 6 && obj[num13][OBJ_STATE] != 7 || (obj[num13][OBJ_FLAGS] & 1<<25) != 0)) {
									obj[num12][OBJ_FLAGS] |= 1<<16;
								}
								break;
							}
							case 7:
							case 8:
							case 9:
							{
								if (obj[num12][OBJ_STATE] == 10) {
									int num26 = obj[num13][OBJ_TYPE];
									int num27 = obj[num13][OBJ_FLAGS];

									if ((num26 == 10 || num26 == 14 || (num27 & 2048) != 0)) {
										obj[num12][OBJ_FLAGS] |= 1<<24;
									}
								}
								break;
							}
							case 15:
								if (obj[num13][OBJ_TYPE] == 27 && obj[num13][OBJ_STATE] == 0) {
									UseUpObject(num12);
									SetObjectState(num13, 30, 1);
									GoGoRescue.PlaySFX(20);
								}
								break;
							case 19:
								if (obj[num13][OBJ_TYPE] == 25 && obj[num13][OBJ_STATE] == 0) {
									UseUpObject(num12);
									SetObjectState(num13, 10, 1);
									SetDoorCollision(num13, 0);
									obj[num13][OBJ_FLAGS] |= 1024;
									obj[trajectory_line][OBJ_STATE] = 0;
								}
								break;
							}
							if (obj[num13][OBJ_TYPE] == 22) {
								StartBombTicking(num13);
								if (obj[num12][OBJ_TYPE] == 20) {
									addScore(500);
									int num28 = AddObject(34, obj[num][OBJ_X], obj[num][OBJ_Y] - 2560);
									obj[num28][OBJ_SUBTYPE] = 500;
									obj[num12][OBJ_STATE] = 6;
									obj[num12][OBJ_SPEED_Y] = -1280;
									obj[num12][OBJ_SPEED_X] += obj[num12][OBJ_X] - obj[num13][OBJ_X] >> 2;
									if (obj[num12][OBJ_SPEED_X] > 0) {
										if (obj[num12][OBJ_SPEED_X] < 512) {
											obj[num12][OBJ_SPEED_X] = 512;
										}
									} else if (obj[num12][OBJ_SPEED_X] > -512) {
										obj[num12][OBJ_SPEED_X] = -512;
									}
								}
							} else if (obj[num13][OBJ_TYPE] == 21 && obj[num13][OBJ_STATE] != 30) {
								SetObjectState(num13, 30, 1);
								obj[num13][OBJ_FLAGS] |= 1024;
								int num29 = AddObject(34, obj[num][OBJ_X], obj[num][OBJ_Y] - 2560);
								obj[num29][OBJ_SUBTYPE] = coin_value;
								addScore(coin_value);
								coin_value += 10;
							}
						}
					}
				}
				num = obj[num][OBJ_NEXT];
			}
		}
	}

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

	internal static void DisplayObject(int a) {
		try {
			int num = obj[a][OBJ_FLAGS];

			if ((num & 1) != 0) {
				return;
			}
			if ((obj[a][OBJ_ANIM1_FLAGS] & 128) != 0) {
				return;
			}
			int num2 = (obj[a][OBJ_X] >> 8) - sx;
			int num3 = (obj[a][OBJ_Y] >> 8) - sy;
			int num4 = (num & 32) != 0 ? 512 : 0;

			if ((num & 256) != 0) {
				Anim_Draw(a, num2, num3, num4);
			} else {
				switch (obj[a][OBJ_TYPE]) {
				case 29:
					if (GoGoRescue.image[25] == null) {
						g.setColor(-16146722);
						g.fillRect(0, num3, canvas_width, canvas_height - num3);
					} else {
						g.setColor(630494);
						g.fillRect(0, num3, canvas_width, canvas_height - num3);
						int elementCount = GoGoRescue.image[25].getElementCount();
						int num5 = obj[a][OBJ_FRAME] + 1;
						if (num5 >= elementCount) {
							num5 = 0;
						}
						obj[a][OBJ_FRAME] = num5;
						for (int k = 0; k < canvas_width; k += 32) {
							GoGoRescue.image[25].drawimage(g, k, num3, num5, 0);
						}
					}
					break;
				case 30:
					if (GoGoRescue.image[26] == null) {
						g.setColor(-829904);
						g.fillRect(0, 0, num2, canvas_height);
					} else {
						int num6 = num2 - 8;

						if (num6 > 0) {
							g.setColor(-724236);
							g.fillRect(0, 0, num6, canvas_height);
						}
						int elementCount2 = GoGoRescue.image[26].getElementCount();
						int height = GoGoRescue.image[26].getHeight();
						int num7 = obj[a][OBJ_FRAME] + 1;
						if (num7 >= elementCount2) {
							num7 = 0;
						}
						obj[a][OBJ_FRAME] = num7;
						for (int l = 0; l < canvas_height; l += height) {
							GoGoRescue.image[26].drawimage(g, num6, l, num7, 0);
						}
					}
					break;
				case 31:
					break;
				case 33:
					GoGoRescue.hfont[1].drawString(g, BoxFont.Substring(scream, obj[a][OBJ_FRAME], obj[a][OBJ_FRAME] + 1), num2, num3, 33);
					break;
				case 34:
					GoGoRescue.hfont[1].drawString(g, string.Concat(obj[a][OBJ_SUBTYPE]), num2, num3, 33);
					break;
				case 32:
					obj[a][OBJ_Y] -= 256;
					obj[a][OBJ_X] += 64;
					int num8 = obj[a][OBJ_FRAME];
					GoGoRescue.hfont[0].drawString(g, tempString[num8], num2, num3, 36, false);
					obj[a][OBJ_COUNT]++;
					if (obj[a][OBJ_COUNT] >= 8) {
						obj[a][OBJ_FLAGS] |= 1;
						tempString_deallocate(num8);
					}
					break;
				case 1:
					if (obj[a][OBJ_STATE] != 0) {
						int num9 = -cycle & 3;
						int num10 = obj[trajectory_line][OBJ_X];
						int num11 = obj[trajectory_line][OBJ_Y];
						int num12 = obj[trajectory_line][OBJ_SPEED_X];
						int num13 = obj[trajectory_line][OBJ_SPEED_Y];
						int num14 = obj[trajectory_line][OBJ_FLAGS];
						int num15 = obj[trajectory_line][OBJ_COUNT];
						obj[trajectory_line][OBJ_MAX_Y] = obj[trajectory_line][OBJ_Y];
						throw_result = 0;
						bool flag = false;
						int num16 = 0;

						while (!flag) {
							bool flag2 = ProgressThrow(trajectory_line);
							num16++;
							if ((num9++ & 3) == 0) {
								DrawTrajectoryDot(num16 <= num15);
							}
							if (obj[trajectory_line][OBJ_STATE] == 5) {
								if (num16 > obj[trajectory_line][OBJ_FRAME] && num16 <= num15) {
									int num17 = -1;
									if (!flag2) {
										flag = true;
										obj[trajectory_line][OBJ_SUBTYPE] = throw_result;
									} else {
										int num18 = -1;
										bool flag3 = false;
										int num19 = obj[trajectory_line][OBJ_CARRY_TYPE];
										if (num19 == 19) {
											num18 = 25;
										} else if (num19 == 15) {
											num18 = 27;
										} else if ((Game.obj_props[num19][6] & 512) != 0) {
											flag3 = true;
											num18 = 27;
										}
										int num20 = obj[a][OBJ_X];
										int num21 = obj[a][OBJ_Y];
										int num22 = Game.obj_props[num19][0];
										int num23 = Game.obj_props[num19][1];
										for (int j = actlist; j != -1; j = obj[j][OBJ_NEXT]) {
											int[] array = obj[j];
											int num24 = array[OBJ_TYPE];
											if (flag3 && (num24 == 30 || num24 == 29)) {
												if (num24 == 29) {
													if (num21 > array[OBJ_Y]) {
														throw_result = 9;
														flag = true;
													}
												} else if (num24 == 30 && num20 < array[OBJ_X]) {
													throw_result = 9;
													flag = true;
												}
											}
											if ((array[OBJ_FLAGS] & 1024) == 0) {
												if (num24 == 10 || num24 == num18) {
													int num25 = array[OBJ_X];
													int num26 = array[OBJ_Y];
													int num27 = num22 + Game.obj_props[num24][0] << 8;
													int num28 = num20 - num25;
													if (num28 > -num27 && num28 < num27 && num26 > num21 - num23) {
														int num29 = Game.obj_props[num24][1] << 8;
														if (num21 > num26 - num29) {
															if (num24 == 10) {
																if (j == obj[trajectory_line][OBJ_TARGET] || (array[OBJ_STATE] != 0 && array[OBJ_STATE] != 2 && array[OBJ_STATE] != 15)) {
																	continue;
																}
																throw_result = 4;
															} else if ((Game.obj_props[num19][6] & 512) != 0) {
																throw_result = 9;
															} else {
																throw_result = 5;
															}
															num17 = j;
															flag = true;
															break;
														}
													}
												}
											}
										}
									}
									obj[trajectory_line][OBJ_FRAME] = num16;
									if (flag) {
										obj[trajectory_line][OBJ_SUBTYPE] = throw_result;
										obj[trajectory_line][OBJ_COUNT] = num16;
										obj[trajectory_line][OBJ_STATE] = 10;
										throw_target = num17;
										if (throw_target != -1) {
											throw_targetState = obj[num17][OBJ_STATE];
										}
									}
								}
							} else if (num16 >= num15) {
								throw_result = obj[trajectory_line][OBJ_SUBTYPE];

								if (throw_result != 0) {
									int num30 = (obj[trajectory_line][OBJ_X] >> 8) - scrollx;
									int num31 = (obj[trajectory_line][OBJ_Y] >> 8) - scrolly;
									aimend_x = obj[trajectory_line][OBJ_X];
									aimend_y = obj[trajectory_line][OBJ_Y];
									int num32 = cycle >> 2 & 1;

									if (throw_result >= 8) {
										GoGoRescue.image[53].drawimage(g, num30, num31, num32, 0);
									} else if (throw_result >= 4) {
										GoGoRescue.image[54].drawimage(g, num30, num31, num32, 0);
									} else {
										DrawTrajectoryDot(true);
									}
									if (throw_target != -1 && obj[throw_target][OBJ_STATE] != throw_targetState) {
										obj[trajectory_line][OBJ_STATE] = 0;
									}
								}
								flag = true;
							}
							if (!flag2) {
								flag = true;
							}
							if (num16 >= num15 + trajline_extra) {
								flag = true;
							}
						}
						obj[trajectory_line][OBJ_X] = num10;
						obj[trajectory_line][OBJ_Y] = num11;
						obj[trajectory_line][OBJ_SPEED_X] = num12;
						obj[trajectory_line][OBJ_SPEED_Y] = num13;
						obj[trajectory_line][OBJ_FLAGS] = num14;
					}
					break;
				}
			}
			if ((obj[a][OBJ_FLAGS] & (1<<3)) != 0) {
				int num33;
				int num34;
				switch (obj[a][OBJ_TYPE]) {
				case 7:
					num33 = num2 + 1;
					num34 = num3 - 41;
					break;
				case 8:
					num33 = num2 - 26;
					num34 = num3 - 8;
					break;
				case 9:
					num33 = num2 + 27;
					num34 = num3 - 8;
					break;
				default:
					num33 = num2 + 1;
					num34 = num3 + 7;
					break;
				}
				GoGoRescue.image[56].draw(g, num33, num34, obj[a][OBJ_FRAME], 0);
			}
		} catch (Exception ex) {
			BoxALApplication.DebugOut(0, "DisplayObject:" + ex);
		}
	}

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
			int num = 0;

			if ((obj[active][OBJ_FLAGS] & 32) == 0) {
				num = 512;
			}
			int num4 = (obj[active][OBJ_X] >> 8) - sx;
			int num5 = (obj[active][OBJ_Y] >> 8) - sy;

			GoGoRescue.image[59].draw(g, num4, num5 - 16, 0, num);
			int num6 = obj[active][OBJ_DIR];

			if (num6 > 64) {
				num6 = 128 - num6;
			}
			num6 <<= 4;
			Effects.CalcSin(num6);
			Effects.CalcSin(1024 - num6);
		}
		for (int i = 5; i >= 0; i--) {
			drawBubble(i);
		}
	}
}
