/// <summary>
/// Turns horizontal pointer movement inside this object's area into drag and leave callbacks. On
/// press, Update stores the x position in start and the time in touchTime. While the button is
/// held, checkIsDrag reports a drag once the pointer is more than distance pixels from start and
/// fills dir, diff and speed. Update then calls dragDelegate and moves start to the current x.
/// Releasing inside the area, or leaving the area while touched or dragging, calls leaveDelegate
/// and returns to WAIT.
/// </summary>
public class SO_ListButtonAcross : SO_ListButton
{
	public override bool checkIsDrag()
	{
		UnityEngine.Vector3 mousePosition = UnityEngine.Input.mousePosition;
		if (mousePosition.x - this.start > this.distance)
		{
			this.dir = 10000;
			// diff converts pixels to a scaled offset against an 800-wide reference, times 0.7: 40
			// px at scale 1 gives 40/800*0.7 = 0.035.
			this.diff = (UnityEngine.Input.mousePosition.x - this.start) / GlobalDefineData.screenScale.x / 800f * 0.7f;
			this.speed = this.diff / (UnityEngine.Time.time - this.touchTime);
			// speed is diff per second since the press; when it is capped at 0.7, diff is
			// recomputed so it stays equal to speed times the elapsed time.
			if (this.speed > 0.7f)
			{
				this.speed = 0.7f;
				this.diff = this.speed * (UnityEngine.Time.time - this.touchTime);
			}
			return true;
		}
		if (this.start - UnityEngine.Input.mousePosition.x > this.distance)
		{
			this.dir = 10001;
			this.diff = (UnityEngine.Input.mousePosition.x - this.start) / GlobalDefineData.screenScale.x / 800f * 0.7f;
			this.speed = this.diff / (UnityEngine.Time.time - this.touchTime);
			if (this.speed < -0.7f)
			{
				this.speed = -0.7f;
				this.diff = this.speed * (UnityEngine.Time.time - this.touchTime);
			}
			GunshipGameLogShow.Instance.GameShowUpdate();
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
		// The threshold is 10 px times the horizontal screen scale, so a scale of 1.5 needs 15 px
		// of movement.
		this.distance = GlobalDefineData.screenScale.x * 10f;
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
				// On the press frame start equals the current x, so checkIsDrag cannot report a
				// drag in that same frame.
				this.start = UnityEngine.Input.mousePosition.x;
				this.newState = SO_BaseButton.ButtonState.TOUCH;
				this.touchTime = UnityEngine.Time.time;
			}
			if (UnityEngine.Input.GetMouseButton(0) && this.checkIsDrag())
			{
				this.newState = SO_BaseButton.ButtonState.DRAG;
				// Rebasing start makes the next diff measure movement since this drag, while
				// touchTime still dates from the press.
				this.start = UnityEngine.Input.mousePosition.x;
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
		GunshipGameLogShow.Instance.GameShowUpdate();
	}
}
