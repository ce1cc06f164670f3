using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.IO.IsolatedStorage;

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
        camfocus2_x = camfocus2_y = -1;
            // don't change camera focus by default

        // remove deleted objects first
        int a, a_prev;
        for (a = actlist; a != -1; a = a_prev)
        {
            a_prev = obj[a][LNK];
            if ((obj[a][ATTR] & ATTR_DEAD) != 0)
            {
                RemoveObject(a);
            }
        }
        if ((gameflags & GM_CONFIRM) != 0)
        {
            return;
        }
        // if user tapped on a fireman, make him the active one

        if (GoGoRescue.tapX >= 0 && GoGoRescue.tapY >= 0 &&
            (gameflags & GM_CUTSCENE) == 0)
        {
            for (a = actlist; a != -1; a = obj[a][LNK])
            {
                if (obj[a][NAME] == OBJ_FIREMAN  &&  a != active)
                {
                    int state = obj[a][STATE];
                    if (state < FST_DEAD  &&  state != 15)
                    {
                        int dx = GoGoRescue.tapX - (obj[a][X] >> 8) + scrollx;
                        int dy = GoGoRescue.tapY - (obj[a][Y] >> 8) + scrolly;
                        if (dx >= -16  && dx <= 16  &&  dy >= -48  &&  dy <= 0)
                        {
                            arrow_time = 16;
                            arrow_obj = a;
                            active = a;
                            active_dir = ((obj[a][ATTR] & ATTR_MOVE_LEFT) != 0) ? -1 : +1;
                            SendMessage(active, ACT_BECOME_ACTIVE);
                        }
                    }
                }
            }
        }

        // update rest of objects one by one
        for (a = actlist; a != -1; a = obj[a][LNK])
        {
            if ((gameflags & GM_CUTSCENE) != 0  &&  obj[a][STATE] != FST_CUTSCENE  &&
                (obj[a][ATTR] & ATTR_CUTSCENE) == 0)
            {
                continue;
            }
            if ((Game.obj_props[obj[a][NAME]][6] & 256) != 0)
            {
                Anim_Update(a);
            }
            obj[a][ATTR] = obj[a][ATTR] & (~ATTR_HINT);

            if (obj[a][STATE] == 8)
            {
                UpdateCarriedObject(a);
            }
            else
            {
                if ((obj[a][ATTR] & ATTR_BUSY) != 0)
                {
                    if (obj[a][STATE] != 6)
                    {
                        obj[a][ATTR] &= ~ATTR_BUSY;
                    }
                    else
                    {
                        int tgt = obj[a][TARGET];
                        int dy = Math.Abs((obj[a][Y] - obj[tgt][Y]) >> 8);
                        int dx = Math.Abs((obj[a][X] - obj[tgt][X]) >> 8);
                        if (dx >= 16  ||  dy >= 32)
                        {
                            obj[a][ATTR] &= ~ATTR_BUSY;
                        }
                    }
                }
                switch (obj[a][NAME])
                {
                case OBJ_FIREMAN:
                    UpdateFireman(a);
                    break;
                case OBJ_GIRAFFE:
                    switch (obj[a][STATE])
                    {
                    case GST_WALK:
                    {
                        if (GetAnimation(a) == 0)
                        {
                            SetAnimation(a, 3);
                        }
                        bool reachedEnd;
                        if ((obj[a][ATTR] & ATTR_MOVE_LEFT) == 0)
                        {
                            reachedEnd = MoveSideways(a, true, +256);
                        }
                        else
                        {
                            reachedEnd = MoveSideways(a, true, -256);
                        }
                        if ((obj[a][ATTR] & ATTR_OUTOFRANGE) != 0  ||  reachedEnd)
                        {
                            obj[a][ATTR] &= ~ATTR_OUTOFRANGE;
                            obj[a][ATTR] ^= ATTR_MOVE_LEFT;
                        }
                        for (int targetToAttack = actlist;
                            targetToAttack != -1;
                            targetToAttack = obj[targetToAttack][LNK])
                        {
                            if (obj[targetToAttack][NAME] == OBJ_FIREMAN  &&
                                IsValidTarget(a, targetToAttack))
                            {
                                obj[a][TARGET] = targetToAttack;
                                SetObjectState(a, GST_ATTACK, 4);
                                break;
                            }
                        }
                        break;
                    }
                    case GST_ATTACK:
                    {
                        int dx;
                        if ((obj[a][ATTR] & ATTR_MOVE_LEFT) == 0)
                        {
                            dx = +768;
                        }
                        else
                        {
                            dx = -768;
                        }
                        bool reachedEnd = MoveSideways(a, true, dx);

                        if (reachedEnd)
                        {
                            obj[a][AUX] = 0;
                            SetObjectState(a, GST_WAIT_AFTER_ATTACK, 6);
                            obj[a][19] = 0;
                            break;
                        }
                        if ((obj[a][ATTR] & ATTR_OUTOFRANGE) != 0)
                        {
                            obj[a][ATTR] &= ~ATTR_OUTOFRANGE;
                            obj[a][ATTR] ^= ATTR_MOVE_LEFT;
                        }

                       //
                       // check that target stays valid
                       //
                        if (!IsValidTarget(a, obj[a][TARGET]))
                        {
                            obj[a][TARGET] = -1;
                            SetObjectState(a, GST_WALK, 5);
                        }
                        break;
                    }
                    case GST_TURN_AFTER_ATTACK:
                        if (++obj[a][AUX] > 10)
                        {
                            SetObjectState(a, GST_WALK, 3);
                        }
                        break;

                    case GST_WAIT_AFTER_ATTACK:
                    {
                        if (obj[a][AUX] < 7)
                        {
                            int dx;
                            if ((obj[a][ATTR] & ATTR_MOVE_LEFT) == 0)
                            {
                                dx = +768;
                            }
                            else
                            {
                                dx = -768;
                            }
                            MoveSideways(a, false, dx);
                        }
                        if (obj[a][AUX]++ >= 16)
                        {
                            SetObjectState(a, GST_BRING_AFTER_ATTACK, 2);
                            obj[a][19] = 0;
                            obj[a][18] = 0;
                        }
                        break;
                    }

                    case GST_BRING_AFTER_ATTACK:
                    {
                        if (!ProgressThrow(a))
                        {
                            int depth = obj[a][Y] - obj[a][11];
                            if (depth > DEATH_DROP)
                            {//death
                                SetObjectState(a, GST_FALL, 1);
                            }
                            else
                            {
                                SetObjectState(a, GST_WALK, 8);
                            }
                        }
                        break;
                    }
                    
                    case GST_FALL:
                    {
                        camfocus2_x = obj[a][X];
                        camfocus2_y = obj[a][Y];
                        if ((obj[a][29] & 16) != 0)
                        {
                            obj[a][18] = 0;
                            obj[a][19] = -2048;
                            obj[a][STATE] = GST_BOMB_AFTER_FALL;
                            ExplodeBomb(a);
                        }
                        break;
                    }

                    case GST_BOMB_AFTER_FALL:
                    {
                        obj[a][Y] += obj[a][19];
                        obj[a][19] += 0x100;
                        if (((obj[a][Y] >> 8) - scrolly) > canvas_height * 3 / 2)
                        {
                            obj[a][ATTR] |= ATTR_DEAD;
                        }
                        break;
                    }
                    }
                    CheckObjectInRegion(a);
                    IncPlatformCounts(a);
                    break;

                case OBJ_BACTRIAN:
                case OBJ_DROMEDARY:
                case OBJ_BOXKANGA:
                    UpdateDarwin(a);
                    break;
                case OBJ_KANGACART:
                case OBJ_BIKE:
                    if (obj[a][STATE] == 6  ||  obj[a][STATE] == 7)
                    {
                        camfocus2_x = obj[a][X];
                        camfocus2_y = obj[a][Y];
                        CheckControlFocus(a);

                        if (ProgressThrow(a))
                        {
                            break;
                        }
                        SetObjectState(a, DST_RIDE, 0);
                        break;
                    }
                    break;

                case OBJ_KANGAKART:
                    if (obj[a][STATE] == 6  ||  obj[a][STATE] == 7)
                    {
                        camfocus2_x = obj[a][X];
                        camfocus2_y = obj[a][Y];

                        if (ProgressThrow(a))
                        {
                            break;
                        }
                        SetObjectState(a, DST_KART, 0);
                        break;
                    }
                    if (obj[a][STATE] == DST_KART)
                    {
                        camfocus2_x = obj[a][X];
                        camfocus2_y = obj[a][Y];
                        MoveSideways(a, false, obj[a][18]);
                        if ((( GetTileProp(obj[a][X], obj[a][Y] + 256) ) & 1) != 0)
                        {
                            obj[a][AUX] = 0;
                            SetObjectState(a, 6, 2);
                            obj[a][19] = 0;
                            break;
                        }
                        if ((obj[a][ATTR] & ATTR_OUTOFRANGE) == 0)
                        {
                            break;
                        }
                        obj[a][ATTR] &= ~ATTR_OUTOFRANGE;
                        obj[a][ATTR] ^= ATTR_MOVE_LEFT;
                        obj[a][18] = -obj[a][18];
                    }
                    break;
                case 16:
                case 17:
                case 18:
                case 22:
                    if (obj[a][STATE] == 6  ||  obj[a][STATE] == 7)
                    {
                        camfocus2_x = obj[a][X];
                        camfocus2_y = obj[a][Y];
                        CheckControlFocus(a);

                        if (!ProgressThrow(a))
                        {
                            if (obj[a][NAME] == 17  &&  obj[a][STATE] != 7)
                            {
                                StartBombTicking(a);
                            }
                            else
                            {
                                MoveObjFromWall(a);
                            }

                            if ((obj[a][ATTR] & 65536) != 0)
                            {
                                SetObjectState(a, 0, 12);
                            }
                            else
                            {
                                SetObjectState(a, 0, 0);
                            }
                        }
                    }
                    if (obj[a][STATE] == 30)
                    {
                        obj[a][ATTR] |= ATTR_DEAD;
                    }
                    break;
                case OBJ_HOTSPOT:
                    if (obj[a][STATE] != DST_HOTSPOT  ||  obj[a][22] != 0)
                    {
                        break;
                    }
                    obj[a][STATE] = DST_HOTSPOT_USED;
                    SendMessage(a, 1);
                    break;
                case OBJ_TELEPORTER:
                    if (obj[a][STATE] == TST_INACTIVE_2)
                    {
                        if ((obj[a][29] & ATTR_BUTTONUSE) == 0)
                        {
                            break;
                        }
                        obj[a][29] &= ~ATTR_BUTTONUSE;
                        SetObjectState(a, TST_NORMAL, 0);
                        int other = obj[a][TARGET];
                        int obj2appear = obj[a][16];
                        SetObjectState(other, TST_AWAIT, 1);
                        obj[other][16] = obj2appear;
                        obj[obj2appear][29] |= ATTR_TELEADMIN;
                        int p = obj[obj2appear][16];
                        if (p != -1)
                        {
                            obj[p][29] |= ATTR_TELEADMIN;
                        }
                        int dx = 1 << 10;
                        Effects.CreateSmokeRand(obj[a][X] + dx, obj[a][Y] - dx);
                        Effects.CreateSmokeRand(obj[a][X] - dx, obj[a][Y] - dx * 2);
                        Effects.CreateSmokeRand(obj[a][X] + dx, obj[a][Y] - dx * 3);
                        Effects.CreateSmokeRand(obj[a][X] - dx, obj[a][Y] - dx * 4);
                    }
                    else if (obj[a][STATE] == TST_AWAIT)
                    {
                        int pt = obj[a][16];
                        if (obj[pt][NAME] == OBJ_FIREMAN)
                        {
                            camfocus2_x = obj[a][X];
                            camfocus2_y = obj[a][Y];
                        }
                        if ((obj[a][29] & ATTR_BUTTONUSE) == 0)
                        {
                            break;
                        }
                        obj[a][29] &= ~ATTR_BUTTONUSE;
                        SetObjectState(a, TST_NORMAL, 0);
                        obj[pt][AUX] = 0;
                        obj[pt][X] = obj[a][X];
                        obj[pt][Y] = obj[a][Y];
                        SettleObj(pt);
                        obj[pt][29] &= ~(ATTR_TELEADMIN | 4);
                        int pt2 = obj[pt][16];
                        if (pt2 != -1)
                        {
                            obj[pt2][29] &= ~ATTR_TELEADMIN;
                        }

                        int dx = 1 << 10;
                        Effects.CreateSmokeRand(obj[a][X] + dx, obj[a][Y] - dx);
                        Effects.CreateSmokeRand(obj[a][X] - dx, obj[a][Y] - dx * 2);
                        Effects.CreateSmokeRand(obj[a][X] + dx, obj[a][Y] - dx * 3);
                        Effects.CreateSmokeRand(obj[a][X] - dx, obj[a][Y] - dx * 4);
                    }
                    break;
                case OBJ_EXITSIGN:
                case OBJ_DOORTUNNEL:
                case OBJ_DOORNORMAL:
                case OBJ_DOORKEY:
                {
                    int shouldBeOpen = (obj[a][ATTR] & ATTR_OPEN_DOOR) != 0 ? 10 : 0;
                    obj[a][ATTR] &= ~ATTR_OPEN_DOOR;
                    if (obj[a][STATE] != shouldBeOpen)
                    {
                        obj[a][STATE] = shouldBeOpen;
                        int target = obj[a][TARGET];
                        if (shouldBeOpen == 10)
                        {
                            bool openOrClose = true;
                            if (obj[a][NAME] == OBJ_DOORNORMAL)
                            {
                                openOrClose = (obj[a][AUX] & 1) == 0;
                                obj[a][AUX]++;
                            }
                            SetShutterState(target, openOrClose);
                            SetAnimation(a, openOrClose ? 1 : 0);
                        }
                        else if (obj[a][NAME] == OBJ_DOORTUNNEL)
                        {
                            SetShutterState(target, false);
                            SetAnimation(a, 0);
                        }
                        else if (obj[a][NAME] == OBJ_EXITSIGN)
                        {
                            int amt = 32;
                            if (obj[a][30] > 0)
                            {
                                amt = obj[a][30];
                            }
                            obj[a][AUX] = amt;
                            obj[a][6] = -1;
                        }
                    }
                    if (obj[a][NAME] != OBJ_EXITSIGN  ||  obj[a][STATE] != 0  ||  obj[a][AUX] <= 0)
                    {
                        break;
                    }
                    obj[a][AUX]--;
                    int amounttoshow = obj[a][AUX] / 20;
                    if (amounttoshow != obj[a][6])
                    {
                        obj[a][6] = amounttoshow;
                        int aID = AddObject(OBJ_DMESSAGE, obj[a][X], obj[a][Y]);
                        obj[aID][IMG] = amounttoshow + 1;
                    }
                    if (obj[a][AUX] != 0)
                    {
                        break;
                    }
                    SetShutterState(obj[a][TARGET], false);
                    SetAnimation(a, 0);
                    break;
                }
                case OBJ_SEPARATOR_H:
                case OBJ_SEPARATOR_V:
                case OBJ_FLAMMABLE_WALL:
                {
                    int shouldBeOpen = (obj[a][ATTR] & ATTR_OPEN_DOOR) != 0 ? 10 : 0;
                    if (obj[a][STATE] != shouldBeOpen)
                    {
                        if (shouldBeOpen == 10)
                        {
                            obj[a][STATE] = shouldBeOpen;
                            SetAnimation(a, 1);
                            SetDoorCollision(a, 0);
                            CheckForFallingObjects();
                        }
                        else if ((obj[a][ATTR] & ATTR_BURNED) == 0 && justRewound == 0)
                        {
                            obj[a][STATE] = shouldBeOpen;
                            SetAnimation(a, 3);
                            SetDoorCollision(a, 4097);
                        }
                        else
                        {
                            SetAnimation(a, 4);
                        }
                    }
                    obj[a][ATTR] &= ~ATTR_BURNED;
                    break;
                }
                case OBJ_JUMPBOX:
                    if (obj[a][STATE] == 30)
                    {
                        if (obj[a][22] != 0)
                        {
                            break;
                        }
                        obj[a][ATTR] |= ATTR_DEAD;
                        break;
                    }
                    if (obj[a][STATE] == 6)
                    {
                        if (!Check_flying(a, false))
                        {
                            break;
                        }
                        SetObjectState(a, 0, 0);
                        break;
                    }
                    if (obj[a][22] != 214)
                    {
                        break;
                    }
                    if (--obj[a][AUX] >= 0)
                    {
                        break;
                    }
                    SetAnimation(a, 2);
                    obj[a][ATTR] &= ~ATTR_MOVE_LEFT;
                    obj[a][AUX] = (16 + rnd[(rndi++) & 0xff]) & 31;
                    break;
                case OBJ_FINISH_CONDITION:
                    if (obj[a][STATE] != 30  ||  obj[a][22] != 0)
                    {
                        break;
                    }
                    obj[a][ATTR] |= ATTR_DEAD;
                    break;
                case OBJ_DMESSAGE:
                    obj[a][Y] -= 256;
                    if (++obj[a][AUX] >= 8)
                    {
                        obj[a][ATTR] |= ATTR_DEAD;
                    }
                    break;
                case 33:
                    obj[a][Y] -= 256;
                    if (++obj[a][AUX] >= 8)
                    {
                        obj[a][ATTR] |= ATTR_DEAD;
                    }
                    break;
                case OBJ_CHASE:
                    if ((obj[a][ATTR] & ATTR_AUX2_USED) == 0)
                    {
                        obj[a][ATTR] |= ATTR_AUX2_USED;
                        obj[a][X] = 0;

                        obj[a][Y] = map_y_maxcoord + CARRY_HEIGHT_DARWIN;
                    }
                    if (obj[a][Y] > (obj[a][PATH] << 8))
                    {
                        obj[a][Y] -= 512;
                    }
                    else
                    {
                        obj[a][Y] -= obj[a][7];
                    }

                    for (int darwin = actlist; darwin != -1; darwin = obj[darwin][LNK])
                    {
                        if ((obj[darwin][ATTR] & 1024) != 0  ||  obj[darwin][Y] <= obj[a][Y])
                        {
                            continue;
                        }
                        switch (obj[darwin][NAME])
                        {
                        case OBJ_GIRAFFE:
                            continue;
                        case OBJ_FIREMAN:
                            if (obj[darwin][STATE] == 6)
                            {
                                GoGoRescue.PlaySFX((int)SOUND.SND_WHOOSH);
                            }
                            DropObject(darwin);
                            SetObjectState(darwin, DST_FALL, 17);
                            continue;
                        case OBJ_BACTRIAN:
                        case OBJ_DROMEDARY:
                        case OBJ_BOXKANGA:
                            if (obj[darwin][STATE] == 6)
                            {
                                GoGoRescue.PlaySFX((int)SOUND.SND_WHOOSH);
                            }
                            SetObjectState(darwin, DST_FALL, 17);
                            continue;
                        case 15:
                            if (obj[darwin][STATE] == 6)
                            {
                                GoGoRescue.PlaySFX((int)SOUND.SND_WHOOSH);
                            }
                            obj[darwin][STATE] = 0;
                            obj[darwin][Y] = obj[a][Y];
                            continue;
                        case OBJ_JUMPBOX:
                            break;
                        default:
                            continue;
                        }
                    SetObjectState(darwin, DST_FALL, 1);
                    GoGoRescue.PlaySFX((int)SOUND.SND_JINGLE);
                    }
                    break;
                case OBJ_CHASE_HORIZONTAL:
                    if ((obj[a][ATTR] & ATTR_AUX2_USED) == 0)
                    {
                        obj[a][ATTR] |= ATTR_AUX2_USED;
                        obj[a][X] = -5120;
                        obj[a][Y] = 0;
                    }
                    if (obj[a][X] < (obj[a][PATH] << 8))
                    {
                        obj[a][X] += 512;
                    }
                    else
                    {
                        obj[a][X] += obj[a][7];
                    }

                    for (int darwin = actlist; darwin != -1; darwin = obj[darwin][LNK])
                    {
                        if ((obj[darwin][ATTR] & 1024) != 0  ||  obj[darwin][X] >= obj[a][X])
                        {
                            continue;
                        }
                        switch (obj[darwin][NAME])
                        {
                            case OBJ_FIREMAN:
                                DropObject(darwin);
                                SetObjectState(darwin, DST_FALL, 16);
                                break;

                            case OBJ_BACTRIAN:
                            case OBJ_DROMEDARY:
                            case OBJ_BOXKANGA:
                                SetObjectState(darwin, DST_FALL, 16);
                                break;

                            case OBJ_JUMPBOX:
                                SetObjectState(darwin, DST_FALL, 1);
                                break;
                        }
                    }
                    break;
                case OBJ_DEACTIVATEDYING:
                    if (obj[a][STATE] != 13 || (gameflags & GM_CUTSCENE) != 0 || GetAnimation(a) != 0)
                    {
                        break;
                    }
                    obj[a][STATE] = 0;
                    break;
                case OBJ_AIMLINE:
                    if (obj[a][STATE] == 0)
                    {
                        if (active != -1  &&  obj[active][STATE] == FST_AIM)
                        {
                            WelnoNexApplication.DebugOut(0, "Start aim line");
                            obj[a][STATE] = LST_DRAW;
                            obj[a][TARGET] = active;
                            obj[a][PATH] = 99999;   // forces the trajectory to be recomputed below
                            obj[a][17] = obj[active][17];
                        }
                    }
                    else if (obj[a][TARGET] != active  ||  obj[active][STATE] != FST_AIM)
                    {
                        obj[a][STATE] = 0;// hide
                        WelnoNexApplication.DebugOut(0, "Stop aim line");
                    }

                    if (obj[a][STATE] == 0)
                    {
                        break;
                    }

                    if (obj[a][PATH] != obj[active][PATH] ||
                        obj[a][X] != obj[active][X] ||
                        obj[a][Y] != obj[active][Y] ||
                        (obj[a][ATTR] & ATTR_MOVE_LEFT) != (obj[active][ATTR] & ATTR_MOVE_LEFT)) // we begin drawing when we find this difference
                    {
                        obj[a][PATH] = obj[active][PATH];
                        obj[a][X] = obj[active][X];
                        obj[a][Y] = obj[active][Y];
                        obj[a][ATTR] &= ~ATTR_MOVE_LEFT;
                        obj[a][ATTR] |= obj[active][ATTR] & ATTR_MOVE_LEFT;

                        SetThrowSpeeds(active, a);
                        obj[a][AUX] = 0;
                        obj[a][8] = 0;
                        obj[a][STATE] = LST_DRAW;
                    }

                    if (obj[a][STATE] != LST_DRAW)
                    {
                        break;
                    }
                    obj[a][AUX] += 2;
                    if (obj[a][AUX] <= trajline_max)
                    {
                        break;
                    }
                    obj[a][AUX] = trajline_max;
                    break;

                case OBJ_FIREWORK:
                    if ((obj[a][ATTR] & ATTR_FXDONE) != 0)
                    {
                        break;
                    }
                    obj[a][ATTR] |= ATTR_FXDONE;
                    SetAnimation(a, obj[a][IMG]);
                    break;

                case OBJ_EXPLOSION:
                    if ((obj[a][ATTR] & ATTR_FXDONE) == 0)
                    {
                        obj[a][ATTR] |= (ATTR_FXDONE | ATTR_DEAD);

                        switch (obj[a][IMG])
                        {
                        case 3:// roof explosion
                            Effects.CreateEffect(FX_ROOFEXPLOSION, obj[a][X],
                                    obj[a][Y],
                                    0, 0);
                            GoGoRescue.PlaySFX((int)SOUND.SND_BOOM);

                            break;
                        case 2://bomb explosion
                            int offset = 1024;
                            Effects.CreateSmokeRand(obj[a][X] + offset, obj[a][Y] + offset);
                            Effects.CreateSmokeRand(obj[a][X] + offset, obj[a][Y] - offset);
                            Effects.CreateSmokeRand(obj[a][X] - offset, obj[a][Y] + offset);
                            Effects.CreateSmokeRand(obj[a][X] - offset, obj[a][Y] - offset);

                            break;
                        case 1:// vent
                            Effects.CreateSmokeRand(obj[a][X], obj[a][Y]);
                            break;
                        default:
                            Effects.CreateSmoke(obj[a][X], obj[a][Y]);
                            break;
                        }
                    }
                    break;
                }
            }
            if ((obj[a][ATTR] & ATTR_BOMB_TICKS) != 0)
            {
                int b = obj[a][NAME];
                if (b == 16 ||
                    b == 17 ||
                    b == 18 ||
                    b == 22)
                {
                        obj[a][6] -= 1;
                   if (obj[a][6] <= 0)
                   {
                       ExplodeBomb(a);
                   }
                   else
                   {
                       int amounttoshow = obj[a][6] / 20;
                       if (amounttoshow != obj[a][8])
                       {
                           obj[a][8] = amounttoshow;
                           int aid = AddObject(OBJ_DMESSAGE, obj[a][X], obj[a][Y] - 2560);
                           obj[aid][IMG] = amounttoshow + 1;
                       }
                   }
                }
            }
        }
    }
}
