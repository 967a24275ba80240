/// <summary>
/// Reports vertical drags within this object's area, the y-axis mirror of the horizontal list
/// button. On press, Update stores y in start and the time in touchTime. While the button is held,
/// checkIsDrag fires once y moves more than distance pixels from start. It sets dir to 10002 for
/// upward and 10003 for downward movement, then Update calls dragDelegate and rebases start.
/// Release inside the area, or leaving it while touched or dragging, calls leaveDelegate and resets
/// the state to WAIT.
/// </summary>
public class SO_ListButtonVertical : SO_ListButton
{
	public override bool checkIsDrag()
	{
		UnityEngine.Vector3 mousePosition = UnityEngine.Input.mousePosition;
		if (mousePosition.y - this.start > this.distance)
		{
			this.dir = 10002;
			// Vertical movement is scaled against a 480-high reference: 24 px at scale 1 gives
			// 24/480*0.7 = 0.035.
			this.diff = (UnityEngine.Input.mousePosition.y - this.start) / GlobalDefineData.screenScale.y / 480f * 0.7f;
			this.speed = this.diff / (UnityEngine.Time.time - this.touchTime);
			if (this.speed > 0.7f)
			{
				this.speed = 0.7f;
				this.diff = this.speed * (UnityEngine.Time.time - this.touchTime);
			}
			return true;
		}
		if (this.start - UnityEngine.Input.mousePosition.y > this.distance)
		{
			this.dir = 10003;
			// Moving down makes diff and speed negative, so the cap here is -0.7 rather than 0.7.
			this.diff = (UnityEngine.Input.mousePosition.y - this.start) / GlobalDefineData.screenScale.y / 480f * 0.7f;
			this.speed = this.diff / (UnityEngine.Time.time - this.touchTime);
			if (this.speed < -0.7f)
			{
				this.speed = -0.7f;
				this.diff = this.speed * (UnityEngine.Time.time - this.touchTime);
			}
			GunshipGameLogShow.Instance.FuncShowLogic();
			return true;
		}
		return false;
	}

	public void drag()
	{
		this.dragDelegate(this);
	}

	public override void getDistance()
	{
		// distance is set once from Start, so a later change to screenScale.y has no effect until
		// getDistance is called again.
		this.distance = GlobalDefineData.screenScale.y * 10f;
	}

	public void leave()
	{
		this.leaveDelegate(this);
	}

	private void Start()
	{
		this.getDistance();
	}

	private void Update()
	{
		if (this.inArea(UnityEngine.Input.mousePosition, base.gameObject))
		{
			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				// Same-frame guard: start equals the current y here, so no drag can be reported on
				// the press frame.
				this.start = UnityEngine.Input.mousePosition.y;
				this.newState = SO_BaseButton.ButtonState.TOUCH;
				this.touchTime = UnityEngine.Time.time;
			}
			if (UnityEngine.Input.GetMouseButton(0) && this.checkIsDrag())
			{
				this.newState = SO_BaseButton.ButtonState.DRAG;
				this.start = UnityEngine.Input.mousePosition.y;
				this.drag();
			}
			if (UnityEngine.Input.GetMouseButtonUp(0) && (this.newState == SO_BaseButton.ButtonState.TOUCH || this.newState == SO_BaseButton.ButtonState.DRAG))
			{
				this.leave();
				this.newState = SO_BaseButton.ButtonState.WAIT;
			}
		}
		else if (this.newState == SO_BaseButton.ButtonState.TOUCH || this.newState == SO_BaseButton.ButtonState.DRAG)
		{
			this.leave();
			this.newState = SO_BaseButton.ButtonState.WAIT;
		}
		GunshipGameLogShow.Instance.FuncShowLogic();
	}
}
