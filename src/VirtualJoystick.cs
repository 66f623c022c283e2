/*
 * Turns pointer drags on a UI image into a joystick vector, moves the child knob image to match,
 * and offers Horizontal and Vertical readings that fall back to the keyboard axes near center. A
 * press reads the position like a drag, and release recenters the vector and the knob.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class VirtualJoystick : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    private Image bgImage;
    private Image joystickImg;
    public Vector3 inputVector;
    // Use this for initialization
    void Start () {
        bgImage = GetComponent<Image>();
        // The knob must be the first child and carry an Image.
        joystickImg = transform.GetChild(0).GetComponent<Image>();
    }
	
	public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos;
        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImage.rectTransform , ped.position , ped.pressEventCamera , out pos))
        {
            // Local point over size, doubled, gives -1 to 1 across the image when its pivot is
            // centered; 50 in a 200 wide image gives 0.5. Longer vectors are cut to length 1, and
            // the vertical part is stored in z.
            pos.x = (pos.x / bgImage.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImage.rectTransform.sizeDelta.y);
            inputVector = new Vector3(pos.x * 2, 0, pos.y *2);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            // The knob sits at the vector times half the image size, so 0.5 puts it 50 units right
            // in a 200 wide image.
            joystickImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImage.rectTransform.sizeDelta.x / 2), 
                                                                     inputVector.z * (bgImage.rectTransform.sizeDelta.y / 2));
        }
    }

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        inputVector = Vector3.zero;
        joystickImg.rectTransform.anchoredPosition = Vector3.zero;
    }

    public float Horizontal()
    {
        // Values within 0.2 of zero are a dead zone that defers to the Input axis.
        if (inputVector.x <= -0.2 || inputVector.x >= 0.2)
            return inputVector.x;
        else
            return Input.GetAxis("Horizontal");

    }

    public float Vertical()
    {
        if (inputVector.z <= -0.2 || inputVector.z >= 0.2)
            return inputVector.z;
        else
            return Input.GetAxis("Vertical");

    }
}
