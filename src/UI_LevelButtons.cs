/*
 * Builds the level-select menu. Start creates one hidden ButtonPrefab instance per title for
 * chapters 0 to 3, placed by anchor rectangles and wired to a scene index. EnableButtons opens one
 * chapter and unlocks its buttons up to the saved progress; DisableButtons hides them all. The
 * name, anchor and scene index tables run parallel to TextManager.LevelTitles.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UI_LevelButtons : MonoBehaviour {


	public GameObject ButtonPrefab;

	/// <summary>
	/// Its visitedLevels, the highest saved scene index, decides which buttons unlock.
	/// </summary>
	public LevelManager levelManager;

	/// <summary>
	/// The backdrop behind an open chapter; its Animator On flag and CanvasGroup interactable
	/// toggle together with the buttons.
	/// </summary>
	public Transform DisableBackground;

	public Transform ButtonParent_0;
	
	public Transform ButtonParent_1;
	
	public Transform ButtonParent_2;
	
	public Transform ButtonParent_3;

	/// <summary>
	/// SetButtons appends to these lists, so any entries set in the inspector stay ahead of the
	/// created buttons and shift the indices used by the unlock check.
	/// </summary>
	public List<Transform> Buttons_0;

	public List<Transform> Buttons_1;

	public List<Transform> Buttons_2;

	public List<Transform> Buttons_3;

	/// <summary>
	/// Titles[i] sets how many buttons chapter i gets.
	/// </summary>
	List<List<string>> Titles = TextManager.LevelTitles;
	
	static readonly List<string> ButtonName_0 = 
		new List<string>{
		"_0-0"
	};
	
	static readonly List<string> ButtonName_1 = 
		new List<string>{
		"_1-1",
		"_1-2",
		"_1-3"
	};
	static readonly List<string> ButtonName_2 = 
		new List<string>{
		"_2-1",
		"_2-2",
 		"_2-3",
		"_2-4"
	};

	static readonly List<string> ButtonName_3 = 
		new List<string>{
		"_3-1",
		"_3-2",
		"_3-3",
		"_3-4",
		"_3-5"
	};

	/// <summary>
	/// Every button spans x 0.05 to 0.45 of its parent.
	/// </summary>
	static readonly float xmin = 0.05f;
	static readonly float xmax = 0.45f;

	/// <summary>
	/// Each min/max pair is one button's anchor rectangle: rows 0.125 high, stepping down from
	/// 0.675–0.8.
	/// </summary>
	static readonly List<Vector2> Pos_min_0 = 
	new List<Vector2>{
		new Vector2(xmin,0.675f)
	};
	static readonly List<Vector2> Pos_max_0 = 
	new List<Vector2>{
		new Vector2(xmax,0.8f),
	};

	static readonly List<Vector2> Pos_min_1 = 
		new List<Vector2>{
		new Vector2(xmin,0.675f),
		new Vector2(xmin,0.550f),
		new Vector2(xmin,0.425f),
	};
	static readonly List<Vector2> Pos_max_1 = 
		new List<Vector2>{
		new Vector2(xmax,0.8f),
		new Vector2(xmax,0.675f),
		new Vector2(xmax,0.550f),
	};

	static readonly List<Vector2> Pos_min_2 = 
		new List<Vector2>{
		new Vector2(xmin,0.675f),
		new Vector2(xmin,0.550f),
		new Vector2(xmin,0.425f),
		new Vector2(xmin,0.3f),
	};
	static readonly List<Vector2> Pos_max_2 = 
		new List<Vector2>{
		new Vector2(xmax,0.8f),
		new Vector2(xmax,0.675f),
		new Vector2(xmax,0.550f),
		new Vector2(xmax,0.425f),
	};

	static readonly List<Vector2> Pos_min_3 = 
		new List<Vector2>{
		new Vector2(xmin,0.675f),
		new Vector2(xmin,0.550f),
		new Vector2(xmin,0.425f),
		new Vector2(xmin,0.3f),
		new Vector2(xmin,0.175f),
	};
	static readonly List<Vector2> Pos_max_3 = 
		new List<Vector2>{
		new Vector2(xmax,0.8f),
		new Vector2(xmax,0.675f),
		new Vector2(xmax,0.550f),
		new Vector2(xmax,0.425f),
		new Vector2(xmax,0.300f),
	};

	/// <summary>
	/// These are the scene indices the buttons load, in title order.
	/// </summary>
	static readonly List<int> SceneIndex_0 = 
		new List<int>{
		ValueManager.lvl0_0ID
	};
	static readonly List<int> SceneIndex_1 = 
		new List<int>{
		ValueManager.lvl1_1ID,
		ValueManager.lvl1_2ID,
		ValueManager.lvl1_3ID
	};

	static readonly List<int> SceneIndex_2 = 
		new List<int>{
		ValueManager.lvl2_1ID,
		ValueManager.lvl2_2ID,
		ValueManager.lvl2_3ID,
		ValueManager.lvl2_4ID
	};
	
	static readonly List<int> SceneIndex_3 = 
		new List<int>{
		ValueManager.lvl3_1ID,
		ValueManager.lvl3_2ID,
		ValueManager.lvl3_3ID,
		ValueManager.lvl3_4ID,
		ValueManager.lvl3_5ID
	};
		
	void Start () {

		SetButtons(Titles[0],ButtonParent_0, ButtonName_0, Pos_min_0, Pos_max_0, SceneIndex_0, Buttons_0);
		SetButtons(Titles[1],ButtonParent_1, ButtonName_1, Pos_min_1, Pos_max_1, SceneIndex_1, Buttons_1);
		SetButtons(Titles[2],ButtonParent_2, ButtonName_2, Pos_min_2, Pos_max_2, SceneIndex_2, Buttons_2);
		SetButtons(Titles[3],ButtonParent_3, ButtonName_3, Pos_min_3, Pos_max_3, SceneIndex_3, Buttons_3);
	}

	/// <summary>
	/// Reads name, min, max and index at the same i as title, so a shorter table throws
	/// ArgumentOutOfRangeException. Without a ButtonPrefab, nothing is created and buttons stays
	/// empty.
	/// </summary>
	void SetButtons(List<string> title,Transform buttonParent, List<string> name, List<Vector2> min, List<Vector2> max, List<int> index, List<Transform> buttons){
		for (int i = 0; i < title.Count; i++) {
			if(ButtonPrefab){
				GameObject go = Instantiate(ButtonPrefab, Vector3.zero, Quaternion.identity);
				go.name = go.name+name[i];
				// worldPositionStays false places the button relative to buttonParent rather than
				// keeping its origin world position.
				go.transform.SetParent(buttonParent, false);
				go.GetComponent<RectTransform>().anchorMin = min[i];
				go.GetComponent<RectTransform>().anchorMax = max[i];
				// The label is filled but stays hidden until EnableButtons unlocks this button.
				go.GetComponentInChildren<Text>().enabled = false;
				go.GetComponentInChildren<Text>().text = title[i];
				go.GetComponent<LoadSceneButton>().level = index[i];
				buttons.Add(go.transform);
			}
		}
	}

	/// <summary>
	/// The second argument maps saved progress to indices within the chapter. A level outside 0 to
	/// 3 only opens the backdrop.
	/// </summary>
	public void EnableButtons(int level){
		Debug.Log("level enabled");

		DisableBackground.GetComponent<Animator>().SetBool("On",true);
		DisableBackground.GetComponent<CanvasGroup>().interactable = true;

		if(level == 0){
			EnableButtons(Buttons_0,0);
		}
		if(level == 1){
			EnableButtons(Buttons_1,1);
		}
		if(level == 2){
			EnableButtons(Buttons_2,4);
		}
		if(level == 3){
			EnableButtons(Buttons_3,8);
		}
	}

	void EnableButtons(List<Transform> buttons, int previousLevels){

		for (int i = 0; i < buttons.Count; i++) {
			// Index i unlocks while i <= visitedLevels - previousLevels. For example, offset 4
			// with visitedLevels 5 gives 1, which unlocks buttons 0 and 1; a negative result
			// unlocks none.
			if(i <= levelManager.visitedLevels-previousLevels){
				buttons[i].GetComponentInChildren<Text>().enabled = true;
				buttons[i].GetComponent<CanvasGroup>().interactable = true;
			}
		}

		// Every button animates in; locked ones keep hidden text and no interaction.
		foreach (Transform elm in buttons) {
			elm.GetComponent<Animator>().SetBool("On",true);
		}
	}
	
	public void DisableButtons(){
		DisableBackground.GetComponent<Animator>().SetBool("On",false);
		DisableBackground.GetComponent<CanvasGroup>().interactable = false;	
		DisableButtons(Buttons_0);
		DisableButtons(Buttons_1);
		DisableButtons(Buttons_2);
		DisableButtons(Buttons_3);
	}
	void DisableButtons(List<Transform> buttons){
		
		foreach (Transform elm in buttons) {
			// Entries without an Animator are skipped entirely.
			if(elm.GetComponent<Animator>()){
			elm.GetComponent<Animator>().SetBool("On",false);
			elm.GetComponentInChildren<Text>().enabled = false;
			elm.GetComponent<CanvasGroup>().interactable = false;
			}

		}
	}
}
