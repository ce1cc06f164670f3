/// <summary>
/// Assigns every image asset a fixed slot number and records how many elements many of those slots
/// hold, all as compile-time constants. The IMG_ slots run without gaps from 0 to 181, and
/// NUMBER_OF_ASSETS sits one past the last slot, so it can size a table indexed by these values.
/// Each font takes two neighbouring slots, an IMG_ slot and an HF_ slot. The class holds no state
/// and no methods. Because C# copies const values into every assembly that reads them, changing any
/// number here takes effect elsewhere only after those assemblies are recompiled.
/// </summary>
public class imagelabels
{
    /// <summary>
    /// Slot 0 opens the numbering. The small font's HF_ partner takes slot 1, so the large font
    /// starts at 2 and not 1, and the same holds for each of the three fonts.
    /// </summary>
    public const short IMG_FONT_SMALL = 0;
    /// <summary>
    /// Element count for the small font slot. Counts live in separate _total_elements constants and
    /// never change the slot numbering, so editing a count moves no other value.
    /// </summary>
    public const short IMG_FONT_SMALL_total_elements = 123;
    /// <summary>
    /// HF_ slots fill the odd numbers 1, 3 and 5, each right after its IMG_FONT_ partner. Adding
    /// another font means taking two slots and moving every later IMG_ value up by two.
    /// </summary>
    public const short HF_FONT_SMALL = 1;

    public const short IMG_FONT_LARGE = 2;
    public const short IMG_FONT_LARGE_total_elements = 95;
    public const short HF_FONT_LARGE = 3;

    /// <summary>
    /// Last of the three font pairs: IMG_FONT_OOGIE at 4 and HF_FONT_OOGIE at 5. The first
    /// single-image slot, IMG_TITLE, therefore starts at 6.
    /// </summary>
    public const short IMG_FONT_OOGIE = 4;
    public const short IMG_FONT_OOGIE_total_elements = 110;
    public const short HF_FONT_OOGIE = 5;

    /// <summary>
    /// IMG_TITLE through IMG_MENU_SUN (6 to 12) declare no _total_elements constant, so this class
    /// gives callers no count for those slots.
    /// </summary>
    public const short IMG_TITLE = 6;

    public const short IMG_SPLASH1 = 7;

    public const short IMG_LEVEL_END = 8;

    public const short IMG_LEVEL_LIGHTS = 9;

    public const short IMG_MENU_BG = 10;

    public const short IMG_MENU_CLOUD = 11;

    public const short IMG_MENU_SUN = 12;

    /// <summary>
    /// From here most slots come with a count. Every count in the table is small and positive, from
    /// 1 up to 123, so all of them fit in short.
    /// </summary>
    public const short IMG_ARROWS = 13;
    public const short IMG_ARROWS_total_elements = 4;

    /// <summary>
    /// The eight background sets use consecutive slots 14 to 21. This lets set n be reached as
    /// IMG_BACKGROUND_00 + n, for example 14 + 5 = 19 = IMG_BACKGROUND_05. That arithmetic holds
    /// only while the sets stay adjacent and in order.
    /// </summary>
    public const short IMG_BACKGROUND_00 = 14;
    public const short IMG_BACKGROUND_00_total_elements = 64;

    public const short IMG_BACKGROUND_01 = 15;
    public const short IMG_BACKGROUND_01_total_elements = 64;

    public const short IMG_BACKGROUND_02 = 16;
    public const short IMG_BACKGROUND_02_total_elements = 64;

    public const short IMG_BACKGROUND_03 = 17;
    public const short IMG_BACKGROUND_03_total_elements = 64;

    public const short IMG_BACKGROUND_04 = 18;
    public const short IMG_BACKGROUND_04_total_elements = 64;

    public const short IMG_BACKGROUND_05 = 19;
    public const short IMG_BACKGROUND_05_total_elements = 64;

    /// <summary>
    /// Counts differ within the family: sets 00 to 05 declare 64 each, while 06 declares 20 and 07
    /// declares 30. Code that loops over a background set must read that set's own count and not
    /// reuse 64.
    /// </summary>
    public const short IMG_BACKGROUND_06 = 20;
    public const short IMG_BACKGROUND_06_total_elements = 20;

    public const short IMG_BACKGROUND_07 = 21;
    public const short IMG_BACKGROUND_07_total_elements = 30;

    /// <summary>
    /// The one generic tile sheet, holding 96 elements, sits between the backgrounds and the
    /// numbered block sets.
    /// </summary>
    public const short IMG_GENERIC_TILES = 22;
    public const short IMG_GENERIC_TILES_total_elements = 96;

    /// <summary>
    /// Blocks, floors and ladders each come as six numbered sets in consecutive slots. Within a
    /// family every set has the same count: 20 for blocks, 4 for floors and 3 for ladders. For
    /// example, IMG_BLOCKS_00 + 3 = 26 = IMG_BLOCKS_03.
    /// </summary>
    public const short IMG_BLOCKS_00 = 23;
    public const short IMG_BLOCKS_00_total_elements = 20;

    public const short IMG_BLOCKS_01 = 24;
    public const short IMG_BLOCKS_01_total_elements = 20;

    public const short IMG_BLOCKS_02 = 25;
    public const short IMG_BLOCKS_02_total_elements = 20;

    public const short IMG_BLOCKS_03 = 26;
    public const short IMG_BLOCKS_03_total_elements = 20;

    public const short IMG_BLOCKS_04 = 27;
    public const short IMG_BLOCKS_04_total_elements = 20;

    public const short IMG_BLOCKS_05 = 28;
    public const short IMG_BLOCKS_05_total_elements = 20;

    /// <summary>
    /// Floor sets take slots 29 to 34, so IMG_FLOORS_00 + n reaches set n for n from 0 to 5.
    /// </summary>
    public const short IMG_FLOORS_00 = 29;
    public const short IMG_FLOORS_00_total_elements = 4;

    public const short IMG_FLOORS_01 = 30;
    public const short IMG_FLOORS_01_total_elements = 4;

    public const short IMG_FLOORS_02 = 31;
    public const short IMG_FLOORS_02_total_elements = 4;

    public const short IMG_FLOORS_03 = 32;
    public const short IMG_FLOORS_03_total_elements = 4;

    public const short IMG_FLOORS_04 = 33;
    public const short IMG_FLOORS_04_total_elements = 4;

    public const short IMG_FLOORS_05 = 34;
    public const short IMG_FLOORS_05_total_elements = 4;

    /// <summary>
    /// Ladder sets take slots 35 to 40. IMG_FIREMAN follows right after at 41.
    /// </summary>
    public const short IMG_LADDERS_00 = 35;
    public const short IMG_LADDERS_00_total_elements = 3;

    public const short IMG_LADDERS_01 = 36;
    public const short IMG_LADDERS_01_total_elements = 3;

    public const short IMG_LADDERS_02 = 37;
    public const short IMG_LADDERS_02_total_elements = 3;

    public const short IMG_LADDERS_03 = 38;
    public const short IMG_LADDERS_03_total_elements = 3;

    public const short IMG_LADDERS_04 = 39;
    public const short IMG_LADDERS_04_total_elements = 3;

    public const short IMG_LADDERS_05 = 40;
    public const short IMG_LADDERS_05_total_elements = 3;

    /// <summary>
    /// The four character sheets sit in slots 41 to 44. IMG_FIREMAN declares 61 elements, and
    /// IMG_TWONK, IMG_SCREEB and IMG_FUNZEE declare 66 each, so their counts cannot be used
    /// interchangeably.
    /// </summary>
    public const short IMG_FIREMAN = 41;
    public const short IMG_FIREMAN_total_elements = 61;

    public const short IMG_TWONK = 42;
    public const short IMG_TWONK_total_elements = 66;

    public const short IMG_SCREEB = 43;
    public const short IMG_SCREEB_total_elements = 66;

    public const short IMG_FUNZEE = 44;
    public const short IMG_FUNZEE_total_elements = 66;

    /// <summary>
    /// A count of 1 is stated outright here and for many later slots. In this table a count of 1 is
    /// a declared value, not a default for the slots that have no count constant.
    /// </summary>
    public const short IMG_ELECTROCUTED = 45;
    public const short IMG_ELECTROCUTED_total_elements = 1;

    public const short IMG_BURNED = 46;
    public const short IMG_BURNED_total_elements = 8;

    /// <summary>
    /// Slots 45 to 68 follow the same pattern: one IMG_ slot, each with its own declared count.
    /// </summary>
    public const short IMG_FIRE = 47;
    public const short IMG_FIRE_total_elements = 30;

    public const short IMG_EXTINGUISHER = 48;
    public const short IMG_EXTINGUISHER_total_elements = 9;

    public const short IMG_DOOR = 49;
    public const short IMG_DOOR_total_elements = 11;

    public const short IMG_DOORKEY = 50;
    public const short IMG_DOORKEY_total_elements = 11;

    public const short IMG_EXIT = 51;
    public const short IMG_EXIT_total_elements = 6;

    public const short IMG_WATER = 52;
    public const short IMG_WATER_total_elements = 5;

    public const short IMG_FLAMES = 53;
    public const short IMG_FLAMES_total_elements = 5;

    public const short IMG_ROBOT = 54;
    public const short IMG_ROBOT_total_elements = 11;

    public const short IMG_BOMB = 55;
    public const short IMG_BOMB_total_elements = 3;

    public const short IMG_STICKY_BOMB = 56;
    public const short IMG_STICKY_BOMB_total_elements = 4;

    public const short IMG_CHEMICALS = 57;
    public const short IMG_CHEMICALS_total_elements = 13;

    public const short IMG_MATTRESS = 58;
    public const short IMG_MATTRESS_total_elements = 3;

    public const short IMG_PILLOW = 59;
    public const short IMG_PILLOW_total_elements = 3;

    public const short IMG_SWITCHES = 60;
    public const short IMG_SWITCHES_total_elements = 8;

    public const short IMG_SHUTTER_HORI = 61;
    public const short IMG_SHUTTER_HORI_total_elements = 4;

    public const short IMG_SHUTTER_HORI_R = 62;
    public const short IMG_SHUTTER_HORI_R_total_elements = 4;

    public const short IMG_SHUTTER_VERT = 63;
    public const short IMG_SHUTTER_VERT_total_elements = 4;

    public const short IMG_ELEVATOR = 64;
    public const short IMG_ELEVATOR_total_elements = 6;

    public const short IMG_MINE = 65;
    public const short IMG_MINE_total_elements = 2;

    public const short IMG_EXPLOSION = 66;
    public const short IMG_EXPLOSION_total_elements = 7;

    public const short IMG_EXPLOSION_SMALL = 67;
    public const short IMG_EXPLOSION_SMALL_total_elements = 3;

    public const short IMG_SMOKE_SPHERE = 68;
    public const short IMG_SMOKE_SPHERE_total_elements = 10;

    /// <summary>
    /// IMG_SMOKE_CLOUD, IMG_SMOKE_CLOUD_LARGE and IMG_SPARK (69 to 71) have no count constant,
    /// unlike the slots on either side of them.
    /// </summary>
    public const short IMG_SMOKE_CLOUD = 69;

    public const short IMG_SMOKE_CLOUD_LARGE = 70;

    public const short IMG_SPARK = 71;

    public const short IMG_IMPACT = 72;
    public const short IMG_IMPACT_total_elements = 2;

    public const short IMG_GLASS = 73;
    public const short IMG_GLASS_total_elements = 4;

    public const short IMG_GLASS_SMALL = 74;
    public const short IMG_GLASS_SMALL_total_elements = 4;

    public const short IMG_CONCRETE = 75;
    public const short IMG_CONCRETE_total_elements = 3;

    public const short IMG_WOOD = 76;
    public const short IMG_WOOD_total_elements = 3;

    public const short IMG_WOOD_SMALL = 77;
    public const short IMG_WOOD_SMALL_total_elements = 2;

    public const short IMG_BOMB_FUSE = 78;
    public const short IMG_BOMB_FUSE_total_elements = 2;

    /// <summary>
    /// The count of 10 for IMG_BOMB_NUMBERS is a plain declared value. No other constant in the
    /// class is derived from it.
    /// </summary>
    public const short IMG_BOMB_NUMBERS = 79;
    public const short IMG_BOMB_NUMBERS_total_elements = 10;

    public const short IMG_FEATHER = 80;
    public const short IMG_FEATHER_total_elements = 3;

    public const short IMG_POINTER = 81;
    public const short IMG_POINTER_total_elements = 4;

    public const short IMG_FIREWORK = 82;

    public const short IMG_BABYFLAME = 83;

    public const short IMG_PACHINKO = 84;
    public const short IMG_PACHINKO_total_elements = 1;

    public const short IMG_COIN = 85;
    public const short IMG_COIN_total_elements = 12;

    public const short IMG_WEE_SKULL = 86;
    public const short IMG_WEE_SKULL_total_elements = 2;

    public const short IMG_WEE_SMILEY = 87;
    public const short IMG_WEE_SMILEY_total_elements = 2;

    public const short IMG_LOOK_AROUND = 88;
    public const short IMG_LOOK_AROUND_total_elements = 5;

    /// <summary>
    /// IMG_SWITCH_LETTERS declares 26 elements, and the slot after it declares 33. Counts in this
    /// table follow no shared pattern from one slot to the next.
    /// </summary>
    public const short IMG_SWITCH_LETTERS = 89;
    public const short IMG_SWITCH_LETTERS_total_elements = 26;

    /// <summary>
    /// The IMG_TOUCH_ slots run from 90 to 94 with counts of 33, 1, 1, 2 and 10.
    /// </summary>
    public const short IMG_TOUCH_ICONS = 90;
    public const short IMG_TOUCH_ICONS_total_elements = 33;

    public const short IMG_TOUCH_ARROW = 91;
    public const short IMG_TOUCH_ARROW_total_elements = 1;

    public const short IMG_TOUCH_ARC = 92;
    public const short IMG_TOUCH_ARC_total_elements = 1;

    public const short IMG_TOUCH_CIRCLES = 93;
    public const short IMG_TOUCH_CIRCLES_total_elements = 2;

    public const short IMG_TOUCH_BUBBLE = 94;
    public const short IMG_TOUCH_BUBBLE_total_elements = 10;

    /// <summary>
    /// IMG_MAP_TILES at 95 declares 16 elements. The IMG_MAP_BACK slot right after it has no count
    /// constant.
    /// </summary>
    public const short IMG_MAP_TILES = 95;
    public const short IMG_MAP_TILES_total_elements = 16;

    /// <summary>
    /// IMG_MAP_BACK is followed by per-object map slots from 97 to 121. Almost all of them declare
    /// 1 element; IMG_MAP_HORI_SHUTTER and IMG_MAP_VERT_SHUTTER declare 2.
    /// </summary>
    public const short IMG_MAP_BACK = 96;

    public const short IMG_MAP_BOMB = 97;
    public const short IMG_MAP_BOMB_total_elements = 1;

    public const short IMG_MAP_CHEMICALS = 98;
    public const short IMG_MAP_CHEMICALS_total_elements = 1;

    public const short IMG_MAP_DOOR = 99;
    public const short IMG_MAP_DOOR_total_elements = 1;

    public const short IMG_MAP_ELEVATOR = 100;
    public const short IMG_MAP_ELEVATOR_total_elements = 1;

    public const short IMG_MAP_EXTINGUISHER = 101;
    public const short IMG_MAP_EXTINGUISHER_total_elements = 1;

    public const short IMG_MAP_FIRE = 102;
    public const short IMG_MAP_FIRE_total_elements = 1;

    public const short IMG_MAP_FIREDUDE = 103;
    public const short IMG_MAP_FIREDUDE_total_elements = 1;

    public const short IMG_MAP_FUNZEE = 104;
    public const short IMG_MAP_FUNZEE_total_elements = 1;

    public const short IMG_MAP_HORI_SHUTTER = 105;
    public const short IMG_MAP_HORI_SHUTTER_total_elements = 2;

    public const short IMG_MAP_KEY = 106;
    public const short IMG_MAP_KEY_total_elements = 1;

    public const short IMG_MAP_MATTRESS = 107;
    public const short IMG_MAP_MATTRESS_total_elements = 1;

    public const short IMG_MAP_PILLOW = 108;
    public const short IMG_MAP_PILLOW_total_elements = 1;

    public const short IMG_MAP_ROBOT = 109;
    public const short IMG_MAP_ROBOT_total_elements = 1;

    public const short IMG_MAP_SCREEB = 110;
    public const short IMG_MAP_SCREEB_total_elements = 1;

    public const short IMG_MAP_STICKY_BOMB = 111;
    public const short IMG_MAP_STICKY_BOMB_total_elements = 1;

    public const short IMG_MAP_SWITCH_BLUE = 112;
    public const short IMG_MAP_SWITCH_BLUE_total_elements = 1;

    public const short IMG_MAP_SWITCH_GREEN = 113;
    public const short IMG_MAP_SWITCH_GREEN_total_elements = 1;

    public const short IMG_MAP_SWITCH_PURPLE = 114;
    public const short IMG_MAP_SWITCH_PURPLE_total_elements = 1;

    public const short IMG_MAP_SWITCH_RED = 115;
    public const short IMG_MAP_SWITCH_RED_total_elements = 1;

    public const short IMG_MAP_TWONK = 116;
    public const short IMG_MAP_TWONK_total_elements = 1;

    public const short IMG_MAP_VERT_SHUTTER = 117;
    public const short IMG_MAP_VERT_SHUTTER_total_elements = 2;

    public const short IMG_MAP_EXIT = 118;
    public const short IMG_MAP_EXIT_total_elements = 1;

    public const short IMG_MAP_MINE = 119;
    public const short IMG_MAP_MINE_total_elements = 1;

    public const short IMG_MAP_COIN = 120;
    public const short IMG_MAP_COIN_total_elements = 1;

    public const short IMG_MAP_PACHINKO = 121;
    public const short IMG_MAP_PACHINKO_total_elements = 1;

    /// <summary>
    /// The IMG_RB_ slots run from 122 to 125 with counts of 1, 1, 2 and 4.
    /// </summary>
    public const short IMG_RB_ARROW = 122;
    public const short IMG_RB_ARROW_total_elements = 1;

    public const short IMG_RB_CLOCK = 123;
    public const short IMG_RB_CLOCK_total_elements = 1;

    public const short IMG_RB_BARS = 124;
    public const short IMG_RB_BARS_total_elements = 2;

    public const short IMG_RB_DEATH = 125;
    public const short IMG_RB_DEATH_total_elements = 4;

    /// <summary>
    /// IMG_COMPANYLOGO and IMG_ISLAND (126 and 127) have no count constant. IMG_ARMYBASE and the
    /// slots after it go back to declaring counts.
    /// </summary>
    public const short IMG_COMPANYLOGO = 126;

    public const short IMG_ISLAND = 127;

    public const short IMG_ARMYBASE = 128;
    public const short IMG_ARMYBASE_total_elements = 1;

    public const short IMG_ARMYBASE_FLAGS = 129;
    public const short IMG_ARMYBASE_FLAGS_total_elements = 5;

    public const short IMG_TRAINING_CAMP = 130;
    public const short IMG_TRAINING_CAMP_total_elements = 1;

    public const short IMG_LIGHTS_BLUE = 131;
    public const short IMG_LIGHTS_BLUE_total_elements = 1;

    public const short IMG_LIGHTS_RED = 132;
    public const short IMG_LIGHTS_RED_total_elements = 1;

    public const short IMG_DEATHTRAP = 133;
    public const short IMG_DEATHTRAP_total_elements = 1;

    public const short IMG_BLIMPYS = 134;
    public const short IMG_BLIMPYS_total_elements = 1;

    public const short IMG_RESEARCH = 135;
    public const short IMG_RESEARCH_total_elements = 1;

    public const short IMG_RADAR = 136;
    public const short IMG_RADAR_total_elements = 7;

    public const short IMG_PIMLICO = 137;
    public const short IMG_PIMLICO_total_elements = 1;

    public const short IMG_BUILD_O = 138;
    public const short IMG_BUILD_O_total_elements = 1;

    public const short IMG_BUILD_Y = 139;
    public const short IMG_BUILD_Y_total_elements = 1;

    public const short IMG_TREE = 140;
    public const short IMG_TREE_total_elements = 1;

    public const short IMG_SPIKE = 141;
    public const short IMG_SPIKE_total_elements = 1;

    public const short IMG_STARS = 142;
    public const short IMG_STARS_total_elements = 2;

    public const short IMG_SELECT_DUDE = 143;
    public const short IMG_SELECT_DUDE_total_elements = 4;

    /// <summary>
    /// The IMG_LEVEL_ slots from 144 to 148 declare 5 elements each. Slots 149 to 152 declare 2, 1,
    /// 1 and 2, so the count can change even inside one naming family.
    /// </summary>
    public const short IMG_LEVEL_ARMY = 144;
    public const short IMG_LEVEL_ARMY_total_elements = 5;

    public const short IMG_LEVEL_BLIMPYS = 145;
    public const short IMG_LEVEL_BLIMPYS_total_elements = 5;

    public const short IMG_LEVEL_DEATHTRAP = 146;
    public const short IMG_LEVEL_DEATHTRAP_total_elements = 5;

    public const short IMG_LEVEL_PIMLICO = 147;
    public const short IMG_LEVEL_PIMLICO_total_elements = 5;

    public const short IMG_LEVEL_RESEARCH = 148;
    public const short IMG_LEVEL_RESEARCH_total_elements = 5;

    public const short IMG_LEVEL_TRAINING = 149;
    public const short IMG_LEVEL_TRAINING_total_elements = 2;

    public const short IMG_LEVEL_TUTORIAL = 150;
    public const short IMG_LEVEL_TUTORIAL_total_elements = 1;

    public const short IMG_LEVEL_BONUS = 151;
    public const short IMG_LEVEL_BONUS_total_elements = 1;

    public const short IMG_LEVEL_DANGER = 152;
    public const short IMG_LEVEL_DANGER_total_elements = 2;

    /// <summary>
    /// The three IMG_MEDAL_ slots from 153 to 155 each declare 7 elements. Their large
    /// counterparts, IMG_BIGMEDAL_ at 173 to 175, have no count constant.
    /// </summary>
    public const short IMG_MEDAL_BRONZE = 153;
    public const short IMG_MEDAL_BRONZE_total_elements = 7;

    public const short IMG_MEDAL_SILVER = 154;
    public const short IMG_MEDAL_SILVER_total_elements = 7;

    public const short IMG_MEDAL_GOLD = 155;
    public const short IMG_MEDAL_GOLD_total_elements = 7;

    public const short IMG_ROSETTE = 156;
    public const short IMG_ROSETTE_total_elements = 5;

    public const short IMG_PANICROOM = 157;
    public const short IMG_PANICROOM_total_elements = 2;

    public const short IMG_LOCKED = 158;
    public const short IMG_LOCKED_total_elements = 1;

    public const short IMG_MEDAL_ICONS = 159;
    public const short IMG_MEDAL_ICONS_total_elements = 4;

    public const short IMG_SHIPS = 160;
    public const short IMG_SHIPS_total_elements = 4;

    public const short IMG_BUOYS = 161;
    public const short IMG_BUOYS_total_elements = 2;

    public const short IMG_DOLPHIN = 162;
    public const short IMG_DOLPHIN_total_elements = 14;

    public const short IMG_FURNITURE = 163;
    public const short IMG_FURNITURE_total_elements = 18;

    public const short IMG_HELI = 164;
    public const short IMG_HELI_total_elements = 4;

    public const short IMG_WINSCREEN = 165;

    /// <summary>
    /// Every IMG_BUTTON_ slot from 166 to 172 declares exactly 2 elements.
    /// </summary>
    public const short IMG_BUTTON_MENU = 166;
    public const short IMG_BUTTON_MENU_total_elements = 2;

    public const short IMG_BUTTON_TICK = 167;
    public const short IMG_BUTTON_TICK_total_elements = 2;

    public const short IMG_BUTTON_CROSS = 168;
    public const short IMG_BUTTON_CROSS_total_elements = 2;

    public const short IMG_BUTTON_PLAY = 169;
    public const short IMG_BUTTON_PLAY_total_elements = 2;

    public const short IMG_BUTTON_PAUSE = 170;
    public const short IMG_BUTTON_PAUSE_total_elements = 2;

    public const short IMG_BUTTON_LOOK = 171;
    public const short IMG_BUTTON_LOOK_total_elements = 2;

    public const short IMG_BUTTON_REWIND = 172;
    public const short IMG_BUTTON_REWIND_total_elements = 2;

    /// <summary>
    /// From 173 to the last slot at 181, no slot declares a count.
    /// </summary>
    public const short IMG_BIGMEDAL_BRONZE = 173;

    public const short IMG_BIGMEDAL_SILVER = 174;

    public const short IMG_BIGMEDAL_GOLD = 175;

    public const short IMG_BIGROSETTE = 176;

    public const short IMG_WEE_THUMBS = 177;

    public const short IMG_MENU_CLOUD_REFLECT = 178;

    public const short IMG_WATERFILL = 179;

    public const short IMG_INTRO_BORDER = 180;

    /// <summary>
    /// IMG_REORIENTATE at 181 is the highest slot. A new asset added after it takes 182 and needs
    /// NUMBER_OF_ASSETS raised to 183.
    /// </summary>
    public const short IMG_REORIENTATE = 181;

    /// <summary>
    /// Equals the highest IMG_ slot plus one (181 + 1). That is also the number of slots, because
    /// the numbering starts at 0 and has no gaps. Inserting a slot anywhere means shifting every
    /// later value and raising this by one.
    /// </summary>
    public const short NUMBER_OF_ASSETS = 182;
    /// <summary>
    /// Declared as int, unlike the other numeric constants, because 479119 is larger than the short
    /// maximum of 32767.
    /// </summary>
    public const int FILE_SIZE_OF_I = 479119;

    /// <summary>
    /// Because this is const, the compiler evaluates any condition on it at build time. Code
    /// guarded by a true value here is never reached while it stays false.
    /// </summary>
    public const bool SEGMENTEDIFILE = false;
    /// <summary>
    /// Paired with SEGMENTEDIFILE and, like it, fixed at compile time. No other constant in this
    /// class is computed from it.
    /// </summary>
    public const int SEGMENT_SIZE = -1;
}
