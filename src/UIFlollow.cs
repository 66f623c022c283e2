using UnityEngine;

public class UIFlollow : MonoBehaviour {
	
	public GameObject WorldObject;//your in game world object
	public RectTransform UI_Element;//the UI Elemnt RectTransform

	private GameObject Canvas;
	private GameObject Cam;
	public Vector3 offset = Vector3.zero;//world pos offset

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
		GameObject Canvas = GameObject.Find("Canvas");
		GameObject Cam = GameObject.Find("Main Camera");
		//now you're just converting the world pos to a ui pos
		RectTransform CanvasRect=Canvas.GetComponent<RectTransform>();
		Vector2 ViewportPosition=Cam.GetComponent<Camera>().WorldToViewportPoint(WorldObject.transform.position + offset);
		// Viewport runs 0 to 1 from the bottom left. Subtracting half the canvas size centres it,
		// so x 0.75 on an 800-wide canvas gives 200.
		Vector2 WorldObject_ScreenPosition=new Vector2(
			((ViewportPosition.x*CanvasRect.sizeDelta.x)-(CanvasRect.sizeDelta.x*0.5f)),
			((ViewportPosition.y*CanvasRect.sizeDelta.y)-(CanvasRect.sizeDelta.y*0.5f)));

		UI_Element.anchoredPosition=WorldObject_ScreenPosition;
	}
}
