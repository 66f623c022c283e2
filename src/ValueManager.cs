/*
 * Build scene indices shared by the menus: main and intro, then levels 3 to 15 in play order, then
 * the end scene at 16. Saved progress and the unlock arithmetic in UI_LevelButtons compare against
 * these numbers.
 */
using UnityEngine;


public class ValueManager
{
	
	public static readonly int mainID = 1;
	public static readonly int introID = 2;
	public static readonly int logoID;
	
	//TUTO LEVEL
	public static readonly int lvl0_0ID = 3;
	
	
	//LEVEL 1
	public static readonly int lvl1_1ID = 4;
	
	public static readonly int lvl1_2ID = 5;
	
	public static readonly int lvl1_3ID = 6;

	//LEVEL 2
	public static readonly int lvl2_1ID = 7;
	
	public static readonly int lvl2_2ID = 8;

	public static readonly int lvl2_3ID = 9;
	
	public static readonly int lvl2_4ID = 10;
	
	//level 3
	public static readonly int lvl3_1ID = 11;
	
	public static readonly int lvl3_2ID = 12;

	public static readonly int lvl3_3ID = 13;
	
	public static readonly int lvl3_4ID = 14;
	
	public static readonly int lvl3_5ID = 15;
	
	//level 4
	public static readonly int endID = 16;

	

	
}
