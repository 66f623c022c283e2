/*
 * Holds level titles as one list per chapter, chapters 0 to 4. UI_LevelButtons creates one button
 * per title for chapters 0 to 3, so each of those lists must match the length of its name, anchor
 * and scene index tables.
 */
using UnityEngine;
using System.Collections.Generic;

public class TextManager : MonoBehaviour {

	public static readonly List<List<string>> LevelTitles = new List<List<string>>{
		
		//LEVEL 0 Title
		new List<string>{
			"0.0 The Docks",
		},
		
		//LEVEL 1 Title
		new List<string>{
			"1.1 The \"Great\" City...",
			"1.2 Little Garden",
			"1.3 The Guardian",
		},
		
		//LEVEL 2 Title
		new List<string>{
			"2.1 The Basement",
			"2.2 The Elevator",
			"2.3 RUN !",
			"2.4 Recycling Room"
		},
		
		//LEVEL 3 Title
		new List<string>{
			"3.1 The Castel",
			"3.2 Endless Corridor",
			"3.3 The Hall",
			"3.4 The Attic",
			"3.5 The Brain Marmelade"
		},
		
		//LEVEL 4 Title
		new List<string>{
			"!?...",
		}
	};
}
