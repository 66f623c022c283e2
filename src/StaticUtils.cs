/*
 * Unrelated static helpers for frame timing, 2D aiming in local space, and pinning a UI element
 * over a world position.
 */
using UnityEngine;
 
public class StaticUtils {
	
	public static void timerIncre(ref float timing){
		timing += Time.deltaTime;
	}

	public static void LookAt2D(Transform looker, Transform looked){
		float sqrDistance = Mathf.Pow(looker.localPosition.y-looked.localPosition.y,2)+Mathf.Pow(looker.localPosition.x-looked.localPosition.x,2);
		// The acos of dx over the distance gives the unsigned angle of looker minus looked; the
		// sign flips when looked is lower. For example, looker (0,0) and looked (1,0) give
		// acos(-1) = 180°, so z is -180. Coincident points divide by zero.
		float angle = Mathf.Acos((looker.localPosition.x-looked.localPosition.x)/Mathf.Sqrt(sqrDistance));
		if(looked.localPosition.y < looker.localPosition.y){
			angle *= -1;
		}
		looker.localRotation = Quaternion.Euler(0,0,(-(angle * Mathf.Rad2Deg))); 
		
	}

	public static void UiFollow(GameObject WorldObject, RectTransform UI_Element,Vector3 offset){
		GameObject Canvas = GameObject.Find("Canvas");
		GameObject Cam = GameObject.Find("_Main Camera");

		RectTransform CanvasRect = Canvas.GetComponent<RectTransform>();
		
		// Maps the viewport range 0..1 to canvas units centred on the middle. For example, x 0.75
		// on an 800-wide canvas gives 600 - 400 = 200, which matches anchoredPosition for an
		// element anchored at the centre.
		Vector2 ViewportPosition = Cam.GetComponent<Camera>().WorldToViewportPoint(WorldObject.transform.position+offset);
		Vector2 WorldObject_ScreenPosition = new Vector2(
			((ViewportPosition.x*CanvasRect.sizeDelta.x)-(CanvasRect.sizeDelta.x*0.5f)),
			((ViewportPosition.y*CanvasRect.sizeDelta.y)-(CanvasRect.sizeDelta.y*0.5f)));
		
		//now you can set the position of the ui element
		UI_Element.anchoredPosition = WorldObject_ScreenPosition;
	}
}
