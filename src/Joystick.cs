/*
 * Drives an on-screen UI joystick from pointer events and turns the touch offset into a normalized
 * axis. The press, drag and release handlers update currentTouchPos and isHolding. While holding,
 * Update recomputes the axis every frame and fires the holding callbacks. A Move joystick jumps to
 * the touch point on press, starts holding on drag and snaps back on release, while other types
 * hold from the press itself. Static events reach listeners of every joystick, and the instance
 * delegates serve just this one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Joystick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public delegate void JoystickEventHandler(Joystick joystick);

	/// <summary>
	/// Static, so subscribers hear from every Joystick instance and must inspect the passed
	/// joystick to tell them apart.
	/// </summary>
	public static event Joystick.JoystickEventHandler OnJoystickHolding;

	public static event Joystick.JoystickEventHandler OnJoystickMoveStart;

	public static event Joystick.JoystickEventHandler OnJoystickMoveEnd;

	public static event Joystick.JoystickEventHandler OnJoystickPress;

	public Joystick.JoystickEventHandler OnSkillJoystickHolding;

	public Joystick.JoystickEventHandler OnSkillJoystickPress;

	public Joystick.JoystickEventHandler OnSkillJoystickMoveStart;

	public Joystick.JoystickEventHandler OnSkillJoystickMoveEnd;

	public EnumJoystickType joystickType;

	public bool isDisable;

	public bool isLimitInCircle = true;

	public int radius = 100;

	/// <summary>
	/// Background alpha when idle; Awake overrides it per joystick type.
	/// </summary>
	private float minAlpha = 0.3f;

	/// <summary>
	/// Each component stays within [-1, 1] while isLimitInCircle is on.
	/// </summary>
	public Vector2 joystickAxis = Vector2.zero;

	/// <summary>
	/// Axis from the previous calculation, kept so callers can compare frames.
	/// </summary>
	private Vector2 lastJoystickAxis = Vector2.zero;

	private bool isHolding;

	public Vector2 JoystickAxis
	{
		get
		{
			return this.joystickAxis;
		}
	}

	public Vector2 LastJoystickAxis
	{
		get
		{
			return this.lastJoystickAxis;
		}
	}

	public bool IsHolding
	{
		get
		{
			return this.isHolding;
		}
	}

	public RectTransform joystickImage;

	public RectTransform joyRectTransform;

	public Image background;

	public Image thumbIcon;

	public Image dir;

	private void Awake()
	{
		this.background.transform.localPosition = Vector3.zero;
		this.thumbIcon.transform.localPosition = Vector3.zero;
		this.thumbIcon.gameObject.SetActive(false);
		this.SetJoystickSize(this.radius);
		// Skill joysticks stay nearly invisible when idle, while others dim to 0.3.
		if (this.joystickType == EnumJoystickType.Skill)
		{
			this.minAlpha = 0.01f;
		}
		else
		{
			this.minAlpha = 0.3f;
		}
		this.SetLighting(this.minAlpha);
	}

	private Vector2 currentTouchPos;

	public Vector2 GetCurrentTouchPos()
	{
		return currentTouchPos;
	}

	private void Update()
	{
		if (this.isDisable)
		{
			return;
		}
		if (this.IsHolding)
		{
			// Uses the last stored touch position, which OnDrag updates, so the axis is recomputed
			// every frame even without new pointer events.
			this.CalculateJoystickAxis(this.currentTouchPos);
			if (Joystick.OnJoystickHolding != null)
			{
				Joystick.OnJoystickHolding(this);
			}
			if (this.OnSkillJoystickHolding != null)
			{
				this.OnSkillJoystickHolding(this);
			}
		}
	}

	private bool isStartDrag;

	private Camera _camera;

	public void OnPointerDown(PointerEventData eventData)
	{
		// The camera from the first press is cached and reused for every later screen-to-local
		// conversion.
		if (this._camera == null)
		{
			this._camera = eventData.pressEventCamera;
		}
		if (this.joystickType != EnumJoystickType.Skill)
		{
			this.SetLighting(1f);
		}
		if (this.joystickType == EnumJoystickType.Move)
		{
            // Scales screen pixels to the reference resolution in Const, so anchoredPosition lands
            // under the finger on any screen size.
            Vector3 referencePosition = new Vector3(Const.ScreenWidth / Screen.width * eventData.position.x,
                Const.ScreenHeight / Screen.height * eventData.position.y,
                0);
            this.joyRectTransform.anchoredPosition = referencePosition;
		}
		else
		{
			// Non-move joysticks start holding right away, while a Move joystick waits for
			// OnBeginDrag.
			this.isHolding = true;
		}
		this.thumbIcon.transform.localPosition = Vector3.zero;
		this.thumbIcon.gameObject.SetActive(true);
		this.currentTouchPos = eventData.position;
		if (Joystick.OnJoystickPress != null)
		{
			Joystick.OnJoystickPress(this);
		}
		if (this.OnSkillJoystickPress != null)
		{
			this.OnSkillJoystickPress(this);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		this.isStartDrag = false;
		this.currentTouchPos = eventData.position;
		this.thumbIcon.transform.localPosition = Vector3.zero;
		if (this.joystickType == EnumJoystickType.Skill)
		{
			this.SetLighting(this.minAlpha);
		}
		else
		{
			// Non-skill joysticks fade from full alpha to minAlpha over half a second; skill
			// joysticks drop straight back.
			this.FadeOut(1f, this.minAlpha);
		}
		this.thumbIcon.gameObject.SetActive(false);
		if (this.joystickType == EnumJoystickType.Move)
		{
			// Returns the move joystick to its rest position.
			this.joyRectTransform.anchoredPosition3D = new Vector3(144f, 144f, 0f);
		}
		this.isHolding = false;
		if (Joystick.OnJoystickMoveEnd != null)
		{
			Joystick.OnJoystickMoveEnd(this);
		}
		if (this.OnSkillJoystickMoveEnd != null)
		{
			this.OnSkillJoystickMoveEnd(this);
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if(this.joystickType == EnumJoystickType.Move){
			this.isHolding = true;
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (this.isDisable)
		{
			return;
		}
		// MoveStart fires once per gesture, because isStartDrag is reset only in OnPointerUp.
		if (!this.isStartDrag)
		{
			this.isStartDrag = true;
			if (Joystick.OnJoystickMoveStart != null)
			{
				Joystick.OnJoystickMoveStart(this);
			}
			if (this.OnSkillJoystickMoveStart != null)
			{
				this.OnSkillJoystickMoveStart(this);
			}
		}
		this.currentTouchPos = eventData.position;
	}

	public void OnEndDrag(PointerEventData eventData)
	{
	}

	/// <summary>
	/// The axis is the thumb offset divided by radius. Example: with radius 100, an offset of (120,
	/// 160) has length 200, so it is scaled to (60, 80) and the axis becomes (0.6, 0.8).
	/// </summary>
	private void CalculateJoystickAxis(Vector2 touchPos)
	{
		Vector3 localPosition = Vector3.zero;
		Vector2 localPoint;
		// If the point cannot be mapped into the rectangle, the offset starts from zero.
		if (RectTransformUtility.ScreenPointToLocalPointInRectangle(this.joystickImage, new Vector3(touchPos.x, touchPos.y, 0f), this._camera, out localPoint))
		{
			localPosition = new Vector3(localPoint.x, localPoint.y, 0f);
		}
		// Makes the offset relative to this joystick's own local position.
		localPosition -= base.transform.localPosition;
		if (this.isLimitInCircle && localPosition.magnitude > (float)this.radius)
		{
			localPosition = localPosition.normalized * (float)this.radius;
		}
		this.thumbIcon.transform.localPosition = localPosition;
		this.lastJoystickAxis = this.joystickAxis;
		this.joystickAxis = new Vector2(localPosition.x / (float)this.radius, localPosition.y / (float)this.radius);
	}

	private void SetJoystickSize(int radius)
	{
	}

	public void SetLighting(float alpha)
	{
		// Stops any running fade so it cannot overwrite the alpha set here.
		iTween.Stop(base.gameObject, "value");
		this.background.color = new Color(255f, 255f, 255f, alpha);
	}

	private void FadeOut(float fromAlpha, float toAlpha)
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("easetype", iTween.EaseType.linear);
		hashtable.Add("from", fromAlpha);
		hashtable.Add("to", toAlpha);
		hashtable.Add("time", 0.5f);
		// iTween calls OnFadeOutTween by name on each step, passing the interpolated alpha.
		hashtable.Add("onupdate", "OnFadeOutTween");
		iTween.ValueTo(base.gameObject, hashtable);
	}

	private void OnFadeOutTween(float value)
	{
		this.background.color = new Color(255f, 255f, 255f, value);
	}
}
