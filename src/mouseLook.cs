/*
 * Rotates its own transform from mouse movement, but only while openRot is true and fewer than two
 * touches are down. Without the right button, X and Y movement add up into clamped yaw and pitch.
 * While the right button is held, X movement rolls around Z within minimumZ and maximunZ.
 */
using UnityEngine;

public class mouseLook : MonoBehaviour
{
	public bool openRot;

	public enum RotationAxes
	{
		MouseXAndY = 0,
		MouseX = 1,
		MouseY = 2
	}

	public float sensitivityX = 3.0f;
	public float sensitivityY = 3.0f;
	/// <summary>
	/// Effective gain is 3.0 × 1.5 = 4.5 degrees per axis unit.
	/// </summary>
	private float Damping = 1.5f;

	public float minimumX = -80F;
	public float maximumX = 80F;

	public float minimumY = -60F;
	public float maximumY = 60F;
	
	public float minimumZ = -15F;
	public float maximunZ = 15F;

	Vector3 lastTimePosition ;

	private enum MouseButton
	{
		MouseButton_Left = 0,
		MouseButton_Right = 1,
		MouseButton_Middle = 2
	}

	public float deltaMouseRotationX ;
	public float deltaMouseRotationY ;
	public float deltaRotationZ ;

	public float bx1;
	public float by1;
	public float bz1;

	public RotationAxes axes = RotationAxes.MouseXAndY;

	/// <summary>
	/// bz1 is left as is because it serves as the fixed roll in normal mode.
	/// </summary>
	public void clear(){
		deltaMouseRotationX = 0;
		deltaMouseRotationY = 0;
		deltaRotationZ = 0;
		bx1 = 0;
		by1 = 0;
	}

	// Update is called once per frame
	void Update () {
		if (!openRot) {
			return;
		}
		if (Input.touchCount > 1) {
			return;
		}
		if (axes == RotationAxes.MouseXAndY) {
			if (!Input.GetMouseButton ((int)MouseButton.MouseButton_Right)) {
				deltaMouseRotationX += Input.GetAxis("Mouse X")*sensitivityX*Damping;  
				// For example, 78 plus 4.5 gives 82.5, which is clamped to 80.
				deltaMouseRotationX = Mathf.Clamp(deltaMouseRotationX, minimumX, maximumX);  
				
				deltaMouseRotationY += Input.GetAxis("Mouse Y")*sensitivityY*Damping;  
				deltaMouseRotationY = Mathf.Clamp(deltaMouseRotationY, minimumY, maximumY);
			}

			if (Input.GetMouseButton ((int)MouseButton.MouseButton_Right)) {
				deltaRotationZ += Input.GetAxis ("Mouse X") * sensitivityX * Damping;
				deltaRotationZ = Mathf.Clamp (deltaRotationZ, minimumZ, maximunZ);
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, transform.localEulerAngles.y, -deltaRotationZ);
			} else {
				// Mouse Y is negated into pitch, and deltaRotationZ is zeroed so the next
				// right-button drag starts its roll from zero.
				transform.localEulerAngles = new Vector3 (-deltaMouseRotationY, deltaMouseRotationX, bz1);
				lastTimePosition = transform.localEulerAngles;
				deltaRotationZ = 0;
			}
			Debug.Log ("到处看！->"+bz1);
		}
	}
	void Awake(){
		openRot = false;
	}

	// Use this for initialization
	void Start () {
		
	}
}
