/*
 * Keeps two static lists of int-array records, one for smoke puffs and one for debris, impacts and
 * similar effects, and steps and draws them in world coordinates that carry 8 fractional bits. An
 * Effects instance has to be constructed first: its constructor creates both lists and copies the
 * canvas size. After that, CreateEffect and CreateSmoke add records, ProcessAll animates, moves,
 * ages and retires them once per tick, and DrawAll paints what is left, offset by the scroll
 * position it is given. Moving effects with FLAG_SMOKE leave smoke puffs behind them, and
 * DrawEffect retires moving effects once they pass a screen edge. The class also holds integer
 * helpers for random ranges, sine lookup and eased animation positions, along with a large set of
 * game-wide constants.
 */
using System;
using System.Drawing;
using System.Collections;

/// <summary>
/// All effect state is held in static fields, so one shared set of lists exists however many
/// instances are made; each new instance replaces both lists with empty ones.
/// </summary>
public class Effects
{
	// Pass the parent
	
	internal Effects (GoGoRescue parent)
	{
		// Stored in a static field, so only the parent from the most recent constructor call is
		// kept.
		p = parent;
		
		// The canvas size is copied once into plain ints here. DrawEffect's off-screen test reads
		// these copies, so a later change to GoGoRescue's canvas size has no effect here until
		// another Effects instance is constructed.
		canvas_height	= GoGoRescue.canvas_height;
		canvas_width	= GoGoRescue.canvas_width;

		// Both lists are created only here. ProcessAll, DrawAll, KillAll and the Create methods
		// therefore need an Effects instance to have been constructed first, and constructing
		// another one throws away every live effect and puff.
		fxList			= new ArrayList();
		smokeList		= new ArrayList();
	}

	


	//********************* MANIPULATION ***********************
	
	
	
	internal static void ProcessAll ()
	{
		// One simulation step runs in a fixed order: smoke is aged, then effects are updated, then
		// finished effects are removed. Smoke is aged only while the smoke image is loaded. Until
		// then, smoke records stay in the list unchanged and are neither aged nor removed.
		if (GoGoRescue.image[GFX_SMOKE] != null)
		{
			// The smoke animation's frame count is cached in smokeLen, and ProcessSmoke compares
			// each puff's frame against it.
			smokeLen = GoGoRescue.image[GFX_SMOKE].getElementCount();
			
			// The walk goes backwards so that RemoveAt(i) only shifts entries that have already
			// been visited. A forward walk would skip the entry that follows each removed one.
			for (int i=smokeList.Count-1;i>=0;--i)
			{
				if (!ProcessSmoke((int [])smokeList[i]))
					smokeList.RemoveAt(i);
			}
		}
		
		// A forward index is safe here because ProcessEffect adds only to smokeList and never to
		// fxList. Puffs created during this loop arrive after the smoke pass, so they are first
		// drawn at frame 0 and start ageing on the next call.
		for (int i=0;i<fxList.Count;++i)
			ProcessEffect((int [])fxList[i]);
			
		// Remove dead effects
		
		for (int i=fxList.Count-1;i>=0;--i)
		{
			// Finished effects are removed in a second, backward pass rather than during the
			// update. An effect whose one-shot animation ends this tick is therefore gone before
			// the next DrawAll. An effect that DrawEffect marked done off screen is still moved
			// once more by the loop above and is removed here.
			int [] fx = (int [])fxList[i];
			if ((fx[FX_FLAGS] & FLAG_DONE)!=0)
				fxList.RemoveAt(i);
		}
	}
		
		
	
	/// <summary>
	/// The target graphics and the scroll offset are saved in statics that DrawSmoke and DrawEffect
	/// read. Those two methods rely on a DrawAll call having set these fields first.
	/// </summary>
	internal static void DrawAll (Graphics gr, int sx, int sy)
	{
		g = gr;
		scrollX = sx;
		scrollY = sy;
		
		// Smoke includes fire
		
		for (int i=0;i<smokeList.Count;++i)
			DrawSmoke((int [])smokeList[i]);
		
		// Effects are painted after every smoke puff, so they sit on top of the smoke. Within each
		// list, later entries are painted over earlier ones.
		for (int i=0;i<fxList.Count;++i)
			DrawEffect((int [])fxList[i]);
	}
	
		
	
	/// <summary>
	/// Drops every smoke and effect record at once without processing or drawing them. The Create
	/// methods can add new records straight afterwards.
	/// </summary>
	internal static void KillAll ()
	{
		smokeList.Clear();
		fxList.Clear();
	}
	
	
	

	//*********************** SMOKE **************************
	
	
	
	internal static void CreateSmoke (int x, int y)
	{
		// A smoke record holds only SMOKE_LENGTH (3) ints: frame, x and y, at the same offsets as
		// in a full effect record. x and y are stored as given, so callers pass world positions in
		// the 8-fractional-bit form that DrawSmoke later shifts right by 8.
		int [] smoke = new int [SMOKE_LENGTH];
		// The array is added to the list before its fields are filled. The list holds a reference
		// to the same array, so the values written next are what ProcessAll and DrawAll see.
		smokeList.Add(smoke);
		smoke[FX_X] = x;
		smoke[FX_Y] = y;
		smoke[FX_FRAME] = 0;
	}
	
	
	
	internal static void CreateSmokeRand (int x, int y)
	{
		int [] smoke = new int [SMOKE_LENGTH];
		smokeList.Add(smoke);
		// randRange(16) - 8 yields a whole-pixel offset from -8 to 7, and << 8 converts it into
		// x's fixed-point units. Example: randRange returns 3, so the offset is -5 pixels and
		// -1280 is added to x. The y offset below is drawn independently, so a puff can land
		// anywhere in a 16 by 16 pixel square.
		smoke[FX_X] = x + ((randRange(2*SMOKE_DIST) - SMOKE_DIST) << 8);
		smoke[FX_Y] = y + ((randRange(2*SMOKE_DIST) - SMOKE_DIST) << 8);
		smoke[FX_FRAME] = 0;
	}


	
	internal static bool ProcessSmoke (int [] smoke)
	{
		// Ages the puff by one frame and returns false once the frame reaches smokeLen, which
		// tells ProcessAll to drop it. With a 6-frame smoke image, a puff created at frame 0 steps
		// through frames 1 to 5 and is removed on its sixth step. If smokeLen is 0 or 1, the puff
		// goes on its first step.
		++smoke[FX_FRAME];
		return smoke[FX_FRAME] < smokeLen;
	}
	
	
	
	internal static void DrawSmoke (int [] smoke)
	{
		// The >> 8 drops the fractional bits and the scroll offset then turns world pixels into
		// screen pixels. Example: x = 25600 with scrollX 40 draws at 100 - 40 = 60.
		int x = (smoke[FX_X] >> 8) - scrollX;
		int y = (smoke[FX_Y] >> 8) - scrollY;

		// The frame index is the puff's age, so each puff plays the smoke animation once, starting
		// from its first frame.
		GoGoRescue.image[GFX_SMOKE].drawimage(g, x, y, smoke[FX_FRAME], 0);
	}
	
	
	
	//******************** CREATE / PROCESS *********************
	
	
	internal static void CreateEffect (int type, int x, int y, int sx, int sy)
	{
		// Builds one effect of the given type at (x, y) in fixed-point world units. (sx, sy) is
		// the point the debris flies away from, and only the glass and concrete types use it.
		// Every call is also written to the debug output at level 0.
		BoxALApplication.DebugOut(0, "Create Effect: " + type);
		// A full record holds FX_LENGTH (9) ints addressed by the FX_ offsets. Fields that are not
		// set below stay 0 from array creation.
		int [] fx = new int [FX_LENGTH];
		fxList.Add(fx);
		
		// type indexes both the flags and the gfx tables, so it has to be one of FX_IMPACT to
		// FX_FEATHER (0 to 8). Any other value throws IndexOutOfRangeException here.
		fx[FX_TYPE] = type;
		fx[FX_X] = x;
		fx[FX_Y] = y;
		// The flags start as a copy of the table entry for this type. The switch below may add
		// FLAG_ANIMREV or clear FLAG_GRAVITY on this record alone, leaving the table unchanged.
		// Types whose table entry has FLAG_VIBRATE (FX_IMPACT and FX_EXPLOSION_SML) end creation
		// with a call to GoGoRescue.vibrate(200).
		fx[FX_FLAGS] = flags[type];
		fx[FX_GFX] = gfx[type];
		
		// The element count of the type's graphic becomes FX_COUNT, the point where
		// ProcessEffect's frame stepping wraps or ends. This reads GoGoRescue.image for that
		// graphic, so the image has to be loaded before an effect of this type is created.
		int numFrames = GoGoRescue.image[fx[FX_GFX]].getElementCount();
		fx[FX_FRAME] = 0;
		fx[FX_COUNT] = numFrames;
		
		// maxLen stays 0 for types that do not take their speed from the direction away from (sx,
		// sy). For those types the speed block below is skipped, and FX_SX and FX_SY keep whatever
		// the switch set, or 0.
		int maxLen = 0;
		switch (type)
		{
			// A glass shard starts on a random frame from 0 to numFrames - 1. randRange(2) returns
			// 0 or 1, so about half the shards also get FLAG_ANIMREV and play backwards. Reverse
			// play wraps in ProcessEffect whether or not FLAG_ANIMLOOP is set.
			case FX_GLASS_SHARD:
				fx[FX_FRAME] = randRange(numFrames);
				maxLen = 1000;
				if (randRange(2)==0)
					fx[FX_FLAGS] |= FLAG_ANIMREV;
				break;
			
			// Small glass carries FLAG_STATIC, so this random frame is the one it shows for its
			// whole life.
			case FX_GLASS_SMALL:
				fx[FX_FRAME] = randRange(numFrames);
				maxLen = 1000;
				break;
			
			// Splinters ignore (sx, sy). They start with no sideways speed and a random downward
			// speed of 0 to 511, just under 2 pixels per tick at 256 units per pixel, and then
			// gain GRAVITY every tick.
			case FX_WOOD_SPLINTER:
				fx[FX_SY] = randRange(512);
				fx[FX_SX] = 0;
				break;
			
			// Crumbling wood is static, so its random starting frame never changes. Like a
			// splinter, it only falls, starting at 0 to 511 units per tick.
			case FX_WOOD_CRUMBLE:
				fx[FX_FRAME] = randRange(numFrames);
				fx[FX_SY] = randRange(512);
				fx[FX_SX] = 0;
				break;
			
			// randRange(numFrames - 1) picks any frame except the last, which FX_CONCRETE_FAST
			// uses on the same graphic. With a 1-frame image, randRange(0) returns 0.
			case FX_CONCRETE:
				fx[FX_FRAME] = randRange(numFrames - 1);
				maxLen = 2000;
				break;
				
			// Fast concrete always shows the last frame and may fly at up to 4000 units per tick,
			// about 15 pixels. With gravity cleared it keeps a straight line until DrawEffect
			// finds it off screen.
			case FX_CONCRETE_FAST:
				fx[FX_FRAME] = numFrames - 1;
				maxLen = 4000;
				fx[FX_FLAGS] &= ~FLAG_GRAVITY;
				break;
		}
	
		// Only the two glass and two concrete types reach this block. It aims the debris away from
		// (sx, sy) and rescales the speed so that its larger component lands between maxLen / 2
		// and maxLen.
		if (maxLen > 0)
		{
			// The speed is the offset from (sx, sy) to the spawn point, scaled by a random factor
			// of 256 to 319 over 256 (1.0 to about 1.25). The factor is picked separately for each
			// axis, so pieces spread a little around the outward direction. Example: x - sx = 3000
			// with a factor of 288 gives 3000 * 288 >> 8 = 3375.
			int speedX = ((x - sx)* (256 + randRange(64)) ) >> 8;
			int speedY = ((y - sy)* (256 + randRange(64)) ) >> 8;
			// The larger absolute component sets the scale. Both components are then shifted by
			// the same amount, which keeps their ratio, and so the direction, apart from rounding.
			int maxSpeed = maxAbs(speedX, speedY);
			// Halving loop. Example: 3375 with maxLen 1000 becomes 1687, then 843, and stops at or
			// below maxLen. It always stops at or above maxLen / 2, so the doubling loop then does
			// nothing. >> on a negative speed rounds toward minus infinity, so -3 becomes -2.
			for (;maxSpeed > maxLen;maxSpeed >>= 1)
			{
				speedX >>= 1;
				speedY >>= 1;
			}
			// Doubling loop, which acts only on speeds below maxLen / 2. Example: 100 with maxLen
			// 1000 becomes 200, 400, then 800. The maxSpeed > 0 test keeps a zero speed, as when
			// the spawn point equals (sx, sy), from looping forever.
			for (;maxSpeed > 0 && maxSpeed < maxLen / 2;maxSpeed <<= 1)	// no speed stays no speed
			{
				speedX <<= 1;
				speedY <<= 1;
			}
			// The rescaled speeds replace anything the switch set. The switch never sets speed for
			// these four types, so nothing is lost.
			fx[FX_SX] = speedX;
			fx[FX_SY] = speedY;
		}

		// Vibrate
		
		if ((fx[FX_FLAGS] & FLAG_VIBRATE)!=0)
			GoGoRescue.vibrate(200);
	}
	
	
	
	/// <summary>
	/// Advances one effect by a single tick: animation, then movement, then smoke. ProcessAll calls
	/// it once per live record before removing finished ones.
	/// </summary>
	internal static void ProcessEffect (int [] fx)
	{
		// This local copy hides the static flags table inside this method. It is read once, so a
		// FLAG_DONE set further down does not change which later steps run: an effect that
		// finishes its animation this tick still moves and emits smoke this tick.
		int flags = fx[FX_FLAGS];
	
		// Basic animation
		
		if ((flags & FLAG_STATIC)==0)
		{
			// Effects with FLAG_STATIC skip this block and keep the frame CreateEffect chose.
			// Reverse play never ends an effect: the frame counts down and wraps from -1 to
			// FX_COUNT - 1, so a reversed glass shard lives until DrawEffect finds it off screen.
			if ((flags & FLAG_ANIMREV)==0) 
			{
				// Forwards

				if (++fx[FX_FRAME] >= fx[FX_COUNT])
				{
					// When forward play reaches FX_COUNT, the frame either wraps to 0 (with
					// FLAG_ANIMLOOP) or the effect is marked done and left at the one-past-last
					// frame; ProcessAll removes it before it is drawn again. Example: a 4-frame
					// impact created at frame 0 steps to 1, 2 and 3, then to 4 on its fourth step,
					// which ends it.
					if ((flags & FLAG_ANIMLOOP)!=0)
						fx[FX_FRAME] = 0;
					else
						fx[FX_FLAGS] |= FLAG_DONE;
				}
			}
			else
			{
				// Backwards

				if (--fx[FX_FRAME] < 0)
					fx[FX_FRAME] = fx[FX_COUNT]-1;
			}
		}
		
		// Speed changes
		
		if ((flags & FLAG_SPEED)!= 0)
		{
			// Position moves by the current speed before gravity is added, so a speed change first
			// shows on the following tick. With GRAVITY 128, a piece starting at speed 0 moves
			// down 0, 128, 256 and then 384 units on its first four ticks, which is 0, 0.5, 1 and
			// 1.5 pixels.
			fx[FX_X] += fx[FX_SX];
			fx[FX_Y] += fx[FX_SY];
		
			// No speed cap is applied here, so the fall speed grows by 128 every tick until the
			// effect is retired.
			if ((flags & FLAG_GRAVITY)!=0)
				fx[FX_SY] += GRAVITY;
		}
		
		// Smoke
		
		if ((flags & FLAG_SMOKE)!= 0)
		{
			// A smoking effect adds two puffs every tick, each placed up to 8 pixels off its
			// current position on both axes. They go into smokeList and are first aged on the next
			// ProcessAll.
			CreateSmokeRand(fx[FX_X], fx[FX_Y]);
			CreateSmokeRand(fx[FX_X], fx[FX_Y]);
		}
	}
	
	
	
	/// <summary>
	/// Paints one live effect and, for moving effects, also ends them off screen. The off-screen
	/// test runs here and not in ProcessEffect, so a moving effect is only retired by being drawn.
	/// </summary>
	internal static void DrawEffect (int [] fx)
	{
		// Records already marked done are skipped. This covers, for example, an effect marked off
		// screen when DrawAll runs again before ProcessAll has removed it.
		if ((fx[FX_FLAGS] & FLAG_DONE)==0)
		{
			// Same fixed-point-to-screen conversion as DrawSmoke. The test below works on these
			// screen pixels, not on world coordinates.
			int x = (fx[FX_X] >> 8) - scrollX;
			int y = (fx[FX_Y] >> 8) - scrollY;
		
			// The effect is drawn before the off-screen test, so one that is leaving the screen is
			// painted a final time in this frame.
			GoGoRescue.image[fx[FX_GFX]].drawimage(g, x, y, fx[FX_FRAME], 0);
		
			// Is it off screen? (Speed effects only)
		
			if ((fx[FX_FLAGS] & FLAG_SPEED)!=0)
			{
				// Only effects with FLAG_SPEED are checked. Impacts, explosions and feathers end
				// only through their animations. The margin is SCREEN_EDGE (20) pixels past the
				// left, right and bottom edges, and positions above the top are not tested.
				// Example: with a canvas width of 240, x = 261 ends the effect and x = 260 does
				// not.
				if (x < -SCREEN_EDGE || x > canvas_width+SCREEN_EDGE ||
					y > canvas_height + SCREEN_EDGE)
						fx[FX_FLAGS] |= FLAG_DONE;
			}
		}
	}






	//********************** UTILITIES ***********************
	
	
	
	internal static int randRange (int range)
	{
		// Takes the low 10 bits of a random int (0 to 1023), multiplies by range and divides by
		// 1024 through >> 10, giving 0 to range - 1 for a positive range; * binds tighter than >>.
		// Example: range 16 with bits 1023 gives 16368 >> 10 = 15. Range 0 always gives 0. Only
		// 1024 inputs exist, so ranges above 1024 skip some results.
		return  (rand.Next() & 1023) * range >> 10;
	}
	
	
	
	/// <summary>
	/// Returns the larger of |x| and |y|, with y on a tie; for example maxAbs(-843, 200) is 843.
	/// CreateEffect uses it to rescale both speed components by the larger one.
	/// </summary>
	internal static int maxAbs (int x, int y)
	{
		if (x < 0)
			x = -x;
		if (y < 0)
			y = -y;
			
		if (x > y)
			return x;
		return y;
	}

	
	
	/// <summary>
	/// Maps pos within a period of length to a sine wave with amplitude range. pos is scaled to
	/// 4096 steps per period. The second half is folded onto the first with a minus sign, and the
	/// second quarter of each half is mirrored, leaving 0 to 1024 for CalcSin. Example: length 100
	/// and pos 75 give n = 3072, then 1024 with sign -1, so the result is -range.
	/// </summary>
	internal static int CalcSineWave (int pos, int length, int range)
	{
		// pos has to stay between 0 and length. Beyond that, n exceeds 4096 and the folding leaves
		// a negative value that CalcSin cannot index, for example 5000 folds to -904. A length of
		// 0 divides by zero, and pos << 12 overflows once pos reaches 2^19.
		int n = (pos << 12) / length;
		int sign = 1;
		
		if (n > 2048)
		{
			n -= 2048;
			sign = -1;
		}
		
		// Mirrors the falling quarter onto the rising one; for example n = 1500 becomes 548, which
		// has the same height.
		if (n > 1024)
			n = 2048 - n;
		
		
		// The sign is applied after the >> 10, so the positive and negative halves round the same
		// way. CalcSin(n) * range has to fit in an int, which allows a range of up to about two
		// million.
		return sign * ((CalcSin(n) * range) >> 10);
	}
	
	
	
	/// <summary>
	/// Interpolates from startPos to endPos as timeCount runs from 0 to timeTotal. Progress is kept
	/// as n on a 0 to 1024 scale and is shaped by the curve chosen by the low four bits of style.
	/// timeCount is clamped first, so times before the start give the starting end and times past
	/// the end give the other one.
	/// </summary>
	internal static int CalcAnimPos (int startPos, int endPos, int timeCount, int timeTotal, int style)
	{
		
		int deltaPos = endPos - startPos;
		
		if (timeCount < 0)
			timeCount = 0;
	
		if (timeCount > timeTotal)
			timeCount = timeTotal;
		
		// timeTotal has to be non-zero or this divides by zero, and timeCount << 10 overflows once
		// the count reaches 2^21. Example: timeCount 5 of timeTotal 10 gives n = 512.
		int n = (timeCount << 10) / timeTotal;
		
		// ANIM_REVERSE (16) lies above the four bits the switch reads, so it combines with any
		// curve. It flips progress before the curve is applied. Example: ANIM_ACCEL | ANIM_REVERSE
		// at timeCount 0 gives n = 1024, then 1024 - CalcSin(0) = 1024, which returns endPos.
		if ((style & ANIM_REVERSE) > 0)
			n = 1024 - n;
		
		// ANIM_NONE (0), ANIM_LINEAR and any unlisted code leave n unchanged, which gives plain
		// linear motion.
		switch (style&15)
		{
			case ANIM_LINEAR :
				break;
				
			case ANIM_ACCEL :
				// Reads the flat top of the quarter sine near 1024 in reverse, so progress starts
				// slowly and ends fast. Example: n = 512 gives 1024 - CalcSin(512) = 1024 - 724 =
				// 300.
				n = 1024 - CalcSin ( 1024 - n );
				break;
			
			case ANIM_DECEL :
				// Fast start and slow finish. Example: n = 512 gives 724, so half the time covers
				// about 71 percent of the distance.
				n = CalcSin(n);
				break;
				
			// Each half of the time maps through a doubled-input quarter sine scaled to half the
			// range, so motion is slow at both ends and fastest through the middle. Example: n =
			// 768 gives (768 - 512) << 1 = 512, CalcSin 724, >> 1 = 362, so n = 874. n = 256
			// mirrors that to 512 - 362 = 150, and n = 512 stays 512.
			case ANIM_SMOOTH :
				if (n >= 512)
					n = 512 + ((CalcSin ( (n - 512) << 1 ) ) >> 1);
				else
					n = 512 - ((CalcSin ( (512 - n) << 1 ) ) >> 1);
				break;
		}
		
		// deltaPos * n has to fit in an int, so spans of more than about two million units
		// overflow. Example: start 0, end 100 and n = 724 give 72400 >> 10 = 70. The same span
		// with end -100 gives -71, because >> rounds toward minus infinity.
		return startPos + ((deltaPos * n) >> 10);
	}
	
	
	
	
	/// <summary>
	/// Quarter-wave lookup with linear interpolation. The upper bits pick one of 32 table steps,
	/// each 32 input units wide, and the low 5 bits blend toward the next entry. Valid input is 0
	/// to 1024. At 1024, index 32 has no fraction and is returned as is, and any input outside that
	/// range reads outside sintab.
	/// </summary>
	internal static int CalcSin (int _value)
	{
		// Example: 100 gives index 3 and fraction 4, so the result is 150 + ((200 - 150) * 4 >> 5)
		// = 156.
		int _index = _value >> 5;
		int _frac  = _value & 31;
		int _outValue = sintab[_index];
		// The next entry is read only when there is a fraction, so an exact multiple of 32 never
		// touches index + 1. That is what keeps 1024 inside the table.
		if (_frac > 0)
			_outValue += ( (sintab[_index+1] - _outValue) * _frac ) >> 5;
		return _outValue;
	}
	
	
	

	internal static GoGoRescue p;
	/// <summary>
	/// Graphics target saved by DrawAll and read by DrawSmoke and DrawEffect. It keeps the last
	/// DrawAll's value between frames.
	/// </summary>
	internal static Graphics g;
	/// <summary>
	/// Live effect records, each an int[FX_LENGTH]. The non-generic ArrayList stores them as
	/// object, so every read casts back to int[].
	/// </summary>
	internal static ArrayList fxList;
	/// <summary>
	/// Live smoke puffs, each an int[SMOKE_LENGTH]. They are kept apart from fxList, aged on their
	/// own schedule and drawn before any effect.
	/// </summary>
	internal static ArrayList smokeList;
	
	/// <summary>
	/// Scroll offset in whole pixels from the last DrawAll, subtracted after the fixed-point shift.
	/// </summary>
	internal static int scrollX, scrollY;
	/// <summary>
	/// Screen size in pixels, read only by DrawEffect's off-screen test.
	/// </summary>
	internal static int canvas_height;
	internal static int canvas_width;

	
	/// <summary>
	/// Frame count of the smoke image, refreshed by each ProcessAll that finds the image loaded and
	/// read by ProcessSmoke.
	/// </summary>
	internal static int smokeLen;
	
	/// <summary>
	/// Graphic slot for each effect type, indexed by FX_IMPACT to FX_FEATHER, so its order has to
	/// follow those constants. Both concrete types use GFX_DEBRIS_CONCRETE, and CreateEffect splits
	/// that graphic's frames between them: FX_CONCRETE never picks the last frame and
	/// FX_CONCRETE_FAST always shows it.
	/// </summary>
	internal static int [] gfx = 
	{
		GFX_IMPACT,
		GFX_DEBRIS_GLASS,
		GFX_DEBRIS_GLASS_SMALL, 
		GFX_DEBRIS_CONCRETE,
		GFX_DEBRIS_CONCRETE,
		GFX_DEBRIS_WOOD,
		GFX_DEBRIS_WOOD_SMALL,
		GFX_EXPLOSION,
		GFX_FEATHERS
	};


	/// <summary>
	/// Starting flags for each effect type, in the same order as gfx. Glass shards and wood
	/// splinters move, fall and loop their animation. Small glass and crumbling wood move and fall
	/// on a fixed frame. Both concrete types do the same and also trail smoke. Impacts and small
	/// explosions animate once in place and vibrate; feathers only animate once.
	/// </summary>
	internal static int [] flags =
	{
		FLAG_VIBRATE, 
		FLAG_SPEED | FLAG_GRAVITY | FLAG_ANIMLOOP,
		FLAG_STATIC | FLAG_SPEED | FLAG_GRAVITY,
		FLAG_STATIC | FLAG_SPEED | FLAG_GRAVITY | FLAG_SMOKE,
		FLAG_STATIC | FLAG_SPEED | FLAG_GRAVITY | FLAG_SMOKE,
		FLAG_SPEED | FLAG_GRAVITY | FLAG_ANIMLOOP,
		FLAG_STATIC | FLAG_SPEED | FLAG_GRAVITY,
		FLAG_VIBRATE,
		FLAG_NONE};


	/// <summary>
	/// One shared generator created with the default seed. randRange uses only the low 10 bits of
	/// each value it returns.
	/// </summary>
	internal static Random rand = new Random(); 
	/// <summary>
	/// 33 entries rising from 0 to 1024 for CalcSin. The 33rd entry lets index 31 interpolate up to
	/// the last step, and its 0 to 1024 scale matches the fractions used by CalcAnimPos and
	/// CalcSineWave.
	/// </summary>
	internal static int [] sintab = { 0,50,100,150,200,249,297,345,392,438,483,526,569,610,650,688,724,759,792,822,851,878,903,926,946,964,980,993,1004,1013,1019,1023,1024 };

	
	internal const string ho_string = "(c)2008 Fernwood Interactive Ltd.";
	internal const string ho_string2 = "www.fernwoodinteractive.example";
	internal const string sd_string = "zerodat";

	internal const int BODGETOUCHY = 56;		// Change this if we make any changes !
	
	internal const bool ALWAYSRETAIL = false;

	internal const bool SKIPMENUS = false;
	
	internal const bool SKIPCAPTIONS = false;
	
	internal const int TESTLEVEL = 36;

	internal const int HASHCODE_RETAIL = -617740400;


	//////////////////////////////////////////////////////////////////////////
	// GAME GLOBALS STRUCTURE 
	//////////////////////////////////////////////////////////////////////////


	// Cheat flags

	internal const int CHEAT_ALLLEVELS		= (1<<0);
	internal const int CHEAT_NODAMAGE		= (1<<1);
	internal const int CHEAT_DEBUG			= (1<<2);
	/// <summary>
	/// Shares bit 0 with CHEAT_ALLLEVELS, so a mask test cannot tell the two apart.
	/// </summary>
	internal const int CHEAT_START			= (1<<0);


	//////////////////////////////////////////////////////////////////////////
	// CONSTANTS
	//////////////////////////////////////////////////////////////////////////


	// Global

	internal const int MASK_FFF				= -4096;				
	/// <summary>
	/// 0xFF000000 as a signed int, with only the top 8 bits set. Like MASK_FFF above (-4096, every
	/// bit but the low 12), it is written in decimal because the hex literal is a uint and does not
	/// convert implicitly to an int constant.
	/// </summary>
	internal const int ALPHA				= -16777216;					

	// Fixed point

	internal const int MANTISSA				= 8;
	/// <summary>
	/// MANTISSA is the number of fractional bits. 1 &lt;&lt; 8 = 256 is one whole unit, 512 is two,
	/// 128 is a half, and &amp; 255 keeps only the fraction. The &gt;&gt; 8 in DrawSmoke and
	/// DrawEffect uses this same scale.
	/// </summary>
	internal const int MANTISSA_ONE			= 256;
	internal const int MANTISSA_TWO			= 512;
	internal const int MANTISSA_HALF		= 128;
	internal const int MANTISSA_MASK		= 255;

	// Level flags

	internal const int LEVEL_TUTORIAL		= (1<<16);
	/// <summary>
	/// The level flags use only bits 16 to 23.
	/// </summary>
	internal const int LEVEL_BONUS			= (1<<17);
	internal const int LEVEL_DANGER			= (1<<18);
	internal const int LEVEL_PANIC			= (1<<19);
	internal const int LEVEL_HAS_SCORE		= (1<<20);
	internal const int LEVEL_HAS_TIMER		= (1<<21);
	internal const int LEVEL_HAS_TIMELIMIT	= (1<<22);
	internal const int LEVEL_INTRO			= (1<<23);
	



	//===========================================================
	// Anything that looks like a number.
	//===========================================================

	// Timing constants
	
	internal const int MILLIS_PER_TICK		= 50;						// Must be 1000/ticksPerSec
	/// <summary>
	/// 20 ticks of 50 each make 1000. NO_HIDE_NOTIFY_TIME below is computed from this constant.
	/// </summary>
	internal const int TICKS_PER_SEC		= 20;
	
	// Flow control constants.
	
	internal const int NONE					= -1;	
	/// <summary>
	/// Both are negative, which sets them apart from the non-negative values used as positions and
	/// counts in this file.
	/// </summary>
	internal const int LASTPOS				= -2;
	internal const int INVALID				= 9876;

	internal const int MAX_MENU_ITEMS		= 16;

	// Soft key positioning (approx - actually depends on phone)
	internal const int SOFT_YOFF			= 31;
	internal const int SOFT_YOFF_SML		= 20;

	internal const int HORIZON				= 162;

	// Keys
	
	internal const int GKEY_LEFT			= 1 << 0;
	internal const int GKEY_RIGHT			= 1 << 1;
	internal const int GKEY_UP				= 1 << 2;
	internal const int GKEY_DOWN			= 1 << 3;
	internal const int GKEY_FIRE			= 1 << 4;
	internal const int GKEY_A				= 1 << 5;
	internal const int GKEY_B				= 1 << 6;
	internal const int GKEY_C				= 1 << 7;
	internal const int GKEY_D				= 1 << 8;
	internal const int GKEY_SOFT1			= 1 << 9;
	internal const int GKEY_SOFT2			= 1 << 10;	
	/// <summary>
	/// Bit 11 is skipped: digits start at bit 12, right after GKEY_SOFT2 at bit 10, so GKEY_n is 1
	/// &lt;&lt; (12 + n).
	/// </summary>
	internal const int GKEY_0				= 1 << 12;
	internal const int GKEY_1				= 1 << 13;
	internal const int GKEY_2				= 1 << 14;
	internal const int GKEY_3				= 1 << 15;
	internal const int GKEY_4				= 1 << 16;
	internal const int GKEY_5				= 1 << 17;
	internal const int GKEY_6				= 1 << 18;
	internal const int GKEY_7				= 1 << 19;
	internal const int GKEY_8				= 1 << 20;
	internal const int GKEY_9				= 1 << 21;

	internal const int GKEY_GAMEACTION_D	= 1 << 22;
	internal const int GKEY_GAMEACTION_C	= 1 << 23;

	internal const int GKEY_DOUBLETAP		= 1 << 24;
	internal const int GKEY_CLEAR			= 1 << 25;
	internal const int GKEY_TOUCH			= 1 << 26;
	internal const int GKEY_QWERTY			= 1 << 27;

	/// <summary>
	/// In a composite mask any single bit is enough, so a test with &amp; against GKEY_SELECT
	/// succeeds for soft key 1, fire or the 5 key.
	/// </summary>
	internal const int GKEY_SELECT			= GKEY_SOFT1 | GKEY_FIRE | GKEY_5;

	internal const int GKEY_USE				= GKEY_FIRE | GKEY_5;
	internal const int GKEY_SELECT_NO5		= GKEY_FIRE | GKEY_SOFT1;
	internal const int GKEY_BACK			= GKEY_SOFT2;
	/// <summary>
	/// Covers GKEY_SOFT1, GKEY_FIRE, GKEY_5 and GKEY_SOFT2 only.
	/// </summary>
	internal const int GKEY_ANYKEY			= GKEY_SELECT | GKEY_BACK;

	// Dir key
	internal const int GKEY_DIRKEY			= GKEY_LEFT | GKEY_RIGHT | GKEY_UP | GKEY_DOWN;
	/// <summary>
	/// Adds the keypad digits except 0 and 5, plus GKEY_TOUCH, to the four direction bits.
	/// </summary>
	internal const int GKEY_MOREDIRKEYS		= GKEY_DIRKEY | GKEY_1 | GKEY_2 | GKEY_3 | GKEY_4 | GKEY_6 | GKEY_7 | GKEY_8 | GKEY_9 | GKEY_TOUCH;
	internal const int GKEY_NUMBER			= GKEY_0 | GKEY_1 | GKEY_2 | GKEY_3 | GKEY_4 | GKEY_5 | GKEY_6 | GKEY_7 | GKEY_8 | GKEY_9;

	/// <summary>
	/// Each direction pairs an arrow bit with a keypad digit: 4 for left, 6 for right, 2 for up and
	/// 8 for down.
	/// </summary>
	internal const int GKEY_DIR_LEFT		= GKEY_LEFT | GKEY_4;
	internal const int GKEY_DIR_RIGHT		= GKEY_RIGHT | GKEY_6;
	internal const int GKEY_DIR_UP			= GKEY_UP | GKEY_2;
	internal const int GKEY_DIR_DOWN		= GKEY_DOWN | GKEY_8;
	/// <summary>
	/// Union of the four pairs above, eight bits in all.
	/// </summary>
	internal const int GKEY_ANY_DIR			= GKEY_DIR_LEFT | GKEY_DIR_RIGHT | GKEY_DIR_UP | GKEY_DIR_DOWN;

	internal const int GGA_FAIL				= -1879048191;

	internal const int NUM_KEY_SETS			= 11;
	/// <summary>
	/// 11 sets of 8 give 88 key entries.
	/// </summary>
	internal const int NUM_KEYS_PER_SET		= 8;

	// Anchors

	internal const int TOPLEFT				= 20;
	/// <summary>
	/// Each anchor adds one horizontal bit (1 centre, 4 left, 8 right) to one vertical bit (2
	/// middle, 16 top, 32 bottom). Examples: TOPLEFT 20 = 16 + 4, MIDCENTRE 3 = 2 + 1, BOTTOMRIGHT
	/// 40 = 32 + 8.
	/// </summary>
	internal const int TOPCENTRE			= 17;
	internal const int TOPRIGHT				= 24;
	internal const int MIDLEFT				= 6;
	internal const int MIDCENTRE			= 3;
	internal const int MIDRIGHT				= 10;
	internal const int BOTTOMLEFT			= 36;
	internal const int BOTTOMCENTRE			= 33;
	internal const int BOTTOMRIGHT			= 40;

	internal const int HTOPLEFT				= 0;
	/// <summary>
	/// This second set uses 0 for top and for left, so HTOPLEFT is 0 and only the centre, middle,
	/// right and bottom bits ever appear. Values without a top or left part equal the matching
	/// anchor above, for example HMIDRIGHT and MIDRIGHT are both 10.
	/// </summary>
	internal const int HTOPCENTRE			= 1;
	internal const int HTOPRIGHT			= 8;
	internal const int HMIDLEFT				= 2;
	internal const int HMIDCENTRE			= 3;
	internal const int HMIDRIGHT			= 10;
	internal const int HBOTTOMLEFT			= 32;
	internal const int HBOTTOMCENTRE		= 33;
	internal const int HBOTTOMRIGHT			= 40;
	/// <summary>
	/// HXFLIP (bit 9) and HXFLIPABLE (bit 13) lie above every position bit, so they can be ORed
	/// onto any H anchor.
	/// </summary>
	internal const int HXFLIP				= 512;
	internal const int HXFLIPABLE			= 8192;

	internal const int RTDEPACK				= 0;
	internal const int TRANSLUCENT			= 2;
	
	
			
	// *** MENU STATES ***

	internal const int GAMESTATE_INIT					= 0;
	internal const int GAMESTATE_EXIT					= 1;
	internal const int GAMESTATE_MENUS					= 2;				
	internal const int GAMESTATE_ISLAND					= 3;			
	internal const int GAMESTATE_LOADGAME				= 4;			
	internal const int GAMESTATE_GAME					= 5;				
	internal const int GAMESTATE_GAMEPAUSED				= 6;			
	internal const int GAMESTATE_GO_URL					= 7;				
	internal const int GAMESTATE_VIDEO					= 8;				

	internal const int MENUSTATE_STANDARD				= 0;				
	internal const int MENUSTATE_INITIALISE				= 1;				
	internal const int MENUSTATE_INGAME_PAUSE			= 2;				
	internal const int MENUSTATE_FROM_ISLAND			= 3;			
	
	// *** GAME DISPLAY ***

	internal const int DISPLAY_INIT						= 0;				
	internal const int DISPLAY_LOGO						= 1;				
	internal const int DISPLAY_SPLASH1					= 2;				
	internal const int DISPLAY_SPLASH2					= 3;				
	internal const int DISPLAY_SPLASH3					= 4;				
	/// <summary>
	/// No DISPLAY_ constant has the value 5; the list jumps from SPLASH3 at 4 to LOADING at 6.
	/// </summary>
	internal const int DISPLAY_LOADING					= 6;
	internal const int DISPLAY_MENU						= 7;
	internal const int DISPLAY_ISLAND					= 8;
	internal const int DISPLAY_GAME						= 9;
	internal const int DISPLAY_PAUSE					= 10;
	internal const int DISPLAY_EXIT						= 11;
	internal const int DISPLAY_VIDEO					= 12;

	// *** SYSTEM MENU ITEMS ***

	internal const int MENU_LANG						= 0;				// DO NOT MOVE
	internal const int MENU_ENABLE_SOUND				= 1;				// DO NOT MOVE
	internal const int MENU_MAIN						= 2;				// DO NOT MOVE
	internal const int MENU_ABOUT						= 3;
	internal const int MENU_CREDITS						= 4;
	internal const int MENU_BUYMORE_MENU				= 5;
	internal const int MENU_BUYMORE_EXIT				= 6;
	internal const int MENU_FINISH_DEMO					= 7;
	internal const int MENU_CON_EXIT					= 8;
	internal const int MENU_CLOSE						= 9;
	internal const int MENU_QA_LEVEL					= 10;				// QA testing only
	
	// In game menu items
	
	internal const int MENU_OPTIONS						= 11;
	internal const int MENU_SOUND						= 12;
	internal const int MENU_VIBRATION					= 13;
	internal const int MENU_RESET						= 14;
	internal const int MENU_GAME_RESET					= 15;
	internal const int MENU_HELP						= 16;
	internal const int MENU_HELP_0						= 17;
	internal const int MENU_HELP_1						= 18;
	internal const int MENU_HELP_2						= 19;
	internal const int MENU_HELP_3						= 20;
	internal const int MENU_HELP_4						= 21;
	internal const int MENU_HELP_5						= 22;
	internal const int MENU_HELP_6						= 23;
	internal const int MENU_PAUSE						= 24;
	internal const int MENU_CON_QUIT					= 25;
	
	// Menu pages
	
	internal const int MENU_GAME_INTRO					= 26;
	internal const int MENU_LOAD_SCREEN					= 27;
	internal const int MENU_GAME						= 28;
	internal const int MENU_FADEOUT						= 29;
	internal const int MENU_RETRY						= 30;
	internal const int MENU_GAMEOVER					= 31;
	internal const int MENU_LEVEL_COMPLETE				= 32;
	internal const int MENU_ISLAND_DISTRICT				= 33;
	internal const int MENU_ISLAND_LEVEL				= 34;
	
	// Control the difference between in game and out of game menu items;
	
	internal const int FIRST_SOUND_MENU					= 2;				// BODGE: Needed for setters


	// *** STORE DATA STORES ***
	
	internal const int SD_SOUND							= 0;


	internal const int SD_LANGUAGE						= 1;
	internal const int SD_OPT_VIBRATION					= 2;
	internal const int SD_SEEN_WINSCREEN				= 3;
	internal const int SD_VOLUME_MUSIC					= 4;
	internal const int SD_VOLUME_SOUND					= 5;
	internal const int SD_BESTSCORE_03					= 6;
	internal const int SD_BESTSCORE_04					= 7;
	internal const int SD_BESTSCORE_05					= 8;
	internal const int SD_BESTSCORE_06					= 9;
	internal const int SD_BESTSCORE_07					= 10;
	internal const int SD_BESTSCORE_08					= 11;
	internal const int SD_BESTSCORE_09					= 12;
	internal const int SD_BESTSCORE_10					= 13;
	internal const int SD_BESTSCORE_11					= 14;
	internal const int SD_BESTSCORE_12					= 15;
	internal const int SD_BESTSCORE_13					= 16;
	internal const int SD_BESTSCORE_14					= 17;
	internal const int SD_BESTSCORE_15					= 18;

	/// <summary>
	/// One past the last store index, SD_BESTSCORE_15 at 18. The best scores for 03 to 15 take 13
	/// slots, 6 to 18.
	/// </summary>
	internal const int NUM_SDS							= 19;
	internal const int MAX_LEVELS						= 100;

	internal const int LEVELSTATE_UNPLAYED				= 0;
	internal const int LEVELSTATE_ROSETTE				= 1;
	internal const int LEVELSTATE_BRONZE				= 2;
	internal const int LEVELSTATE_SILVER				= 3;
	internal const int LEVELSTATE_GOLD					= 4;

	// *** MUSIC ***

	internal const int TUNE_INTRO_THEME					= 0;
	internal const int TUNE_ISLAND_SELECT				= 1;
	internal const int TUNE_TRAINING_CAMP				= 2;
	internal const int TUNE_PIMLICO_HEIGHTS				= 3;
	internal const int TUNE_ZARGOMANS_LAB				= 4;
	internal const int TUNE_ARMY_BASE					= 5;
	internal const int TUNE_BLIMPYS						= 6;
	internal const int TUNE_DANGER_ROOM					= 7;
	internal const int TUNE_PANIC_ROOM					= 8;
	internal const int TUNE_BONUS_ROOM					= 9;
	
	internal const int TUNE_LEV_COMPLETE				= 10;
	internal const int TUNE_LEVEL_FAILED				= 11;
	internal const int TUNE_LESSON_ROOM					= 12;
	
	internal const int TUNE_GAME_COMPLETE				= 13;
	internal const int TUNE_SPARE_1						= 14;
	internal const int TUNE_SPARE_2						= 15;
	
	// *** SFX ***
	
	internal const int SFX_APPEAR						= 0 + 16;
	internal const int SFX_DOOR_OPEN					= 1 + 16;
	internal const int SFX_DOOR_CLOSED					= 2 + 16;
	internal const int SFX_EXPLOSION					= 3 + 16;
	internal const int SFX_FIRE_OUT						= 4 + 16;
	internal const int SFX_FINGER_FLICK					= 5 + 16;
	internal const int SFX_GLASS_BREAK					= 6 + 16;
	internal const int SFX_MATTRESS_BOUNCE				= 7 + 16;
	internal const int SFX_SWITCH						= 8 + 16;
	internal const int SFX_DROWN						= 9 + 16;
	internal const int SFX_BOMBBEEP_1					= 10 + 16;
	internal const int SFX_BOMBBEEP_23					= 11 + 16;
	internal const int SFX_BONUS_COIN					= 12 + 16;
	internal const int SFX_CHEMICAL_EXPLODE				= 13 + 16;
	internal const int SFX_CHEMICAL_PUTDOWN				= 14 + 16;
	internal const int SFX_EXPLODE_1					= 15 + 16;
	internal const int SFX_EXPLODE_2					= 16 + 16;
	internal const int SFX_EXPLODE_3					= 17 + 16;
	internal const int SFX_FIRE_SMALL_LOOP				= 18 + 16;
	internal const int SFX_FIRE_WALL_LOOP				= 19 + 16;
	internal const int SFX_FMAN_CATCH					= 20 + 16;
	internal const int SFX_FMAN_CELEBRATE1				= 21 + 16;
	internal const int SFX_FMAN_CELEBRATE2				= 22 + 16;
	internal const int SFX_FMAN_LANDING					= 23 + 16;
	internal const int SFX_FMAN_PICKUP					= 24 + 16;
	internal const int SFX_FMAN_PUTDOWN					= 25 + 16;
	internal const int SFX_FMAN_THROW					= 26 + 16;
	internal const int SFX_FMAN_WAKEUP					= 27 + 16;
	internal const int SFX_FOOTSTEP_1					= 28 + 16;
	internal const int SFX_FOOTSTEP_2					= 29 + 16;
	internal const int SFX_FOOTSTEP_3					= 30 + 16;
	internal const int SFX_FOOTSTEP_4					= 31 + 16;
	internal const int SFX_FOOTSTEP_5					= 32 + 16;
	internal const int SFX_FOOTSTEP_6					= 33 + 16;
	internal const int SFX_FOOTSTEP_7					= 34 + 16;
	internal const int SFX_FUNZ_BOUNCE_1				= 35 + 16;
	internal const int SFX_FUNZ_BOUNCE_2				= 36 + 16;
	internal const int SFX_FUNZ_CELEBRATE				= 37 + 16;
	internal const int SFX_FUNZ_DEATH					= 38 + 16;
	internal const int SFX_FUNZ_FINGER_CLICK			= 39 + 16;
	internal const int SFX_FUNZ_PICKUP					= 40 + 16;
	internal const int SFX_FUNZ_USE_OBJECT				= 41 + 16;
	internal const int SFX_HELICOPTER					= 42 + 16;
	internal const int SFX_ROBOT_ALERT					= 43 + 16;
	internal const int SFX_ROBOT_INTERMITTENT_1			= 44 + 16;
	internal const int SFX_ROBOT_INTERMITTENT_2			= 45 + 16;
	internal const int SFX_ROBOT_INTERMITTENT_3			= 46 + 16;
	internal const int SFX_ROBOT_INTERMITTENT_4			= 47 + 16;
	internal const int SFX_ROBOT_KILL					= 48 + 16;
	internal const int SFX_ROBOT_LAND					= 49 + 16;
	internal const int SFX_SCREEB_BOUNCE_1				= 50 + 16;
	internal const int SFX_SCREEB_BOUNCE_2				= 51 + 16;
	internal const int SFX_SCREEB_CELEBRATE				= 52 + 16;
	internal const int SFX_SCREEB_DEATH					= 53 + 16;
	internal const int SFX_SCREEB_TURN_FALL				= 54 + 16;
	internal const int SFX_TELEPORTER					= 55 + 16;
	internal const int SFX_SHUTTER_CLOSE				= 56 + 16;
	internal const int SFX_SHUTTER_OPEN					= 57 + 16;
	internal const int SFX_TWONK_BOUNCE_1				= 58 + 16;
	internal const int SFX_TWONK_BOUNCE_2				= 59 + 16;
	internal const int SFX_TWONK_CELEBRATE				= 60 + 16;
	internal const int SFX_TWONK_DEATH					= 61 + 16;
	internal const int SFX_TWONK_TURN					= 62 + 16;
	internal const int SFX_WATER_FLOOD					= 63 + 16;
	internal const int SFX_WATER_SPLASH					= 64 + 16;
	internal const int SFX_WOOD_BREAK					= 65 + 16;
	internal const int SFX_WOOD_CREAK					= 66 + 16;
	internal const int SFX_LAND_PILLOW					= 67 + 16;
	internal const int SFX_EXTINGUISHER_BOUNCE_1		= 68 + 16;
	internal const int SFX_EXTINGUISHER_BOUNCE_2		= 69 + 16;
	internal const int SFX_EXTINGUISHER_BOUNCE_3		= 70 + 16;
	internal const int SFX_PACHINKO_BOUNCE_1			= 71 + 16;
	internal const int SFX_PACHINKO_BOUNCE_2			= 72 + 16;
	internal const int SFX_PACHINKO_BOUNCE_3			= 73 + 16;
	internal const int SFX_KEY_BOUNCE_1					= 74 + 16;
	internal const int SFX_KEY_BOUNCE_2					= 75 + 16;
	internal const int SFX_KEY_BOUNCE_3					= 76 + 16;
	internal const int SFX_KEY_UNLOCKS_DOOR				= 77 + 16;
	internal const int SFX_REWIND						= 78 + 16;
	internal const int SFX_CAPTION_APPEARS				= 79 + 16;
	internal const int SFX_GRIM_REAPER					= 80 + 16;
	
	internal const int SFX_FUNZ_THROWN_1				= 81 + 16;
	internal const int SFX_FUNZ_THROWN_2				= 82 + 16;
	internal const int SFX_TWONK_THROWN_1				= 83 + 16;
	internal const int SFX_TWONK_THROWN_2				= 84 + 16;
	internal const int SFX_SCREEB_THROWN_1				= 85 + 16;
	internal const int SFX_SCREEB_THROWN_2				= 86 + 16;
	
	
	// Touch Messaging

	internal const int TOUCH_CENTRE_REGION				= 50;							// Must be the only valid suffix to GKEY_TOUCH


	// Tool boxes
	
	internal const int TBOX_REF							= 0;
	internal const int TBOX_X							= 1;
	internal const int TBOX_Y							= 2;
	internal const int TBOX_X2							= 3;
	internal const int TBOX_Y2							= 4;
	/// <summary>
	/// Offsets in a box record of five ints: a reference id followed by X, Y, X2 and Y2.
	/// </summary>
	internal const int NUM_TBOX_VARS					= 5;

	internal const int TBREF_SLIDER						= 0;
	internal const int TBREF_UP_ARROW					= 1;
	internal const int TBREF_DOWN_ARROW					= 2;
	internal const int TBREF_MENU_0						= 3;
	internal const int TBREF_MENU_1						= 4;
	internal const int TBREF_MENU_2						= 5;
	internal const int TBREF_MENU_3						= 6;
	internal const int TBREF_MENU_4						= 7;
	internal const int TBREF_MENU_5						= 8;
	internal const int TBREF_MENU_6						= 9;
	internal const int TBREF_MENU_7						= 10;
	internal const int TBREF_MENU_8						= 11;
	internal const int TBREF_MENU_9						= 12;
	/// <summary>
	/// TBREF_MENU_n is n + 3, after the slider and the two arrows. NUM_TBOXS (13) is one past
	/// TBREF_MENU_9.
	/// </summary>
	internal const int NUM_TBOXS						= 13;
	/// <summary>
	/// TBREF_DUMMY shares 12 with TBREF_MENU_9.
	/// </summary>
	internal const int TBREF_DUMMY						= TBREF_MENU_9;


	//===========================================================
	// General declarations (no nasty numbers allowed)        
	//===========================================================

	
	// General constants

	internal const int SOFTFRAMES						= 40;							// BODGE: For soft key shake

	internal const int MAX_DOUBLETAP_TIME				= 400;
	
	/// <summary>
	/// 300 * 20 = 6000 ticks. Because it is declared long, an int compared with it is widened to
	/// long.
	/// </summary>
	internal const long NO_HIDE_NOTIFY_TIME				= 300 * TICKS_PER_SEC;
	
	internal const int EDIT_TAPTIME						= 1000;							// Time before digit entry returns to navigation


	// Edit boxes

	internal const int EDIT_TYPE_TEXT					= 0;
	internal const int EDIT_TYPE_NUMERIC				= 1;


	// Loading
	
	internal const int LS_LOADED						= (1 << 0);
	internal const int LS_REQUIRED						= (1 << 1);
	/// <summary>
	/// The load-state flags use bits 0 to 2.
	/// </summary>
	internal const int LS_PERMANENT						= (1 << 2);


	// Graphics usage

	internal const int GFX_PLACEHOLDER					= 0; // Any other placeholder suffixed with this:-
	
	/// <summary>
	/// Image slot indices run contiguously from 1 to GFX_WINSPRITES (151). NUM_GFXS (152) is one
	/// past the last, so adding a slot means raising NUM_GFXS too.
	/// </summary>
	internal const int GFX_TITLE						= 1;
	internal const int GFX_SPLASH1						= 2;
	internal const int GFX_LEVEL_END					= 3;
	internal const int GFX_LEVEL_LIGHTS					= 4;
	internal const int GFX_MENU_BG						= 5;
	internal const int GFX_MENU_CLOUD					= 6;
	internal const int GFX_MENU_SUN						= 7;
	internal const int GFX_ARROWS						= 8;
	
	internal const int GFX_BACKGROUND					= 9;
	internal const int GFX_GENERIC						= 10;
	internal const int GFX_BLOCKS						= 11;
	internal const int GFX_FLOORS						= 12;
	internal const int GFX_LADDERS						= 13;
	internal const int GFX_FIREMAN						= 14;
	internal const int GFX_TWONK						= 15;
	internal const int GFX_SCREEB						= 16;
	internal const int GFX_FUNZEE						= 17;
	internal const int GFX_ELECTROCUTED					= 18;
	internal const int GFX_BURNED						= 19;
	internal const int GFX_FIRE							= 20;
	internal const int GFX_EXTINGUISHER					= 21;
	internal const int GFX_DOOR							= 22;
	internal const int GFX_DOORKEY						= 23;
	internal const int GFX_EXIT							= 24;
	internal const int GFX_WATER						= 25;
	internal const int GFX_FLAMES						= 26;
	internal const int GFX_ROBOT						= 27;
	internal const int GFX_BOMB							= 28;
	internal const int GFX_STICKY_BOMB					= 29;
	internal const int GFX_CHEMICALS					= 30;
	internal const int GFX_BOUNCY_MATT					= 31;
	internal const int GFX_SAFETY_MATT					= 32;
	internal const int GFX_SWITCHES						= 33;
	internal const int GFX_SHUTTER_HORI					= 34;
	internal const int GFX_SHUTTER_HORI_R				= 35;
	internal const int GFX_SHUTTER_VERT					= 36;
	internal const int GFX_ELEVATOR						= 37;
	internal const int GFX_MINE							= 38;
	internal const int GFX_EXPLOSION					= 39;
	internal const int GFX_EXPLOSION_SMALL				= 40;
	
	/// <summary>
	/// ProcessAll skips all smoke ageing while this slot is null, and DrawSmoke draws every puff
	/// from it.
	/// </summary>
	internal const int GFX_SMOKE						= 41;
	internal const int GFX_IMPACT						= 42;
	internal const int GFX_DEBRIS_GLASS					= 43;
	internal const int GFX_DEBRIS_GLASS_SMALL			= 44;
	internal const int GFX_DEBRIS_CONCRETE				= 45;
	internal const int GFX_DEBRIS_WOOD					= 46;
	internal const int GFX_DEBRIS_WOOD_SMALL			= 47;
	internal const int GFX_BOMB_FUSE					= 48;
	internal const int GFX_FEATHERS						= 49;
	
	internal const int GFX_POINTER						= 50;
	internal const int GFX_PACHINKO						= 51;
	internal const int GFX_COIN							= 52;
	
	internal const int GFX_WEE_SKULL					= 53;
	internal const int GFX_WEE_SMILEY					= 54;
	internal const int GFX_LOOK_AROUND					= 55;
	internal const int GFX_SWITCH_LETTERS				= 56;
	
	internal const int GFX_TOUCH_ICONS					= 57;
	internal const int GFX_TOUCH_ARROW					= 58;
	internal const int GFX_TOUCH_ARC					= 59;
	internal const int GFX_TOUCH_CIRCLES				= 60;
	
	internal const int GFX_MINITILES					= 61;
	internal const int GFX_MAP_BACK						= 62;
	internal const int GFX_MAP_BOMB						= 63;
	internal const int GFX_MAP_CHEMICALS				= 64;
	internal const int GFX_MAP_DOOR						= 65;
	internal const int GFX_MAP_ELEVATOR					= 66;
	internal const int GFX_MAP_EXTINGUISHER				= 67;
	internal const int GFX_MAP_FIRE						= 68;
	internal const int GFX_MAP_FIREDUDE					= 69;
	internal const int GFX_MAP_FUNZEE					= 70;
	internal const int GFX_MAP_HORI_SHUTTER				= 71;
	internal const int GFX_MAP_KEY						= 72;
	internal const int GFX_MAP_MATTRESS					= 73;
	internal const int GFX_MAP_PILLOW					= 74;
	internal const int GFX_MAP_ROBOT					= 75;
	internal const int GFX_MAP_SCREEB					= 76;
	internal const int GFX_MAP_STICKY_BOMB				= 77;
	internal const int GFX_MAP_SWITCH_BLUE				= 78;
	internal const int GFX_MAP_SWITCH_GREEN				= 79;
	internal const int GFX_MAP_SWITCH_PURPLE			= 80;
	internal const int GFX_MAP_SWITCH_RED				= 81;
	internal const int GFX_MAP_TWONK					= 82;
	internal const int GFX_MAP_VERT_SHUTTER				= 83;
	
	internal const int GFX_MAP_EXITDOOR					= 84;
	
	internal const int GFX_MAP_MINE						= 85;
	internal const int GFX_MAP_COIN						= 86;
	internal const int GFX_MAP_PACHINKO					= 87;
	
	internal const int GFX_RB_ARROW						= 88;
	internal const int GFX_RB_CLOCK						= 89;
	internal const int GFX_RB_BARS						= 90;
	internal const int GFX_RB_DEATH						= 91;
	
	// *** ISLAND MAP GRAPHICS ***
	
	internal const int GFX_ISLAND						= 92;
	internal const int GFX_ARMYBASE						= 93;
	internal const int GFX_ARMYBASE_FLAGS				= 94;
	internal const int GFX_TRAINING_CAMP				= 95;
	internal const int GFX_LIGHTS_BLUE					= 96;
	internal const int GFX_LIGHTS_RED					= 97;
	internal const int GFX_DEATHTRAP					= 98;
	internal const int GFX_BLIMPYS						= 99;
	internal const int GFX_RESEARCH						= 100;
	internal const int GFX_RADAR						= 101;
	internal const int GFX_PIMLICO						= 102;
	internal const int GFX_BUILD_O						= 103;
	internal const int GFX_BUILD_Y						= 104;
	internal const int GFX_TREE							= 105;
	internal const int GFX_SPIKE						= 106;
	internal const int GFX_STARS						= 107;
	internal const int GFX_SELECT_DUDE					= 108;
	
	// *** MAP SCREEN ARROWS ***
	
	internal const int GFX_LEVEL_ARMY					= 109;
	internal const int GFX_LEVEL_BLIMPY					= 110;
	internal const int GFX_LEVEL_DEATHTRAP				= 111;
	internal const int GFX_LEVEL_PIMLICO				= 112;
	internal const int GFX_LEVEL_RESEARCH				= 113;
	internal const int GFX_LEVEL_TRAINING				= 114;
	internal const int GFX_LEVEL_TUTORIAL				= 115;
	internal const int GFX_LEVEL_BONUS					= 116;
	internal const int GFX_LEVEL_DANGER					= 117;
	internal const int GFX_MEDAL_BRONZE					= 118;
	internal const int GFX_MEDAL_SILVER					= 119;
	internal const int GFX_MEDAL_GOLD					= 120;
	internal const int GFX_ROSETTE						= 121;
	internal const int GFX_PANICROOM					= 122;
	internal const int GFX_LOCKED						= 123;
	internal const int GFX_MEDAL_ICONS					= 124;
	
	// *** NEW GRAPHICS ***
	
	internal const int GFX_SHIPS						= 125;
	internal const int GFX_BUOYS						= 126;
	internal const int GFX_DOLPHIN						= 127;
	
	internal const int GFX_FURNITURE					= 128;
	internal const int GFX_HELI							= 129;
	
	internal const int GFX_WINSCREEN					= 130;
	
	internal const int GFX_TOUCH_BUBBLE					= 131;
	internal const int GFX_BUTTON_MENU					= 132;
	internal const int GFX_BUTTON_TICK					= 133;
	internal const int GFX_BUTTON_CROSS					= 134;
	internal const int GFX_BUTTON_PLAY					= 135;
	internal const int GFX_BUTTON_PAUSE					= 136;
	internal const int GFX_BUTTON_LOOK					= 137;
	internal const int GFX_BUTTON_REWIND				= 138;
	
	internal const int GFX_CLOUD_REFLECT				= 139;
	
	internal const int GFX_BIG_MEDAL_BRONZE				= 140;
	internal const int GFX_BIG_MEDAL_SILVER				= 141;
	internal const int GFX_BIG_MEDAL_GOLD				= 142;
	internal const int GFX_BIG_ROSETTE					= 143;
	
	internal const int GFX_WEE_THUMBS					= 144;
	
	internal const int GFX_WATER_FILL					= 145;
	
	internal const int GFX_INTRO_BORDER					= 146;
	
	internal const int GFX_VOLUME_BAR					= 147;
	internal const int GFX_VOLUME_SLIDER				= 148;
	internal const int GFX_TICK_BOX						= 149;
	internal const int GFX_TICK							= 150;

	internal const int GFX_WINSPRITES					= 151;
	
	// DUMMIES
	
	internal const int GFX_SPARK						= 999;
	/// <summary>
	/// GFX_SPARK and GFX_FIREBABY are both 999, which lies past NUM_GFXS.
	/// </summary>
	internal const int GFX_FIREBABY						= 999;

	/// <summary>
	/// Written as 151 + 1 to match GFX_WINSPRITES, the highest slot in the list.
	/// </summary>
	internal const int NUM_GFXS							= 151+1;
	
	//===========================================================
	// ANIMATIONS
	//===========================================================
	
	// General animation commands
	//===========================================================


	internal const int ANIM_IDLE						= 0;			// Stationary states
	internal const int ANIM_USE							= 1;
	internal const int ANIM_FALL						= 2;

	internal const int ANIM_READY_THROW					= 7;			// Character aiming
	internal const int ANIM_AIM_IDLE					= 8;
	internal const int ANIM_AIM_MOVE					= 9;
	internal const int ANIM_RETURN_TO_CARRY				= 10;

	/// <summary>
	/// Pickup states reuse numbers from the lists around them. ANIM_READY_THROWN to
	/// ANIM_RETURN_TO_CARRIED equal ANIM_READY_THROW to ANIM_RETURN_TO_CARRY (7 to 10), and
	/// ANIM_THROWN shares 11 with ANIM_JUMP.
	/// </summary>
	internal const int ANIM_PICKED_UP					= 3;			// Pickup states
	internal const int ANIM_CARRIED_IDLE				= 4;
	internal const int ANIM_CARRIED_MOVE				= 5;
	internal const int ANIM_DROPPED						= 6;
	internal const int ANIM_READY_THROWN				= 7;
	internal const int ANIM_AIMED_IDLE					= 8;
	internal const int ANIM_AIMED_MOVE					= 9;
	internal const int ANIM_RETURN_TO_CARRIED			= 10;
	internal const int ANIM_THROWN						= 11;
	
	internal const int ANIM_FIZZ						= 12;			// Removal
	
	// Firemen and victim animations
	//===========================================================
	
	internal const int ANIM_JUMP						= 11;
	/// <summary>
	/// Numbers here overlap the lists above: ANIM_WALK and ANIM_FIZZ are both 12, and ANIM_CLIMB
	/// and ANIM_RUN_OFF_EDGE are both 19. A value therefore only has meaning together with the
	/// object family it belongs to.
	/// </summary>
	internal const int ANIM_WALK						= 12;
	internal const int ANIM_RUN_OFF_EDGE				= 19;
	internal const int ANIM_TURN_LEDGE					= 13;
	internal const int ANIM_TURN_FIRE					= 14;
	internal const int ANIM_DEATH_DROPPED				= 15;
	internal const int ANIM_DEATH_BURNED				= 16;
	internal const int ANIM_DEATH_DROWNED				= 17;
	internal const int ANIM_DEATH_ELECTROCUTED			= 18;
	
	internal const int ANIM_CELEBRATE					= 1;
	internal const int ANIM_SLEEP						= 3;
	internal const int ANIM_SAVED_EXIT					= 1;
	internal const int ANIM_WAKEUP						= 4;
	internal const int ANIM_TELEPORT					= 5;
	internal const int ANIM_THROW						= 6;
	internal const int ANIM_CLIMB						= 19;
	internal const int ANIM_PICKUP						= 20;

	internal const int ANIM_CARRY_IDLE					= 21;
	internal const int ANIM_CARRY_MOVE					= 22;
	internal const int ANIM_DROP						= 23;

	// Robot animations

	internal const int ANIM_PATROL						= 3;
	/// <summary>
	/// Robot states start at 3, overlapping ANIM_PICKED_UP and ANIM_SLEEP.
	/// </summary>
	internal const int ANIM_SPOT_PLAYER					= 4;
	internal const int ANIM_LOST_PLAYER					= 5;
	internal const int ANIM_ADVANCE						= 6;
	internal const int ANIM_ATTACK						= 7;
	internal const int ANIM_TAKE_DAMAGE					= 8;

	// Other sequences
	
	internal const int ANIM_BOUNCE						= 1;
	
	internal const int ANIM_PRESSED						= 1;
	
	internal const int ANIM_OPENING						= 1;					// Various 4 state wait machines
	internal const int ANIM_OPEN						= 2;
	internal const int ANIM_CLOSING						= 3;
	internal const int ANIM_JITTER						= 4;

	internal const int ANIM_PUT_OUT						= 1;
	internal const int ANIM_GLOAT						= 2;
	internal const int ANIM_BARK						= 3;
	internal const int ANIM_EAT							= 4;
	
	// Animation commands in script
	
	internal const int ANIMCMD_END						= -1;
	/// <summary>
	/// Animation script commands count down from -1, and every one of them is negative.
	/// </summary>
	internal const int ANIMCMD_HOLD						= -2;
	internal const int ANIMCMD_LOOP						= -3;
	internal const int ANIMCMD_JUMP						= -4;
	internal const int ANIMCMD_NEXT						= -5;
	internal const int ANIMCMD_LAST						= -6;
	internal const int ANIMCMD_REWIND					= -7;
	internal const int ANIMCMD_SET_STATE				= -8;
	internal const int ANIMCMD_PLAY_SOUND				= -9;
	internal const int ANIMCMD_SET_FLAG					= -10;
	internal const int ANIMCMD_CLEAR_FLAG				= -11;
	internal const int ANIMCMD_FOOTSTEP					= -12;
	internal const int ANIMCMD_PUTDOWN_SOUND			= -13;

	// Animation flags
	
	internal const int ANIMFLAG_NONE					= 0;
	/// <summary>
	/// The animation flags are single bits from 0 to 7.
	/// </summary>
	internal const int ANIMFLAG_XFLIP					= (1<<0);
	internal const int ANIMFLAG_BEHIND					= (1<<1);
	internal const int ANIMFLAG_FREEZE_MOVEMENT			= (1<<2);
	internal const int ANIMFLAG_TRIGGER					= (1<<3);
	internal const int ANIMFLAG_DEATH_REMOVAL			= (1<<4);
	internal const int ANIMFLAG_SMOKE_TRAIL				= (1<<5);
	internal const int ANIMFLAG_EXPLOSION				= (1<<6);
	internal const int ANIMFLAG_INVISIBLE				= (1<<7);

	// Animation sequences
	
	internal const int ANIMSEQ_NONE						= 0;
	
	internal const int ANIMSEQ_FIREMAN_IDLE				= 1;
	internal const int ANIMSEQ_FIREMAN_CELEBRATE		= 2;
	internal const int ANIMSEQ_FIREMAN_FALL				= 3;
	internal const int ANIMSEQ_FIREMAN_SLEEP			= 4;
	internal const int ANIMSEQ_FIREMAN_WAKEUP			= 5;
	internal const int ANIMSEQ_FIREMAN_TELEPORT			= 6;
	internal const int ANIMSEQ_FIREMAN_THROW			= 7;
	internal const int ANIMSEQ_FIREMAN_READY_THROW		= 8;
	internal const int ANIMSEQ_FIREMAN_AIM_IDLE			= 9;
	internal const int ANIMSEQ_FIREMAN_AIM_MOVE			= 10;
	internal const int ANIMSEQ_FIREMAN_RETURN_TO_CARRY	= 11;
	internal const int ANIMSEQ_FIREMAN_JUMP				= 12;
	internal const int ANIMSEQ_FIREMAN_RUN				= 13;
	internal const int ANIMSEQ_FIREMAN_RUN_TURN			= 14;
	internal const int ANIMSEQ_FIREMAN_TURN_FIRE		= 15;
	internal const int ANIMSEQ_FIREMAN_DIE_FALL			= 16;
	internal const int ANIMSEQ_FIREMAN_DIE_BURNED		= 17;
	internal const int ANIMSEQ_FIREMAN_DIE_DROWNED		= 18;
	internal const int ANIMSEQ_FIREMAN_DIE_ELECTROCUTED	= 19;
	internal const int ANIMSEQ_FIREMAN_CLIMB			= 20;
	internal const int ANIMSEQ_FIREMAN_PICKUP			= 21;
	internal const int ANIMSEQ_FIREMAN_CARRY_IDLE		= 22;
	internal const int ANIMSEQ_FIREMAN_CARRY_MOVE		= 23;
	internal const int ANIMSEQ_FIREMAN_DROP				= 24;
	
	internal const int ANIMSEQ_TWONK_IDLE				= 25;
	internal const int ANIMSEQ_TWONK_SAVED_EXIT			= 26;
	internal const int ANIMSEQ_TWONK_FALL				= 27;
	internal const int ANIMSEQ_TWONK_PICKED_UP			= 28;
	internal const int ANIMSEQ_TWONK_CARRIED_IDLE		= 29;
	internal const int ANIMSEQ_TWONK_CARRIED_MOVE		= 30;
	internal const int ANIMSEQ_TWONK_DROPPED			= 31;
	internal const int ANIMSEQ_TWONK_READY_THROWN		= 32;
	internal const int ANIMSEQ_TWONK_AIMED_IDLE			= 33;
	internal const int ANIMSEQ_TWONK_AIMED_MOVE			= 34;
	internal const int ANIMSEQ_TWONK_RETURN_TO_CARRIED	= 35;
	internal const int ANIMSEQ_TWONK_THROWN				= 36;
	internal const int ANIMSEQ_TWONK_WALK				= 37;
	internal const int ANIMSEQ_TWONK_TURN_LEDGE			= 38;
	internal const int ANIMSEQ_TWONK_TURN_FIRE			= 39;
	internal const int ANIMSEQ_TWONK_DEATH_DROPPED		= 40;
	internal const int ANIMSEQ_TWONK_DEATH_BURNED		= 41;
	internal const int ANIMSEQ_TWONK_DEATH_DROWNED		= 42;
	internal const int ANIMSEQ_TWONK_DEATH_ELECTROCUTED	= 43;
	
	internal const int ANIMSEQ_SCREEB_IDLE				= 44;
	internal const int ANIMSEQ_SCREEB_SAVED_EXIT		= 45;
	internal const int ANIMSEQ_SCREEB_FALL				= 46;
	internal const int ANIMSEQ_SCREEB_PICKED_UP			= 47;
	internal const int ANIMSEQ_SCREEB_CARRIED_IDLE		= 48;
	internal const int ANIMSEQ_SCREEB_CARRIED_MOVE		= 49;
	internal const int ANIMSEQ_SCREEB_DROPPED			= 50;
	internal const int ANIMSEQ_SCREEB_READY_THROWN		= 51;
	internal const int ANIMSEQ_SCREEB_AIMED_IDLE		= 52;
	internal const int ANIMSEQ_SCREEB_AIMED_MOVE		= 53;
	internal const int ANIMSEQ_SCREEB_RETURN_TO_CARRIED	= 54;
	internal const int ANIMSEQ_SCREEB_THROWN			= 55;
	internal const int ANIMSEQ_SCREEB_WALK				= 56;
	internal const int ANIMSEQ_SCREEB_TURN_LEDGE		= 57;
	internal const int ANIMSEQ_SCREEB_TURN_FIRE			= 58;
	internal const int ANIMSEQ_SCREEB_DEATH_DROPPED		= 59;
	internal const int ANIMSEQ_SCREEB_DEATH_BURNED		= 60;
	internal const int ANIMSEQ_SCREEB_DEATH_DROWNED		= 61;
	internal const int ANIMSEQ_SCREEB_DEATH_ELECTROCUTED= 62;
	internal const int ANIMSEQ_SCREEB_RUN_OFF_EDGE		= 63;
	
	internal const int ANIMSEQ_FUNZEE_IDLE				= 64;
	internal const int ANIMSEQ_FUNZEE_SAVED_EXIT		= 65;
	internal const int ANIMSEQ_FUNZEE_FALL				= 66;
	internal const int ANIMSEQ_FUNZEE_PICKED_UP			= 67;
	internal const int ANIMSEQ_FUNZEE_CARRIED_IDLE		= 68;
	internal const int ANIMSEQ_FUNZEE_CARRIED_MOVE		= 69;
	internal const int ANIMSEQ_FUNZEE_DROPPED			= 70;
	internal const int ANIMSEQ_FUNZEE_READY_THROWN		= 71;
	internal const int ANIMSEQ_FUNZEE_AIMED_IDLE		= 72;
	internal const int ANIMSEQ_FUNZEE_AIMED_MOVE		= 73;
	internal const int ANIMSEQ_FUNZEE_RETURN_TO_CARRIED	= 74;
	internal const int ANIMSEQ_FUNZEE_THROWN			= 75;
	internal const int ANIMSEQ_FUNZEE_WALK				= 76;
	internal const int ANIMSEQ_FUNZEE_TURN_LEDGE		= 77;
	internal const int ANIMSEQ_FUNZEE_TURN_FIRE			= 78;
	internal const int ANIMSEQ_FUNZEE_DEATH_DROPPED		= 79;
	internal const int ANIMSEQ_FUNZEE_DEATH_BURNED		= 80;
	internal const int ANIMSEQ_FUNZEE_DEATH_DROWNED		= 81;
	internal const int ANIMSEQ_FUNZEE_DEATH_ELECTROCUTED= 82;
	internal const int ANIMSEQ_FUNZEE_CLIMB				= 83;
	internal const int ANIMSEQ_FUNZEE_PICKUP			= 84;
	internal const int ANIMSEQ_FUNZEE_CARRY_IDLE		= 85;
	internal const int ANIMSEQ_FUNZEE_CARRY_MOVE		= 86;
	internal const int ANIMSEQ_FUNZEE_DROP				= 87;
	
	internal const int ANIMSEQ_FIREBABY_FALL			= 88;
	internal const int ANIMSEQ_FIREBABY_RUN				= 89;
	
	internal const int ANIMSEQ_COIN_IDLE				= 90;
	internal const int ANIMSEQ_COIN_COLLECT				= 91;
	
	internal const int ANIMSEQ_PACHINKO_IDLE			= 92;
	internal const int ANIMSEQ_PACHINKO_USE				= 93;
	internal const int ANIMSEQ_PACHINKO_FALL			= 94;
	internal const int ANIMSEQ_PACHINKO_PICKED_UP		= 95;
	internal const int ANIMSEQ_PACHINKO_CARRIED_IDLE	= 96;
	internal const int ANIMSEQ_PACHINKO_CARRIED_MOVE	= 97;
	internal const int ANIMSEQ_PACHINKO_DROPPED			= 98;
	internal const int ANIMSEQ_PACHINKO_READY_THROWN	= 99;
	internal const int ANIMSEQ_PACHINKO_AIMED_IDLE		= 100;
	internal const int ANIMSEQ_PACHINKO_AIMED_MOVE		= 101;
	internal const int ANIMSEQ_PACHINKO_RETURN_TO_CARRIED= 102;
	internal const int ANIMSEQ_PACHINKO_THROWN			= 103;
	
	/// <summary>
	/// Sequence ids share one numbering from 1 upwards, grouped by object. Values 104 to 107 have
	/// no constant between ANIMSEQ_PACHINKO_THROWN (103) and ANIMSEQ_ROBOT_IDLE (108).
	/// </summary>
	internal const int ANIMSEQ_ROBOT_IDLE				= 108;
	internal const int ANIMSEQ_ROBOT_DEATH				= 109;
	internal const int ANIMSEQ_ROBOT_FALL				= 110;
	internal const int ANIMSEQ_ROBOT_PATROL				= 111;
	internal const int ANIMSEQ_ROBOT_SPOT_PLAYER		= 112;
	internal const int ANIMSEQ_ROBOT_LOST_PLAYER		= 113;
	internal const int ANIMSEQ_ROBOT_ADVANCE			= 114;
	internal const int ANIMSEQ_ROBOT_ATTACK				= 115;
	internal const int ANIMSEQ_ROBOT_DAMAGED			= 116;
	
	internal const int ANIMSEQ_EXTINGUISHER_IDLE			= 117;
	internal const int ANIMSEQ_EXTINGUISHER_USE_UP			= 118;
	internal const int ANIMSEQ_EXTINGUISHER_FALL			= 119;
	internal const int ANIMSEQ_EXTINGUISHER_PICKED_UP		= 120;
	internal const int ANIMSEQ_EXTINGUISHER_CARRIED_IDLE	= 121;
	internal const int ANIMSEQ_EXTINGUISHER_CARRIED_MOVE	= 122;
	internal const int ANIMSEQ_EXTINGUISHER_DROPPED			= 123;
	internal const int ANIMSEQ_EXTINGUISHER_READY_THROWN	= 124;
	internal const int ANIMSEQ_EXTINGUISHER_AIMED_IDLE		= 125;
	internal const int ANIMSEQ_EXTINGUISHER_AIMED_MOVE		= 126;
	internal const int ANIMSEQ_EXTINGUISHER_RETURN_TO_CARRIED= 127;
	internal const int ANIMSEQ_EXTINGUISHER_THROWN			= 128;
	
	internal const int ANIMSEQ_BOMB_IDLE				= 129;
	internal const int ANIMSEQ_BOMB_EXPLODE				= 130;
	internal const int ANIMSEQ_BOMB_FALL				= 131;
	internal const int ANIMSEQ_BOMB_PICKED_UP			= 132;
	internal const int ANIMSEQ_BOMB_CARRIED_IDLE		= 133;
	internal const int ANIMSEQ_BOMB_CARRIED_MOVE		= 134;
	internal const int ANIMSEQ_BOMB_DROPPED				= 135;
	internal const int ANIMSEQ_BOMB_READY_THROWN		= 136;
	internal const int ANIMSEQ_BOMB_AIMED_IDLE			= 137;
	internal const int ANIMSEQ_BOMB_AIMED_MOVE			= 138;
	internal const int ANIMSEQ_BOMB_RETURN_TO_CARRIED	= 139;
	internal const int ANIMSEQ_BOMB_THROWN				= 140;
	internal const int ANIMSEQ_BOMB_FIZZ				= 141;

	internal const int ANIMSEQ_STICKYBOMB_IDLE			= 142;
	internal const int ANIMSEQ_STICKYBOMB_EXPLODE		= 143;
	internal const int ANIMSEQ_STICKYBOMB_FALL			= 144;
	internal const int ANIMSEQ_STICKYBOMB_PICKED_UP		= 145;
	internal const int ANIMSEQ_STICKYBOMB_CARRIED_IDLE	= 146;
	internal const int ANIMSEQ_STICKYBOMB_CARRIED_MOVE	= 147;
	internal const int ANIMSEQ_STICKYBOMB_DROPPED		= 148;
	internal const int ANIMSEQ_STICKYBOMB_READY_THROWN	= 149;
	internal const int ANIMSEQ_STICKYBOMB_AIMED_IDLE	= 150;
	internal const int ANIMSEQ_STICKYBOMB_AIMED_MOVE	= 151;
	internal const int ANIMSEQ_STICKYBOMB_RETURN_TO_CARRIED= 152;
	internal const int ANIMSEQ_STICKYBOMB_THROWN		= 153;
	internal const int ANIMSEQ_STICKYBOMB_FIZZ			= 154;

	internal const int ANIMSEQ_CHEMICALS_IDLE			= 155;
	internal const int ANIMSEQ_CHEMICALS_EXPLODE		= 156;
	internal const int ANIMSEQ_CHEMICALS_FALL			= 157;
	internal const int ANIMSEQ_CHEMICALS_PICKED_UP		= 158;
	internal const int ANIMSEQ_CHEMICALS_CARRIED_IDLE	= 159;
	internal const int ANIMSEQ_CHEMICALS_CARRIED_MOVE	= 160;
	internal const int ANIMSEQ_CHEMICALS_DROPPED		= 161;
	internal const int ANIMSEQ_CHEMICALS_READY_THROWN	= 162;
	internal const int ANIMSEQ_CHEMICALS_AIMED_IDLE		= 163;
	internal const int ANIMSEQ_CHEMICALS_AIMED_MOVE		= 164;
	internal const int ANIMSEQ_CHEMICALS_RETURN_TO_CARRIED= 165;
	internal const int ANIMSEQ_CHEMICALS_THROWN			= 166;
	
	internal const int ANIMSEQ_DOORKEY_IDLE				= 167;
	internal const int ANIMSEQ_DOORKEY_USE				= 168;
	internal const int ANIMSEQ_DOORKEY_FALL				= 169;
	internal const int ANIMSEQ_DOORKEY_PICKED_UP		= 170;
	internal const int ANIMSEQ_DOORKEY_CARRIED_IDLE		= 171;
	internal const int ANIMSEQ_DOORKEY_CARRIED_MOVE		= 172;
	internal const int ANIMSEQ_DOORKEY_DROPPED			= 173;
	internal const int ANIMSEQ_DOORKEY_READY_THROWN		= 174;
	internal const int ANIMSEQ_DOORKEY_AIMED_IDLE		= 175;
	internal const int ANIMSEQ_DOORKEY_AIMED_MOVE		= 176;
	internal const int ANIMSEQ_DOORKEY_RETURN_TO_CARRIED= 177;
	internal const int ANIMSEQ_DOORKEY_THROWN			= 178;
	
	internal const int ANIMSEQ_MINE_IDLE				= 179;
	internal const int ANIMSEQ_MINE_EXPLODE				= 180;
	
	internal const int ANIMSEQ_BOUNCY_MATT_IDLE			= 181;
	internal const int ANIMSEQ_BOUNCY_MATT_BOUNCE		= 182;

	internal const int ANIMSEQ_SAFETY_MATT_IDLE			= 183;
	internal const int ANIMSEQ_SAFETY_MATT_BOUNCE		= 184;

	internal const int ANIMSEQ_SWITCH_HOLD_IDLE			= 185;
	internal const int ANIMSEQ_SWITCH_HOLD_DOWN			= 186;
	
	internal const int ANIMSEQ_SWITCH_SINGLE_IDLE		= 187;
	internal const int ANIMSEQ_SWITCH_SINGLE_DOWN		= 188;
	
	internal const int ANIMSEQ_SWITCH_TIMED_IDLE		= 189;
	internal const int ANIMSEQ_SWITCH_TIMED_DOWN		= 190;
	
	internal const int ANIMSEQ_SWITCH_TOGGLE_IDLE		= 191;
	internal const int ANIMSEQ_SWITCH_TOGGLE_DOWN		= 192;
	
	internal const int ANIMSEQ_SHUTTER_HORI_CLOSED		= 193;					// Horizontal Left
	internal const int ANIMSEQ_SHUTTER_HORI_OPENING		= 194;
	internal const int ANIMSEQ_SHUTTER_HORI_OPEN		= 195;
	internal const int ANIMSEQ_SHUTTER_HORI_CLOSING		= 196;
	internal const int ANIMSEQ_SHUTTER_HORI_JITTER		= 197;

	internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSED	= 198;					// Horizontal Right
	internal const int ANIMSEQ_SHUTTER_HORI_R_OPENING	= 199;
	internal const int ANIMSEQ_SHUTTER_HORI_R_OPEN		= 200;
	internal const int ANIMSEQ_SHUTTER_HORI_R_CLOSING	= 201;
	internal const int ANIMSEQ_SHUTTER_HORI_R_JITTER	= 202;
	
	internal const int ANIMSEQ_SHUTTER_VERT_CLOSED		= 203;					// Vertical
	internal const int ANIMSEQ_SHUTTER_VERT_OPENING		= 204;
	internal const int ANIMSEQ_SHUTTER_VERT_OPEN		= 205;
	internal const int ANIMSEQ_SHUTTER_VERT_CLOSING		= 206;
	internal const int ANIMSEQ_SHUTTER_VERT_JITTER		= 207;
	
	internal const int ANIMSEQ_DOOR_CLOSED				= 208;
	internal const int ANIMSEQ_DOOR_OPENS				= 209;			// They don't close !

	internal const int ANIMSEQ_TELEPORT_CLOSED			= 210;
	internal const int ANIMSEQ_TELEPORT_OPENING			= 211;
	internal const int ANIMSEQ_TELEPORT_OPEN			= 212;
	internal const int ANIMSEQ_TELEPORT_CLOSING			= 213;
	
	internal const int ANIMSEQ_FIRE_IDLE				= 214;
	internal const int ANIMSEQ_FIRE_DIE					= 215;
	internal const int ANIMSEQ_FIRE_GLOAT				= 216;
	internal const int ANIMSEQ_FIRE_BARK				= 217;
	internal const int ANIMSEQ_FIRE_EAT					= 218;
	
	internal const int ANIMSEQ_EXIT_IDLE				= 219;
	internal const int ANIMSEQ_EXIT_OPEN				= 220;

	internal const int ANIMSEQ_MISC_EXPLOSION			= 221;
	internal const int ANIMSEQ_MISC_EXPLOSION_SMALL		= 222;
	internal const int ANIMSEQ_MISC_TRANSPORTER			= 223;

	internal const int ANIMSEQ_MISC_SMOKE				= 224;
	internal const int ANIMSEQ_MISC_SPARK				= 225;
	internal const int ANIMSEQ_MISC_IMPACT				= 226;
	
	internal const int ANIMSEQ_MISC_DEBRIS_GLASS		= 227;
	internal const int ANIMSEQ_MISC_DEBRIS_WALL			= 228;
	
	internal const int ANIMSEQ_ARROW_UP					= 229;
	internal const int ANIMSEQ_ARROW_RIGHT				= 230;
	internal const int ANIMSEQ_ARROW_DOWN				= 231;
	internal const int ANIMSEQ_ARROW_LEFT				= 232;


	//===========================================================
	// OBJECT VARIABLES
	//===========================================================

	internal const int OBJ_TYPE							= 0;
	internal const int OBJ_SUBTYPE						= 1;
	internal const int OBJ_STATE						= 2;
	internal const int OBJ_NEXT							= 3;
	internal const int OBJ_X							= 4;
	internal const int OBJ_Y							= 5;
	internal const int OBJ_DIR							= 6;
	internal const int OBJ_SPEED						= 7;
	internal const int OBJ_FRAME						= 8;
	internal const int OBJ_FLAGS						= 9;
	internal const int OBJ_COUNT						= 10;
	internal const int OBJ_MAX_Y						= 11;
	internal const int OBJ_BUCKETLIST					= 12;
	internal const int OBJ_GROUP						= 13;
	internal const int OBJ_TARGET						= 14;
	internal const int OBJ_MSG_SENT						= 15;
	internal const int OBJ_CARRY_LINK					= 16;
	internal const int OBJ_CARRY_TYPE					= 17;
	internal const int OBJ_SPEED_X						= 18;
	internal const int OBJ_SPEED_Y						= 19;
	internal const int OBJ_REGION						= 20;
	internal const int OBJ_ROLLBACK_INDEX				= 21;
	internal const int OBJ_ANIM1_SEQ					= 22;
	internal const int OBJ_ANIM1_INDEX					= 23;
	internal const int OBJ_ANIM1_GFX					= 24;
	internal const int OBJ_ANIM1_FRAME					= 25;
	internal const int OBJ_ANIM1_XOFF					= 26;
	internal const int OBJ_ANIM1_YOFF					= 27;
	internal const int OBJ_ANIM1_DUR					= 28;
	internal const int OBJ_ANIM1_FLAGS					= 29;
	internal const int OBJ_TIMER						= 30;
	/// <summary>
	/// Offsets 0 to 30 in an object record of 31 ints. A new field goes before NUM_OBJVARS and
	/// raises it by one.
	/// </summary>
	internal const int NUM_OBJVARS						= 31;


	//===========================================================
	// OBJECT PROPERTIES
	// (NB: numbers here must corerspond to order of object defn)
	//===========================================================
	
	internal const int OBJPROP_SIZE						= 0;
	internal const int OBJPROP_HEIGHT					= 1;
	internal const int OBJPROP_DRAW						= 2;
	internal const int OBJPROP_GFX						= 3;
	internal const int OBJPROP_MAP						= 4;
	internal const int OBJPROP_ANIM						= 5;
	internal const int OBJPROP_FLAGS					= 6;
	/// <summary>
	/// One past OBJPROP_FLAGS (6), which gives seven property offsets.
	/// </summary>
	internal const int NUM_OBJPROPS						= 7;


	//===========================================================
	// OBJECT FLAGS
	// (NB: numbers here must correspond to order of objconsts.cs) 
	//===========================================================

	internal const int OBJFLAG_NONE						= (0);
	internal const int OBJFLAG_KILL						= (1<<0);
	internal const int OBJFLAG_DONTDEACT				= (1<<1);
	internal const int OBJFLAG_FLIP_LOGIC				= (1<<2);
	internal const int OBJFLAG_DRAW_ID					= (1<<3);
	/// <summary>
	/// Bits 4, 19, 21, 22, 26, 27 and 31 are not assigned to any object flag.
	/// </summary>
	internal const int OBJFLAG_XFLIP					= (1<<5);
	internal const int OBJFLAG_SETUP					= (1<<6);
	internal const int OBJFLAG_CAN_BREAK_GLASS			= (1<<7);
	internal const int OBJFLAG_USE_ANIMS				= (1<<8);
	internal const int OBJFLAG_DARWIN					= (1<<9);
	internal const int OBJFLAG_NOCOL					= (1<<10);
	internal const int OBJFLAG_CAN_PICKUP				= (1<<11);
	internal const int OBJFLAG_FIXED					= (1<<12);
	internal const int OBJFLAG_DONTFREEZE				= (1<<13);			// Stops being frozen for falling/gravity/height recalcs
	internal const int OBJFLAG_SETTLE					= (1<<14);			// For gravity
	internal const int OBJFLAG_HITWALL					= (1<<15);			// Was forced up a ledge or against wall on attempted move
	internal const int OBJFLAG_ACTIVATED				= (1<<16);
	internal const int OBJFLAG_ONLYLOCAL				= (1<<17);

	internal const int OBJFLAG_RUN						= (1<<18);			// Run off edge, fireman char only
	internal const int OBJFLAG_MOVING					= (1<<20);			// Object moving bit for tile blocking code
	
	internal const int OBJFLAG_DONT_CATCH_ME			= (1<<23);			// Fireman can't catch object right now
	internal const int OBJFLAG_STILL_IN_RANGE			= (1<<24);			// Object is still interesting for jump path calc
	internal const int OBJFLAG_BOUNCED					= (1<<25);			// Person has landed on matt, do not autopickup
	internal const int OBJFLAG_KILL_BY_BOMB				= (1<<28);
	internal const int OBJFLAG_CAN_FALL					= (1<<29);			// Can fall off ledge
	internal const int OBJFLAG_DYING					= (1<<30);			// Soon to be removed
	

	/// <summary>
	/// OBJFLAG_STD_EFFECT combines ONLYLOCAL, DONTFREEZE and NOCOL, which are bits 17, 13 and 10.
	/// </summary>
	internal const int OBJFLAG_STD_EFFECT				= OBJFLAG_ONLYLOCAL | OBJFLAG_DONTFREEZE | OBJFLAG_NOCOL;
	/// <summary>
	/// People and carriables share CAN_FALL, SETTLE, USE_ANIMS and CAN_BREAK_GLASS. People add
	/// KILL_BY_BOMB and DONTDEACT, while carriables add CAN_PICKUP.
	/// </summary>
	internal const int OBJFLAG_STD_PERSON				= OBJFLAG_CAN_FALL | OBJFLAG_KILL_BY_BOMB | OBJFLAG_SETTLE | OBJFLAG_USE_ANIMS | OBJFLAG_CAN_BREAK_GLASS | OBJFLAG_DONTDEACT;
	internal const int OBJFLAG_STD_CARRIABLE			= OBJFLAG_CAN_FALL | OBJFLAG_SETTLE | OBJFLAG_CAN_PICKUP | OBJFLAG_USE_ANIMS | OBJFLAG_CAN_BREAK_GLASS;


	//===========================================================
	// OBJECT TYPES
	// (NB: numbers here must correspond to order of objconsts.cs)
	//===========================================================

	internal const int OBJTYPE_NONE						= 0;
	internal const int OBJTYPE_TRAJ_LINE				= 1;
	internal const int OBJTYPE_FIREBABY					= 2;
	
	internal const int OBJTYPE_SWITCH_HOLD				= 3;
	internal const int OBJTYPE_SWITCH_SINGLE			= 4;
	internal const int OBJTYPE_SWITCH_TIMED				= 5;
	internal const int OBJTYPE_SWITCH_TOGGLE			= 6;
	
	internal const int OBJTYPE_SECURITY_SHUTTER_VERT	= 7;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI	= 8;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_R	= 9;
	
	/// <summary>
	/// The LEFT and RIGHT names are extra names for 8 and 9, the same values as
	/// SECURITY_SHUTTER_HORI and SECURITY_SHUTTER_HORI_R.
	/// </summary>
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_LEFT	= 8;
	internal const int OBJTYPE_SECURITY_SHUTTER_HORI_RIGHT	= 9;
	
	internal const int OBJTYPE_FIREMAN					= 10;
	internal const int OBJTYPE_TWONK					= 11;
	internal const int OBJTYPE_SCREEB					= 12;
	internal const int OBJTYPE_FUNZEE					= 13;
	
	internal const int OBJTYPE_ROBOT					= 14;
	
	internal const int OBJTYPE_EXTINGUISHER				= 15;
	internal const int OBJTYPE_BOMB						= 16;
	internal const int OBJTYPE_BOMB_STICKY				= 17;
	internal const int OBJTYPE_CHEMICALS				= 18;
	internal const int OBJTYPE_DOOR_KEY					= 19;
	internal const int OBJTYPE_PACHINKO					= 20;
	
	internal const int OBJTYPE_COIN						= 21;
	
	internal const int OBJTYPE_MINE						= 22;
	
	internal const int OBJTYPE_BOUNCEY_MATTRESS			= 23;
	internal const int OBJTYPE_SAFETY_MATTRESS			= 24;
		
	internal const int OBJTYPE_DOOR						= 25;
	internal const int OBJTYPE_TELEPORTER				= 26;
	
	internal const int OBJTYPE_FIRE						= 27;
	
	internal const int OBJTYPE_EXIT						= 28;

	internal const int OBJTYPE_HAZARD_WATER				= 29;
	internal const int OBJTYPE_HAZARD_FIRE				= 30;

	internal const int OBJTYPE_EFFECT_ZZ				= 31;
	internal const int OBJTYPE_EFFECT_TXT				= 32;
	internal const int OBJTYPE_EFFECT_LETTER			= 33;
	internal const int OBJTYPE_EFFECT_DIGITS			= 34;

	internal const int OBJTYPE_ARROW					= 35;
	internal const int OBJTYPE_EXPLOSION				= 36;

	/// <summary>
	/// One past OBJTYPE_EXPLOSION (36). STATE_INACTIVE, STATE_DEAD, STATE_DEAD_REMOVAL,
	/// BUCKET_SMOKE and BUCKET_DEATHDROP are all computed from it, so adding a type shifts them as
	/// well.
	/// </summary>
	internal const int NUM_OBJTYPES						= 37;

	// Aliases

	internal const int OBJTYPE_FIRE_BIG					= OBJTYPE_FIRE;
	/// <summary>
	/// Both fire sizes are OBJTYPE_FIRE (27), and victim and darwin are both OBJTYPE_TWONK (11).
	/// </summary>
	internal const int OBJTYPE_FIRE_SMALL				= OBJTYPE_FIRE;
	internal const int OBJTYPE_VICTIM					= OBJTYPE_TWONK;
	internal const int OBJTYPE_DARWIN					= OBJTYPE_TWONK;
	internal const int OBJTYPE_LIFT						= OBJTYPE_TELEPORTER;
	internal const int OBJTYPE_UNSTABLE					= OBJTYPE_CHEMICALS;
	internal const int OBJTYPE_STICKYBOMB				= OBJTYPE_BOMB_STICKY;

	// Victim subtypes

	internal const int VICTIM_TWONK						= 0;
	/// <summary>
	/// All three victim subtypes have the value 0.
	/// </summary>
	internal const int VICTIM_SCREEB					= 0;
	internal const int VICTIM_FUNZEE					= 0;

	// Switch generator types

	internal const int PADTYPE_ONECLICK					= 0;
	internal const int PADTYPE_TIMED					= 1;
	internal const int PADTYPE_TOGGLE					= 2;
	internal const int PADTYPE_HOLD						= 3;

	// Door subtypes
	
	internal const int DOORTYPE_KEY						= 0;
	internal const int DOORTYPE_SWITCH					= 1;


	//===========================================================
	// EFFECT TYPES
	//===========================================================

	internal const int FX_SMOKE_SIMPLE					= 0;
	/// <summary>
	/// This FX_ set is numbered separately from the effect types that CreateEffect takes further
	/// down: FX_SMOKE_SIMPLE and FX_IMPACT are both 0, and FX_EXPLOSION and FX_CONCRETE are both 3.
	/// </summary>
	internal const int FX_SMOKE_RANDOM					= 1;
	internal const int FX_SMOKE_MULTIPLE				= 2;
	internal const int FX_EXPLOSION						= 3;

	internal const int PART_SPLASH						= 0;
	internal const int PART_BLUEPOWER					= 1;
	internal const int PART_GREENPOWER					= 2;
	internal const int PART_YELLOWPOWER					= 3;
	internal const int PART_GREYFLOAT					= 4;
	internal const int PART_RAIN						= 5;
	internal const int PART_RAIN2						= 6;
	internal const int PART_EXPL						= 7;
	internal const int PART_EXPL2						= 8;
	internal const int PART_BLOOD						= 9;
	internal const int PART_IMPACT						= 10;



	//===========================================================
	// OBJECT STATES
	// (NB: numbers here must correspond to order of objconsts.cs)
	//===========================================================

	internal const int STATE_INACTIVE					= NUM_OBJTYPES - 5;
	/// <summary>
	/// Most states are small fixed numbers. INACTIVE (32), DEAD (30) and DEAD_REMOVAL (31) follow
	/// NUM_OBJTYPES (37) instead, and no state uses 1 or 14.
	/// </summary>
	internal const int STATE_NORMAL						= 0;
	internal const int STATE_DEAD						= NUM_OBJTYPES - 7;
	internal const int STATE_SLEEPING					= 2;
	internal const int STATE_CLIMBING					= 3;
	internal const int STATE_CARRYING					= 4;
	internal const int STATE_AIMING						= 5;
	internal const int STATE_FLYING						= 6;
	internal const int STATE_DROPPED					= 7;
	internal const int STATE_CARRIED					= 8;
	internal const int STATE_RUN_OFF					= 9;
	internal const int STATE_ACTIVATED					= 10;
	internal const int STATE_CHASING					= 11;
	internal const int STATE_ATTACKING					= 12;
	internal const int STATE_EXITING					= 13;
	internal const int STATE_DEAD_REMOVAL				= NUM_OBJTYPES - 6;
	internal const int STATE_COMATOSE					= 15;
	internal const int STATE_AWAKE						= 16;
	internal const int STATE_DEBOUNCE_DROP				= 17;
	internal const int STATE_ACTIVE						= 18;
	internal const int STATE_TELEPORT_FROM				= 19;
	internal const int STATE_TELEPORT_TO				= 20;


	
	//===========================================================
	// SCRIPT COMMANDS --- DO NOT MOVE  ---  WORD CODES KEY **
	//===========================================================

	internal const int SPT_END							= 100;
	/// <summary>
	/// Script command codes start at 100. Codes 132, 133, 142, 143, 149, 150 and 152 have no
	/// constant.
	/// </summary>
	internal const int SPT_JUMP							= 101;
	internal const int SPT_CALL							= 102;
	internal const int SPT_RETURN						= 103;
	internal const int SPT_LOOP							= 104;
	internal const int SPT_ENDLOOP						= 105;
	internal const int SPT_PAUSE						= 106;
	internal const int SPT_WAITKEYPRESS					= 107;
	internal const int SPT_SET_TIMER					= 108;
	internal const int SPT_SCRIPT_MARKER				= 109; // For editor only

	internal const int SPT_TASK							= 110;
	internal const int SPT_REMOVETASK					= 111;
	internal const int SPT_CONDITION					= 112;

	internal const int SPT_WAITFOR						= 113;
	internal const int SPT_WAITEVENT					= 114;
	internal const int SPT_SETSUBTYPE					= 115;
	internal const int SPT_SETSTATE						= 116;
	internal const int SPT_GRP_SETSTATE					= 117;
	internal const int SPT_SETDS						= 118;
	internal const int SPT_GRP_SETDS					= 119;
	internal const int SPT_SETOBJFLAG					= 120;
	internal const int SPT_GRP_SETOBJFLAG				= 121;
	internal const int SPT_CLROBJFLAG					= 122;
	internal const int SPT_GRP_CLROBJFLAG				= 123;
	internal const int SPT_MOVE							= 124;
	internal const int SPT_SETALERTMASK					= 125;
	internal const int SPT_GRP_SETALERTMASK				= 126;
	internal const int SPT_CLRALERTMASK					= 127;
	internal const int SPT_GRP_CLRALERTMASK				= 128;
	internal const int SPT_FINDOBJECT					= 129;
	internal const int SPT_KILL_OBJECT					= 130;
	internal const int SPT_KILL_GROUP					= 131;
	internal const int SPT_SETGAMEFLAG					= 134;
	internal const int SPT_CLRGAMEFLAG					= 135;
	internal const int SPT_MISSION_COMPLETE				= 136;
	internal const int SPT_MISSION_FAILED				= 137;	
	internal const int SPT_SETGAMEMODE					= 138;
	internal const int SPT_SETCAMERAMODE				= 139;
	internal const int SPT_SETCAMERAPOS					= 140;
	internal const int SPT_SHAKE						= 141;
	internal const int SPT_OVERLAY						= 144;
	internal const int SPT_CAPTION						= 145;
	internal const int SPT_OVERLAY_HIGH					= 146;
	internal const int SPT_CAPTION_HIGH					= 147;
	internal const int SPT_COPY_REGION					= 148;
	internal const int SPT_GRP_FAILIFKILLED				= 151;
	internal const int SPT_SET_GOAL						= 153;
	internal const int SPT_REMOVE_GOAL					= 154;
	internal const int SPT_SET_REGION					= 155;
	internal const int SPT_REMOVE_REGION				= 156;
	internal const int SPT_CHECK_REGIONS				= 157;
	internal const int SPT_PLAY							= 158;
	internal const int SPT_SET_DROP_OBJ					= 159;
	internal const int SPT_ALERT						= 160;
	internal const int SPT_GROUP_ALERT					= 161;
	internal const int SPT_AREA_ALERT					= 162;
	internal const int SPT_KILL_ALL_OBJECTS				= 163;
	internal const int SPT_CHECK_TASKS					= 164;
	internal const int SPT_LINK_TO_LAST_OBJ				= 165;
	internal const int SPT_START_ANIM					= 166;
	internal const int SPT_PRELOAD						= 167;
	internal const int SPT_NUM_ROLLBACKS				= 168;
	internal const int SPT_SETOBJTIMER					= 169;
	internal const int SPT_TARGETS						= 170;
	internal const int SPT_NUM_VICTIMS					= 171;
	internal const int SPT_ADD_SCORE					= 172;
	internal const int SPT_SET_GAME_TIME				= 173;
	internal const int SPT_SCROLL_LIMIT					= 174;
	internal const int SPT_SET_WEELINE					= 175;
	internal const int SPT_DISABLE_REAPER				= 176;
	internal const int SPT_ENABLE_REAPER				= 177;






	//===========================================================
	// SCRIPT PARAMETERS
	//===========================================================

	// EventType constants.
	 
	internal const int EVENT_NEVER						= (1 << 0);
	/// <summary>
	/// The event types are single bits from 0 to 8.
	/// </summary>
	internal const int EVENT_TIMER						= (1 << 1);
	internal const int EVENT_IDGROUPKILLED				= (1 << 2);
	internal const int EVENT_READOVERLAY				= (1 << 3);
	internal const int EVENT_VMARKER					= (1 << 4);
	internal const int EVENT_VMARKER_LOW				= (1 << 5);
	internal const int EVENT_CAMERAHALT					= (1 << 6);
	internal const int EVENT_WAITFOR					= (1 << 7);
	internal const int EVENT_KEYPRESS					= (1 << 8);			// Script triggered by key

	// Game mode

	internal const int GMODE_RUNNING					= 0;
	internal const int GMODE_FLYBY						= 1;
	internal const int GMODE_OVERLAY					= 2;
	internal const int GMODE_WON						= 3;
	internal const int GMODE_FAILED						= 4;
	internal const int GMODE_USERQUIT					= 5;

	// Camera Mode

	internal const int CAM_NORMAL						= 0;
	internal const int CAM_SLOW							= 1;
	internal const int CAM_FAST							= 2;
	internal const int CAM_CONSTANT						= 3;
	internal const int CAM_LOOKAROUND					= 4;

	// Headings
	
	internal const int N								= 0;
	/// <summary>
	/// A full turn is 256 units: 64 per quarter, with each diagonal 32 past its quarter. So N is 0,
	/// E 64, S 128 and W 192, and NE at 32 lies halfway between N and E.
	/// </summary>
	internal const int NE								= 0*64 + 32;
	internal const int E								= 1*64 + 0;
	internal const int SE								= 1*64 + 32;
	internal const int S								= 2*64 + 0;
	internal const int SW								= 2*64 + 32;
	internal const int W								= 3*64 + 0;
	internal const int NW								= 3*64 + 32;
	
	// Vibrating(!)

	internal const int VIBRATE_SHORT					= 300;
	internal const int VIBRATE_LONG						= 800;


	// Score values
	
	internal const int TARGET_ROLLBACK_GOLD				= 0;
	/// <summary>
	/// The bronze thresholds use 999999999, far above the gold and silver values.
	/// </summary>
	internal const int TARGET_ROLLBACK_SILVER			= 3;
	internal const int TARGET_ROLLBACK_BRONZE			= 999999999;
	
	internal const int TARGET_TIME_GOLD					= 120;			// 2 minutes
	internal const int TARGET_TIME_SILVER				= 300;			// 5 minutes
	internal const int TARGET_TIME_BRONZE				= 999999999;
	
	internal const int TARGET_POINTS_GOLD				= 1000;
	/// <summary>
	/// The points thresholds fall by halves: 1000, 500, 250.
	/// </summary>
	internal const int TARGET_POINTS_SILVER				= 500;
	internal const int TARGET_POINTS_BRONZE				= 250;
	
	internal const int DEFAULT_TIMELIMIT				= 60;

	internal const int TUT_ALL_FLAGS					= 0;	// ALL Tutorials

	// Tile properties

	internal const int TILEPROP_SOLID					= (1<<0);
	internal const int TILEPROP_DUMMY					= (1<<1);
	internal const int TILEPROP_POLE					= (1<<2);
	internal const int TILEPROP_FLOOR					= (1<<3);
	internal const int TILEPROP_CLIMABLE				= (1<<4);
	internal const int TILEPROP_WOOD					= (1<<5);
	internal const int TILEPROP_GLASS					= (1<<6);
	internal const int TILEPROP_ICE						= (1<<7);
	internal const int TILEPROP_SAFETY					= (1<<8);	
	
	internal const int TILEPROP_TRAMPOLINE				= (1<<9);
	internal const int TILEPROP_BOUNCER					= (1<<10);
	
	internal const int TILEPROP_CRACKABLE				= (1<<11);
	
	internal const int TILEPROP_NOTONMINIMAP			= (1<<12);
	
	/// <summary>
	/// Bit 13 is not assigned to any tile property.
	/// </summary>
	internal const int TILEPROP_OBSCURE1				= (1<<14);
	internal const int TILEPROP_OBSCURE2				= (1<<15);


	//===========================================================
	// LEVEL / PLATFORM
	//===========================================================

	internal const int PLATFORM_TYPE					= 0;
	internal const int PLATFORM_X						= 1;
	/// <summary>
	/// Offsets in a platform record of PLATFORM_DATA_SIZE (7) ints.
	/// </summary>
	internal const int PLATFORM_Y						= 2;
	internal const int PLATFORM_XS						= 3;
	internal const int PLATFORM_YS						= 4;
	internal const int PLATFORM_COUNT					= 5;
	internal const int PLATFORM_TIMER					= 6;

	internal const int PLATFORM_DATA_SIZE				= 7;

	internal const int MAX_NUM_PLATFORMS				= 16;

	internal const int LEV_MAP							= 0;
	internal const int LEV_PATHS						= 1;
	internal const int LEV_TILESET						= 2;
	internal const int LEV_SCRIPT						= 3;
	internal const int LEV_TXT_MSN						= 4;
	internal const int LEV_MAP_XS						= 5;
	internal const int LEV_MAP_YS						= 6;
	internal const int LEV_MAX_XSCROLL					= 7;
	internal const int LEV_MAX_YSCROLL					= 8;
	internal const int LEV_DR							= 9;
	internal const int LEV_DG							= 10;
	internal const int LEV_DB							= 11;
	internal const int LEV_BESTSCORE					= 12;
	internal const int LEV_TYPE							= 13;
	/// <summary>
	/// One past LEV_TYPE (13), which gives 14 level parameters.
	/// </summary>
	internal const int NUM_LEV_PARAMS					= 14;

	internal const int LEVTYPE_OBJECTIVE				= 0;
	internal const int LEVTYPE_MISSION					= 1;
	internal const int LEVTYPE_CUTSCENE					= 2;
	
	
	//===========================================================
	// Game flags
	//===========================================================
	
	internal const int GFLAG_PAUSED						= (1<<0);
	internal const int GFLAG_DISABLE_PLAYER				= (1<<1);
	internal const int GFLAG_DISABLE_EVERYTHING			= (1<<2);
	internal const int GFLAG_PLAYER_SEEN				= (1<<3);
	internal const int GFLAG_SHAKE_SCREEN				= (1<<4);
	internal const int GFLAG_DARWIN_EXITING				= (1<<5);
	internal const int GFLAG_DISABLE_THROWING			= (1<<6);
	internal const int GFLAG_DISABLE_AIMING				= (1<<7);
	internal const int GFLAG_DISABLE_AIM_EXITING		= (1<<8);
	internal const int GFLAG_DISABLE_AIM_UPDOWN			= (1<<9);
	internal const int GFLAG_DISABLE_ROLLBACK			= (1<<10);
	internal const int GFLAG_KILL_STENOGRAPHER			= (1<<11);
	internal const int GFLAG_REWIND_TUTORIAL			= (1<<12);
	internal const int GFLAG_CUTSCENE_MODE				= (1<<14);
	/// <summary>
	/// -(1 &lt;&lt; 15) is -32768, which in two's complement sets bit 15 and every bit above it. It
	/// stays clear of the flags above, which stop at bit 14, and makes any flag word that holds it
	/// negative.
	/// </summary>
	internal const int GFLAG_SCRIPT_ERROR				= -(1<<15);


	// Quit types
	
	internal const int QUITYPE_NONE						= 0;
	internal const int QUITYPE_DIED						= 1;
	internal const int QUITYPE_WON						= 2;
	internal const int QUITYPE_COMPLETE					= 3;
	internal const int QUITYPE_FIREMAN_DIED				= 4;
	internal const int QUITYPE_VICTIM_DIED				= 5;


	//===========================================================
	// TASKS
	//===========================================================

	internal const int MAX_NUM_TASKS					= 9;		// Max task definitions per object

	/// <summary>
	/// Offsets in a task record of NUM_TASKVARS (12) ints: three header fields, then group, message
	/// and all fields for three conditions at 3, 6 and 9.
	/// </summary>
	internal const int TASK_NUM_CONDITIONS				= 0;
	internal const int TASK_CALL						= 1;
	internal const int TASK_FRAG						= 2;
	internal const int TASK_1_GROUP						= 3;
	internal const int TASK_1_MSG						= 4;
	internal const int TASK_1_ALL						= 5;
	internal const int TASK_2_GROUP						= 6;
	internal const int TASK_2_MSG						= 7;
	internal const int TASK_2_ALL						= 8;
	internal const int TASK_3_GROUP						= 9;
	internal const int TASK_3_MSG						= 10;
	internal const int TASK_3_ALL						= 11;
	internal const int NUM_TASKVARS						= 12;
	
	internal const int TASKDEF_JUMP						= 0;
	internal const int TASKDEF_CALL						= 1;
	
	internal const int TASKDEF_ANY						= 0;
	internal const int TASKDEF_ALL						= 1;
	
	internal const int MSGTYPE_ANY						= 0;
	internal const int MSGTYPE_ALL						= 1;
	
	internal const int MSG_NONE							= 0;
	
	internal const int MSG_DEATH						= (1<<0);	//  0x00000001
	internal const int MSG_OBJ_PICKED_UP				= (1<<3);	//  0x00000008 
	internal const int MSG_OBJ_DROPPED					= (1<<4);	//  0x00000010
	internal const int MSG_REGION0						= (1<<8);	//  0x000000100
	internal const int MSG_REGION1						= (1<<9);	//  0x000000200
	internal const int MSG_REGION2						= (1<<10);	//  0x000000400
	/// <summary>
	/// Same -32768 pattern as GFLAG_SCRIPT_ERROR: bit 15 and everything above it, clear of every
	/// other MSG bit.
	/// </summary>
	internal const int MSG_OUT_OF_TIME					= -(1<<15);
	
	/// <summary>
	/// Message bits are split between the two lists: 0, 3, 4 and 8 to 10 above, and 1, 2, 5 to 7
	/// and 11 to 14 here. No bit is assigned twice.
	/// </summary>
	internal const int MSG_CONTROL_FOCUS				= (1<<1);	//  0x00000002
	internal const int MSG_PICKUP_DARWIN				= (1<<2);	//  0x00000004
	internal const int MSG_ENTER_AIM_MODE				= (1<<5);	//  0x00000020
	internal const int MSG_DARWIN_EXIT					= (1<<6);	//  0x00000040
	internal const int MSG_CONTROL_SPECIAL				= (1<<7);	//  0x00000080
	internal const int MSG_ROLLBACK_OCCURS				= (1<<11);	//  0x00000800
	
	internal const int MSG_DARWIN_THROWN				= (1<<12);	//  0x00001000
	internal const int MSG_DARWIN_KILLED				= (1<<13);	//  0x00002000
	
	internal const int MSG_OBJ_THROWN					= (1<<14);	//  0x00004000
	
	
	//===========================================================
	// PATHS
	//===========================================================

	internal const int NODE_NORMAL						= 0;
	internal const int NODE_EXITPATH					= (1<<0);		// Remove objects when they follow this path
	internal const int NODE_PINGPONG					= (1<<1);		// Switch between forwards and backwards (very occasional use)
	internal const int NODE_MESSAGE						= (1<<2);
	internal const int NODE_EVENT1						= (1<<3);
	internal const int NODE_EVENT2						= (1<<4);
	internal const int NODE_EVENT3						= (1<<5);
	internal const int NODE_EVENT4						= (1<<6);
	internal const int NODE_EVENT5						= (1<<7);
	/// <summary>
	/// 0xF8 covers bits 3 to 7, exactly NODE_EVENT1 to NODE_EVENT5.
	/// </summary>
	internal const int NODE_ALL_EVENTS					= 0xF8;
	/// <summary>
	/// 0x14 covers bits 2 and 4, which are NODE_MESSAGE and NODE_EVENT2.
	/// </summary>
	internal const int NODE_FLAG_REMAP					= 0x14;

	internal const int MAX_NUM_PATHS					= 16;
	internal const int MAX_NUM_NODES					= 24;
	internal const int MAX_NUM_NETNODES					= 50;


	internal const int NODE_X							= 0;
	internal const int NODE_Y							= 1;
	internal const int NODE_FLAGS						= 2;
	/// <summary>
	/// Offsets in a path node record of three ints.
	/// </summary>
	internal const int NUM_NODE_PARAMS					= 3;

	// Scroll effects


	internal const int PARALLAX_SCALE					= 384;

	// Menus
				
	internal const int SCROLL_BAR_COL					= 0xFFFFFF;

	internal const int MENU_AUTO_SCROLL					= 12;
	
	// RLE
	
	internal const int NUM_RLE_CHANNELS					= 3;


	//===========================================================
	// MAGIC NUMBERS
	//===========================================================

	internal const int GFXCOORDSHIFT					= 8;	// tentacles.usedPixelShift

	/// <summary>
	/// TILE_SIZE 16 equals 1 &lt;&lt; TILE_SHIFT, and TILE_MASK 15 keeps the position within a
	/// tile, so these three change together.
	/// </summary>
	internal const int TILE_SIZE						= 16;
	internal const int TILE_SHIFT						= 4;
	
	internal const int ICON_BUTTON_W					= 43;
	internal const int ICON_BUTTON_H					= 25;
	internal const int ICON_BUTTON_EDGE					= 4;
	
	internal const int TILE_MASK						= TILE_SIZE-1;
	internal const int MINIMAP_SIZE						= 8;
	/// <summary>
	/// 12 = MANTISSA (8) + TILE_SHIFT (4), so a fixed-point coordinate &gt;&gt; 12 gives a tile
	/// index. Example: 20480 &gt;&gt; 12 = 5, which is pixel 80 and tile 5.
	/// </summary>
	internal const int COORD2TILE						= 12;
	internal const int SCRIPTCOORDSHIFT					= 8;	// Conversion for script coordinates

	/// <summary>
	/// In the 8-fractional-bit units used elsewhere, 20224 is 79 pixels, just under 5 tiles.
	/// </summary>
	internal const int DEATH_DROP						= 20224;	// How far to fall before death is assumed

	// Array sizes
	
	internal const int MAP_MAX_X_SIZE					= 56;
	internal const int MAP_MAX_Y_SIZE					= 40;
	internal const int BGD_MAX_X_SIZE					= 32;
	internal const int BGD_MAX_Y_SIZE					= 32;
	
	/// <summary>
	/// 320 * 240 = 76800.
	/// </summary>
	internal const int INACTIVE_BORDER					= 320 * 240;		// If border is not visible
	internal const int MAX_MOVEMENT						= 2048;

	internal const int MAX_NUM_OBJS						= 64;				// Max number of objects per level - COST FOR EVERY EXTRA
	internal const int MAX_NUM_BUCKETS					= 24;				// Collision detection buckets - 2 per square
	
	/// <summary>
	/// Both are computed from NUM_OBJTYPES: 37 - 16 = 21 and 37 - 15 = 22, both below
	/// MAX_NUM_BUCKETS (24).
	/// </summary>
	internal const int BUCKET_SMOKE						= NUM_OBJTYPES - 16;
	internal const int BUCKET_DEATHDROP					= NUM_OBJTYPES - 15;
	
	internal const int BUCKET_SHIFT						= 2;
	/// <summary>
	/// BUCKET_MASK 3 equals (1 &lt;&lt; BUCKET_SHIFT) - 1.
	/// </summary>
	internal const int BUCKET_MASK						= 3;
	
	internal const int NUM_TILES						= 208;

	internal const int MAX_NUM_WORDWRAPS				= 3;

	internal const int MAX_CAM_SPEED					= 32;
	internal const int MAX_CAM_ACCEL					= 4;

	internal const int CARRY_HEIGHT_DARWIN				= 5120;
	internal const int CARRY_OFFSET_DARWIN				= 0;
		
	internal const int CARRY_HEIGHT_OBJ					= 3328;
	internal const int CARRY_OFFSET_OBJ					= 768;

	internal const int CARRY_SNAP						= 768;
	
	/// <summary>
	/// 0 &lt;&lt; COORD2TILE is simply 0.
	/// </summary>
	internal const int THROW_HEIGHT						= 0 << COORD2TILE;
	/// <summary>
	/// 3 * 1024 = 3072.
	/// </summary>
	internal const int THROW_OFFSET						= 3 * 1024;

	internal const int MAX_NUM_ROLLBACKS				= 5;
	internal const int SIZE_ROLLBACK_BUFFERS			= 2048;
	internal const int DONT_CATCH_TIME					= 40;

	internal const int CAMSPEED							= 4;			// Pixels per tick

	internal const int SCRIPT_STACK_SIZE				= 8;			// Size of script's return address stack (very occasional use)
	internal const int SCRIPT_JUMPQUEUE_SIZE			= 16;

	internal const int MAX_NUM_GROUPS					= 16;			// Maximum number of groups in a level
	internal const int MAX_NUM_GOALS					= 3;			// Goals for level completion (i.e. not number of victims to save)
	internal const int MAX_NUM_REGIONS					= 3;			// Maximum number of invisible boxes to check

	internal const int MAX_NUM_COL_LOOPS				= 10;

	internal const int SHAKE_VAL						= 2;

	internal const int BLAST_RANGE						= 1000;
	/// <summary>
	/// 1000 &lt;&lt; 2 = 4000, four times BLAST_RANGE.
	/// </summary>
	internal const int BLAST_DAMAGE						= (BLAST_RANGE << 2);

	internal const int MINI_SCROLL_SPEED				= 2;
	internal const int LOOK_SCROLL_SPEED				= 4;

	internal const int NUM_STAT_LINES					= 7;

	internal const int STAMP_ANIM_LENGTH				= 8;			// must be 8 at present
	//===========================================================
	// TILE FLAGS
	//===========================================================

	
	internal const int REPLACE_BLOCK					= 0;
	
	internal const int CRUMBLE_TIME						= 16;
	internal const int BLOCK_FALL_TIME					= 20;
	internal const int RUNOFF_TIME_1					= 7;			// Depending on whether the fireman is going too fast
	internal const int RUNOFF_TIME_2					= 16;
	
	internal const int COLLISION_BLOCK					= 31;			// What is collidable on the init grid
	
	internal const int PAD_RESET_TIME					= 32;


	internal const int DONT_CLIMB_TIME					= 6;


	// Caption types

	internal const int OVERLAY_PAUSETIME				= 500;
	
	internal const int CAPTION_HIGH						= 0x01;
	internal const int CAPTION_MIDSCREEN				= 0x02;
	internal const int CAPTION_LOW						= 0x04;
	internal const int CAPTION_PANEL					= 0x08;
	internal const int CAPTION_CONTINUE					= 0x10;

	// Bonus events

	internal const int BONUS_MINE_SCORE					= 500;
	internal const int BONUS_COIN_SCORE					= 50;
	/// <summary>
	/// 50 / 5 = 10.
	/// </summary>
	internal const int BONUS_COIN_INCREMENT				= BONUS_COIN_SCORE / 5;

	// Test level macros

	internal const int NUM_TEST_LEVELS					= 16;

	// Rewind tutorials and trajectory

	internal const int NUM_REWIND_TUTORIALS				= 4;

	internal const int TRAJECTORY_MAX					= 80;
	internal const int TRAJECTORY_EXTRA					= 48;
	internal const int TRAJECTORY_SPEED					= 2;

	// Physics constants

	internal const int GRAVITY							= 128;
	/// <summary>
	/// JUMP_SPEED is negative, the opposite sign to GRAVITY, which pushes FX_SY toward positive
	/// values.
	/// </summary>
	internal const int JUMP_SPEED						= -768;
	internal const int FIREMAN_WALK_SPEED				= 1024;
	internal const int FIREMAN_WALK_ACCEL				= 128;
	internal const int FIREMAN_WALK_DECEL				= 256;
	internal const int VICTIM_WALK_SPEED				= 256;
	internal const int FUNZEE_CLIMB_SPEED				= 512;
	internal const int ROBOT_PATROL_SPEED				= 256;
	internal const int ROBOT_ATTACK_SPEED				= 768;
	internal const int HAZARD_SURGE_SPEED				= 512;
	internal const int PILLOW_THRESHOLD_SPEED			= 1280;
	internal const int PILLOW_REFLECT_SPEED				= 768;
	internal const int MAX_Y_SPEED						= 3840;
	
	internal const int COLLISION_WIDTH					= 1024;

	internal const int DEATH_SPEED						= 2000;
	internal const int EXTINGUISHER_RANGE_SQR			= 2000;
	
	internal const int ARROW_TIME						= 16;
	
	internal const int MIN_THROW_ANGLE					= 0;
	internal const int MAX_THROW_ANGLE					= 96;

	internal const int QUIT_TIME						= 83;

	// Throwing constants

	internal const int THROW_OK							= 0;
	/// <summary>
	/// LANDED (1) and CAUGHT (4) are single bits, and ACTION_EVENT 0x5 is both of them together.
	/// STUCK_WALL 6 includes the CAUGHT bit, BURNED 9 includes the LANDED bit, and FELL_TOO_FAR 8
	/// is a single bit.
	/// </summary>
	internal const int THROW_LANDED						= (1<<0);
	internal const int THROW_CAUGHT						= (1<<2);
	internal const int THROW_ACTION_EVENT				= 0x5;
	internal const int THROW_STUCK_WALL					= 6;
	internal const int THROW_FELL_TOO_FAR				= 8;
	internal const int THROW_BURNED						= 9;

	// Fireman height - so disappears into holes he can't get down
	// 20 = 1.25 tiles

	internal const int FIREMAN_HEIGHT					= 20;

	// Animation types

	internal const int ANIM_NONE						= 0;
	/// <summary>
	/// Curve codes for CalcAnimPos, which reads style &amp; 15. ANIM_REVERSE (16) is a separate bit
	/// ORed on top.
	/// </summary>
	internal const int ANIM_LINEAR						= 1;
	internal const int ANIM_ACCEL						= 2;
	internal const int ANIM_DECEL						= 3;
	internal const int ANIM_SMOOTH						= 4;
	internal const int ANIM_REVERSE						= 16;

	//===========================================================
	// Text ID's
	//===========================================================

	public const int TXT_LANGUAGE						= 0;

	public const int TXT_SELECT							= 1;
	public const int TXT_EXIT							= 2;
	public const int TXT_BACK							= 3;
	public const int TXT_CONTINUE						= 4;
	public const int TXT_RETRY							= 5;
	public const int TXT_BUY							= 6;
	public const int TXT_NO								= 7;
	public const int TXT_YES							= 8;
	public const int TXT_PAUSE							= 9;
	public const int TXT_AIM							= 10;
	public const int TXT_CANCEL_AIM						= 11;
	public const int TXT_THROW							= 12;

	public const int TXT_LOADING						= 13;
	public const int TXT_GAMESUSPENDED					= 14;
	public const int TXT_DEMO							= 15;
	
	// Menu

	public const int TXT_MAIN_MENU						= 16;
	public const int TXT_PLAY							= 17;
	public const int TXT_PROFILE						= 18;
	public const int TXT_OPTIONS						= 19;
	public const int TXT_HELP							= 20;
	public const int TXT_ROLLBACK						= 21;
	public const int TXT_RESTART						= 22;
	public const int TXT_QUIT_ISLAND					= 23;
	public const int TXT_QUIT_MENU						= 24;
	public const int TXT_ABOUT							= 25;
	public const int TXT_BUYMORE						= 26;
	public const int TXT_BUYGAME						= 27;
	public const int TXT_EXIT_GAME						= 28;
	public const int TXT_SOUNDS							= 29;
	public const int TXT_ENABLE_SOUND					= 30;
	public const int TXT_SOUND_ON						= 31;
	public const int TXT_SOUND_OFF						= 32;
	public const int TXT_ENABLE_VIBRATION				= 33;
	public const int TXT_VIBRATION_ON					= 34;
	public const int TXT_VIBRATION_OFF					= 35;
	public const int TXT_CONFIRM_RESET					= 36;
	public const int TXT_CONFIRMEXIT					= 37;
	public const int TXT_GAME_WAS_RESET					= 38;
	public const int TXT_ARE_YOU_SURE					= 39;

	public const int TXT_CON_BUYMORE					= 40;
	public const int TXT_DEMO_MESSAGE					= 41;
	public const int TXT_DEMO_MESSAGE2					= 42;

	public const int TXT_ABOUT_TEXT						= 43;
	public const int TXT_CREDITS_TEXT					= 44;
	public const int TXT_ABOUT_URL						= 45;

	public const int TXT_TUTORIAL						= 46;
	public const int TXT_VIBRATION						= 47;
	public const int TXT_DIFFICULTY						= 48;
	public const int TXT_RESET							= 49;
	public const int TXT_CREDITS						= 50;
	
	// Help
	
	public const int TXT_HTITLE_0						= 51;
	public const int TXT_HTITLE_1						= 52;
	public const int TXT_HTITLE_2						= 53;
	public const int TXT_HTITLE_3						= 54;
	public const int TXT_HTITLE_4						= 55;
	public const int TXT_HTITLE_5						= 56;
	public const int TXT_HTITLE_6						= 57;
	public const int TXT_HELP_0							= 58;
	public const int TXT_HELP_1							= 59;
	public const int TXT_HELP_2							= 60;
	public const int TXT_HELP_2_MORE					= 61;
	public const int TXT_HELP_2_FULL					= 62;
	public const int TXT_HELP_2_END						= 63;
	public const int TXT_HELP_3							= 64;
	public const int TXT_HELP_4							= 65;
	public const int TXT_HELP_5							= 66;
	public const int TXT_HELP_6							= 67;
	public const int TXT_HELP_6B						= 68;


	public const int TXT_FIGHT							= 69;
	public const int TXT_DISTRICT_LOCKED				= 70;
	public const int TXT_DISTRICT_LOCKED_DEMO			= 71;
	public const int TXT_CONGRATULATIONS				= 72;
	public const int TXT_CONGRATS_2						= 73;
	public const int TXT_DARWINS_LEFT_1					= 74;
	public const int TXT_DARWINS_LEFT_X					= 75;
	public const int TXT_TUTORIAL_COMPLETE				= 76;
	public const int TXT_MISSION_COMPLETE				= 77;
	public const int TXT_TIME_UP						= 78;
	public const int TXT_LEVEL_FAILED					= 79;
	public const int TXT_ROLLBACKSUSED					= 80;
	public const int TXT_TIME_TAKEN						= 81;
	public const int TXT_POINTS_SCORED					= 82;
	public const int TXT_WON_ROSETTE					= 83;
	public const int TXT_WON_BRONZE						= 84;
	public const int TXT_WON_SILVER						= 85;
	public const int TXT_WON_GOLD						= 86;
	public const int TXT_REWIND_SECONDS					= 87;
	public const int TXT_REWIND_NOW						= 88;

	// Level names
		
	public const int TXT_LEVEL							= 89;
	public const int TXT_DISTRICT_TRAINING				= 90;
	public const int TXT_DISTRICT_PIMLICO				= 91;
	public const int TXT_DISTRICT_RESEARCH				= 92;
	public const int TXT_DISTRICT_ARMY					= 93;
	public const int TXT_DISTRICT_BLIMPY				= 94;
	public const int TXT_DISTRICT_DEATHTRAP				= 95;
	public const int TXT_TRAINING_00					= 96;

	// Other messages
	
	public const int TXT_TRAINING_01					= 97;
	public const int TXT_TRAINING_02					= 98;
	public const int TXT_TRAINING_03					= 99;
	public const int TXT_TRAINING_04					= (100);
	public const int TXT_TRAINING_05					= (101);
	public const int TXT_TRAINING_06					= (102);
	public const int TXT_TRAINING_07					= 103;
	public const int TXT_TRAINING_08					= (104);
	public const int TXT_TRAINING_09					= (105);
	public const int TXT_PIMLICO_01						= (106);
	public const int TXT_PIMLICO_02						= (107);
	public const int TXT_PIMLICO_03						= (108);
	public const int TXT_PIMLICO_04						= (109);
	public const int TXT_PIMLICO_05						= (110);
	public const int TXT_PIMLICO_06						= (111);
	public const int TXT_PIMLICO_07						= (112);
	public const int TXT_PIMLICO_08						= (113);
	public const int TXT_PIMLICO_09						= (114);
	public const int TXT_PIMLICO_10						= 115;
	public const int TXT_PIMLICO_11						= (116);
	public const int TXT_PIMLICO_12						= (117);
	public const int TXT_RESEARCH_01					= (118);
	public const int TXT_RESEARCH_02					= (119);
	public const int TXT_RESEARCH_03					= (120);
	public const int TXT_RESEARCH_04					= 121;
	public const int TXT_RESEARCH_05					= 122;
	public const int TXT_RESEARCH_06					= (123);
	public const int TXT_RESEARCH_07					= (124);
	public const int TXT_RESEARCH_08					= (125);
	public const int TXT_RESEARCH_09					= 126;
	public const int TXT_RESEARCH_10					= (127);
	public const int TXT_ARMY_01						= (128);
	public const int TXT_ARMY_02						= (129);
	public const int TXT_ARMY_03						= (130);
	public const int TXT_ARMY_04						= (131);
	public const int TXT_ARMY_05						= (132);
	public const int TXT_ARMY_06						= 133;
	public const int TXT_ARMY_07						= 134;
	public const int TXT_ARMY_08						= 135;
	public const int TXT_ARMY_09						= (136);
	public const int TXT_ARMY_10						= (137);
	public const int TXT_ARMY_11						= 138;
	public const int TXT_BLIMPY_01						= (139);
	public const int TXT_BLIMPY_02						= (140);
	public const int TXT_BLIMPY_03						= 141;
	public const int TXT_BLIMPY_04						= (142);
	public const int TXT_BLIMPY_05						= (143);
	public const int TXT_BLIMPY_06						= (144);
	public const int TXT_BLIMPY_07						= 145;
	public const int TXT_BLIMPY_08						= (146);
	public const int TXT_BLIMPY_09						= 147;
	public const int TXT_DEATHTRAP_01					= 148;
	public const int TXT_DEATHTRAP_02					= (149);
	public const int TXT_DEATHTRAP_03					= (150);
	public const int TXT_DEATHTRAP_04					= 151;
	public const int TXT_DEATHTRAP_05					= (152);
	public const int TXT_DEATHTRAP_06					= (153);
	public const int TXT_DEATHTRAP_07					= 154;
	public const int TXT_DEATHTRAP_08					= (155);
	public const int TXT_DEATHTRAP_09					= (156);
	public const int TXT_DEATHTRAP_10					= 157;
	public const int TXT_DEATHTRAP_11					= 158;
	public const int TXT_DEATHTRAP_12					= (159);
	public const int TXT_DEATHTRAP_13					= (160);

	// Babble
	
	public const int TXT_PRESS_0						= 161;
	public const int TXT_PRESS_RSK						= (162);
	public const int TXT_PRESS_HASH						= (163);
	public const int TXT_HOY							= (164);
	public const int TXT_NNGH							= (165);
	public const int TXT_GOTCHA							= (166);
	public const int TXT_CRABCAKES						= (167);
	public const int TXT_WOO							= (168);

	public const int TXT_MSN_1_1_TIP_00					= 169;
	public const int TXT_MSN_1_1_TIP_00A				= 170;
	public const int TXT_MSN_1_1_TIP_01					= 171;
	public const int TXT_MSN_1_1_TIP_02					= 172;
	public const int TXT_MSN_1_1_TIP_03					= 173;
	public const int TXT_MSN_1_1_TIP_04A				= 174;
	public const int TXT_MSN_1_1_TIP_04B				= 175;
	public const int TXT_MSN_1_1_TIP_04C				= 176;
	public const int TXT_MSN_1_1_TIP_04D				= 177;
	public const int TXT_MSN_1_1_TIP_05					= 178;
	public const int TXT_MSN_1_1_TIP_05B				= 179;
	public const int TXT_MSN_1_1_TIP_05A				= 180;
	public const int TXT_MSN_1_1_TIP_06					= 181;
	public const int TXT_MSN_1_1_TIP_06A				= 182;
	public const int TXT_MSN_1_1_TIP_06B				= 183;
	public const int TXT_MSN_1_1_TIP_07					= 184;
	public const int TXT_MSN_1_1_TIP_07B				= 185;
	public const int TXT_MSN_1_1_TIP_07C				= 186;
	public const int TXT_MSN_1_1_TIP_08					= 187;
	public const int TXT_MSN_1_1_TIP_08A				= 188;
	public const int TXT_MSN_1_1_TIP_09					= 189;
	public const int TXT_MSN_1_1_TIP_09A				= 190;
	public const int TXT_MSN_1_1_TIP_10					= 191;
	public const int TXT_MSN_1_1_TIP_11					= 192;
	public const int TXT_MSN_1_1_TIP_12					= 193;
	public const int TXT_MSN_1_1_TIP_13					= 194;
	public const int TXT_MSN_1_1_TIP_13A				= 195;
	public const int TXT_MSN_1_2_TIP_00					= 196;
	public const int TXT_MSN_1_3_TIP_00					= 197;
	public const int TXT_MSN_1_3_TIP_01					= 198;
	public const int TXT_MSN_1_3_TIP_02					= 199;
	public const int TXT_MSN_1_3_TIP_03					= 200;
	public const int TXT_MSN_1_3_TIP_04					= 201;
	public const int TXT_MSN_1_5_TIP_00					= 202;
	public const int TXT_MSN_1_5_TIP_01					= 203;
	public const int TXT_MSN_1_5_TIP_02					= 204;
	public const int TXT_MSN_1_5_TIP_03					= 205;
	public const int TXT_MSN_1_5_TIP_04					= 206;
	public const int TXT_MSN_1_5_TIP_05					= 207;
	public const int TXT_MSN_1_5_TIP_06					= 208;
	public const int TXT_MSN_2_1_TIP_00					= 209;
	public const int TXT_MSN_2_1_TIP_01					= 210;
	public const int TXT_MSN_2_1_TIP_02					= 211;
	public const int TXT_MSN_2_1_TIP_03					= 212;
	public const int TXT_MSN_2_1_TIP_04					= 213;
	public const int TXT_MSN_2_1_TIP_05					= 214;
	public const int TXT_MSN_2_3_TIP_00					= 215;
	public const int TXT_MSN_2_3_TIP_01					= 216;
	public const int TXT_MSN_2_3_TIP_02					= 217;
	public const int TXT_MSN_2_3_TIP_03					= 218;
	public const int TXT_MSN_2_3_TIP_04					= 219;
	public const int TXT_MSN_2_3_TIP_05					= 220;
	public const int TXT_MSN_2_7_TIP_00					= 221;
	public const int TXT_MSN_2_7_TIP_00A				= 222;
	public const int TXT_MSN_2_7_TIP_01					= 223;
	public const int TXT_MSN_2_7_TIP_01A				= 224;
	public const int TXT_MSN_2_7_TIP_02					= 225;
	public const int TXT_MSN_3_1_TIP_00					= 226;
	public const int TXT_MSN_3_1_TIP_01					= 227;
	public const int TXT_MSN_3_1_TIP_02					= 228;
	public const int TXT_MSN_3_1_TIP_03					= 229;
	public const int TXT_MSN_3_1_TIP_04					= 230;
	public const int TXT_MSN_3_1_TIP_05					= 231;
	public const int TXT_MSN_3_1_TIP_06					= 232;
	public const int TXT_MSN_3_2_TIP_00					= 233;
	public const int TXT_MSN_3_2_TIP_01					= 234;
	public const int TXT_MSN_3_2_TIP_02					= 235;
	public const int TXT_MSN_3_2_TIP_03					= 236;
	public const int TXT_MSN_3_2_TIP_04					= 237;
	public const int TXT_MSN_3_2_TIP_05					= 238;
	public const int TXT_MSN_3_2_TIP_06					= 239;
	public const int TXT_MSN_3_2_TIP_07					= 240;
	public const int TXT_MSN_3_2_TIP_08					= 241;
	public const int TXT_MSN_3_2_TIP_09					= 242;
	public const int TXT_MSN_3_2_TIP_10					= 243;
	public const int TXT_MSN_3_2_TIP_11					= 244;
	public const int TXT_MSN_3_2_TIP_12					= 245;
	public const int TXT_MSN_3_2_TIP_13					= 246;
	public const int TXT_MSN_3_5_TIP_00					= 247;
	public const int TXT_MSN_3_5_TIP_01					= 248;
	public const int TXT_MSN_3_5_TIP_02					= 249;
	public const int TXT_MSN_3_5_TIP_03					= 250;
	public const int TXT_MSN_3_5_TIP_04					= 251;
	public const int TXT_MSN_3_5_TIP_05					= 252;
	public const int TXT_MSN_3_5_TIP_07					= 253;
	public const int TXT_MSN_3_5_TIP_08					= 254;
	public const int TXT_MSN_3_5_TIP_09					= 255;
	public const int TXT_MSN_4_1_TIP_00					= 256;
	public const int TXT_MSN_4_1_TIP_01					= 257;
	public const int TXT_MSN_4_1_TIP_02					= 258;
	public const int TXT_MSN_4_1_TIP_03					= 259;
	public const int TXT_MSN_4_1_TIP_04					= 260;
	public const int TXT_MSN_4_1_TIP_05					= 261;
	public const int TXT_MSN_4_1_TIP_06					= 262;
	public const int TXT_MSN_4_1_TIP_07					= 263;
	public const int TXT_MSN_4_1_TIP_08					= 264;
	public const int TXT_MSN_4_1_TIP_09					= 265;
	public const int TXT_MSN_4_1_TIP_10					= 266;
	public const int TXT_MSN_4_1_TIP_11					= 267;
	public const int TXT_MSN_4_1_TIP_12					= 268;
	public const int TXT_MSN_4_1_TIP_13					= 269;
	public const int TXT_MSN_4_1_TIP_14					= 270;
	public const int TXT_MSN_4_1_TIP_15					= 271;
	public const int TXT_MSN_4_1_TIP_16					= 272;
	public const int TXT_MSN_5_1_TIP_00					= 273;
	public const int TXT_MSN_5_1_TIP_01					= 274;
	public const int TXT_MSN_5_1_TIP_02					= 275;
	public const int TXT_MSN_5_3_TIP_00					= 276;
	public const int TXT_MSN_5_3_TIP_00B				= 277;
	public const int TXT_MSN_5_3_TIP_01					= 278;
	public const int TXT_MSN_5_3_TIP_02					= 279;
	public const int TXT_MSN_5_3_TIP_03					= 280;
	public const int TXT_MSN_5_3_TIP_04					= 281;
	public const int TXT_TUTOR_CONTROLS_00				= 282;
	public const int TXT_TUTOR_CONTROLS_01				= 283;
	public const int TXT_TUTOR_CONTROLS_02				= 284;
	public const int TXT_TUTOR_CONTROLS_03				= 285;
	public const int TXT_TUTOR_CONTROLS_04				= 286;
	public const int TXT_TUTOR_CONTROLS_05				= 287;
	public const int TXT_TUTOR_CONTROLS_06				= 288;
	public const int TXT_TUTOR_CONTROLS_07				= 289;
	public const int TXT_TUTOR_CONTROLS_08				= 290;
	public const int TXT_TUTOR_CONTROLS_09				= 291;
	public const int TXT_TUTOR_CONTROLS_10				= 292;
	public const int TXT_TUTOR_CONTROLS_11				= 293;
	public const int TXT_TUTOR_CONTROLS_12				= 294;
	public const int TXT_TUTOR_CONTROLS_13				= 295;
	public const int TXT_TUTOR_CONTROLS_14				= 296;
	public const int TXT_TUTOR_CONTROLS_15				= 297;
	public const int TXT_TUTOR_CONTROLS_16				= 298;
	public const int TXT_TUTOR_CONTROLS_17				= 299;
	public const int TXT_TUTOR_CONTROLS_18				= 300;
	public const int TXT_TUTOR_CONTROLS_19				= 301;
	public const int TXT_TUTOR_CONTROLS_20				= 302;
	public const int TXT_TUTOR_CONTROLS_21				= 303;
	public const int TXT_TUTOR_CONTROLS_22				= 304;
	public const int TXT_TUTOR_CONTROLS_23				= 305;
	public const int TXT_TUTOR_CONTROLS_24				= 306;
	public const int TXT_TUTOR_CONTROLS_25				= 307;
	public const int TXT_TUTOR_REWIND_1					= 308;
	public const int TXT_TUTOR_REWIND_2					= 309;
	public const int TXT_TUTOR_REWIND_3					= 310;
	public const int TXT_TUTOR_REWIND_4					= 311;
	public const int TXT_MSN_5_9_TIP_00					= 312;
	public const int TXT_MSN_5_9_TIP_01					= 313;
	public const int TXT_MSN_5_9_TIP_02					= 314;
	public const int TXT_MSN_5_9_TIP_03					= 315;
	public const int TXT_MSN_5_9_TIP_04					= 316;
	public const int TXT_MSN_1_8_TIP_00					= 317;
	public const int TXT_MSN_1_8_TIP_01					= 318;
	public const int TXT_MSN_1_8_TIP_02					= 319;
	public const int TXT_MSN_1_8_TIP_03					= 320;
	public const int TXT_MSN_2_12_TIP_00				= 321;
	public const int TXT_MSN_2_12_TIP_01				= 322;
	public const int TXT_MSN_3_10_TIP_00				= 323;
	public const int TXT_MSN_4_11_TIP_00				= 324;
	public const int TXT_MSN_4_11_TIP_01				= 325;
	public const int TXT_MSN_6_13_TIP_00				= 326;
	public const int TXT_MSN_6_13_TIP_01				= 327;
	public const int TXT_PANIC_42_01					= 328;
	public const int TXT_PANIC_42_02					= 329;
	public const int TXT_PANIC_42_02b					= 330;
	public const int TXT_PANIC_42_03					= 331;
	public const int TXT_PANIC_39_01					= 332;
	public const int TXT_PANIC_39_02					= 333;
	public const int TXT_PANIC_39_03					= 334;
	public const int TXT_PANIC_70_02					= 335;
	public const int TXT_PANIC_53_02					= 336;
	public const int TXT_PANIC_22_01					= 337;
	public const int TXT_PANIC_22_02					= 338;
	public const int TXT_PANIC_22_02b					= 339;
	public const int TXT_PANIC_22_03					= 340;
	public const int TXT_DANGER_WARNING_01				= 341;
	public const int TXT_DANGER_WARNING_02				= 342;
	public const int TXT_LEGALS_INTRO					= 343;
	public const int TXT_MSN_1_1_TIP_08B				= 344;
	public const int TXT_MSN_1_1_TIP_08C				= 345;
	public const int TXT_TUTOR_CONTROLS_15a				= 346;


	public const int TXT_UNLOCK_LEVELS					= 347;
	public const int TXT_UNLOCK_DISTRICT				= 348;

	public const int TXT_LEVEND_ALREADYROSETTE			= 349;
	public const int TXT_LEVEND_ALREADYBRONZE			= 350;
	public const int TXT_LEVEND_ALREADYSILVER			= 351;
	public const int TXT_LEVEND_ALREADYGOLD				= 352;
	public const int TXT_LEVEND_LESSON					= 353;
	public const int TXT_LEVEND_PUZZLE					= 354;
	public const int TXT_LEVEND_PANIC					= 355;
	public const int TXT_LEVEND_PUZZLE_01				= 356;
	public const int TXT_LEVEND_PUZZLE_02				= 357;
	public const int TXT_LEVEND_BONUS					= 358;
	public const int TXT_LEVEND_BONUS_01				= 359;
	public const int TXT_LEVEND_BONUS_02				= 360;
	public const int TXT_LEVEND_DANGER					= 361;
	public const int TXT_LEVEND_DANGER_A				= 362;
	public const int TXT_LEVEND_DANGER_B				= 363;
	public const int TXT_LEVEND_DANGER_01				= 364;
	public const int TXT_LEVEND_DANGER_02				= 365;
	public const int TXT_BONUS_COMPLETE					= 366;
	public const int TXT_LEVEND_BONUS_03				= 367;
	public const int TXT_LEVEND_BONUS_04				= 368;
	public const int TXT_LEVEND_PANIC_COMPLETE			= 369;
	public const int TXT_LEVEND_PANIC_01				= 370;
	public const int TXT_LEVEND_FAILED_01				= 371;
	public const int TXT_SELECT_DISTRICT				= 372;
	public const int TXT_SELECT_PUZZLE					= 373;
	public const int TXT_CHANGE_LANGUAGE				= 374;
	public const int TXT_FULL_SCREEN					= 375;
	public const int TXT_VOLUME_MUSIC					= 376;
	public const int TXT_VOLUME_SOUND					= 377;
	public const int TXT_LOOK_AROUND					= 378;
	public const int TXT_DISTRICT_INTRO					= 379;
	public const int TXT_CONGRATS_3						= 380;
	public const int TXT_CONGRATS_4						= 381;

	/// <summary>
	/// One past TXT_CONGRATS_4 (381). The text ids count up from TXT_LANGUAGE at 0 with no gaps, so
	/// this is the number of strings.
	/// </summary>
	public const int babble_num_strings					= 382;
	
	
	//===========================================================
	// Fonts and text screens
	//===========================================================

	internal const int NUM_FONTS						= 5;

	internal const int SMLFONT							= 0;
	internal const int LRGFONT							= 1;
	internal const int LRGFONT_RED						= 2;
	internal const int MENUFONT							= 3;
	internal const int MENUFONT_RED						= 4;

	internal const int FONT_SML_CHARSPACE				= -3;
	internal const int FONT_SML_LINESPACE				= -1;
	internal const int FONT_LRG_CHARSPACE				= -2;
	internal const int FONT_LRG_LINESPACE				= -6;
	internal const int FONT_GAME_CHARSPACE				= -2;

		// *** TEXT SCREEN OVERLAY ***

	internal const int TXTSCREEN_FONT					= 0;

	internal const int SCROLLSPEED						= 4;
	/// <summary>
	/// 4 - 2 = 2.
	/// </summary>
	internal const int ABOUTSCROLLSPEED					= SCROLLSPEED - 2;	// Must be bigger than zero


	//===========================================================
	// BOOT LOADING FILES
	//===========================================================

	
	internal const int MAX_SPLASH_SCREENS				= 2;

	internal const int EXIT_TIME						= 5000;
	public const int TIME_INTRO_MINIMUM					= 4000;
	public const int TIME_SPLASH_MINIMUM				= 2000;
	public const int TIME_OUTRO_MINIMUM					= 4000;
	
	//===========================================================
	// Effects
	//===========================================================


	public const int FX_IMPACT							= 0;
	/// <summary>
	/// Effect types for CreateEffect, 0 to 8. They index the gfx and flags tables, whose entries
	/// have to stay in this order.
	/// </summary>
	public const int FX_GLASS_SHARD						= 1;
	public const int FX_GLASS_SMALL						= 2;
	public const int FX_CONCRETE						= 3;
	public const int FX_CONCRETE_FAST					= 4;
	public const int FX_WOOD_SPLINTER					= 5;
	public const int FX_WOOD_CRUMBLE					= 6;
	public const int FX_EXPLOSION_SML					= 7;
	public const int FX_FEATHER							= 8;
	
	// Screen Effects
	public const int SCREEN_EDGE						= 20;	// Screen edge for spark destruction
	public const int SMOKE_DIST							= 8;	// Maximum random offset for smoke position in pixels
	
	// Effects structure
	public const int FX_FRAME							= 0;
	/// <summary>
	/// Frame, x and y come first, so a smoke record of SMOKE_LENGTH (3) ints uses the same offsets
	/// as a full effect. The remaining fields exist only in full records of FX_LENGTH (9).
	/// SMOKE_LENGTH and FX_SX are both 3, one a size and the other an offset.
	/// </summary>
	public const int FX_X								= 1;
	public const int FX_Y								= 2;
	public const int SMOKE_LENGTH						= 3;
	public const int FX_SX								= 3;
	public const int FX_SY								= 4;
	public const int FX_GFX								= 5;
	public const int FX_COUNT							= 6;
	public const int FX_FLAGS							= 7;
	public const int FX_TYPE							= 8;
	public const int FX_LENGTH							= 9;
	
	// Structure flags
	public const int FLAG_NONE							= 0;
	/// <summary>
	/// Bits 0 to 6 control behaviour, FLAG_DONE uses bit 8, and bit 7 is not assigned.
	/// </summary>
	public const int FLAG_STATIC						= (1<<0);
	public const int FLAG_SPEED							= (1<<1);
	public const int FLAG_GRAVITY						= (1<<2);
	public const int FLAG_SMOKE							= (1<<3);
	public const int FLAG_ANIMLOOP						= (1<<4);
	public const int FLAG_ANIMREV						= (1<<5);
	public const int FLAG_VIBRATE						= (1<<6);
	/// <summary>
	/// Set by ProcessEffect when a one-shot animation ends, or by DrawEffect when a moving effect
	/// leaves the screen. ProcessAll then removes the record.
	/// </summary>
	public const int FLAG_DONE							= (1<<8);
	
	//===========================================================
	
}
