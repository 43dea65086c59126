// Stand-in for the maker's touch layer (kairo.unity.surface): the touch areas a surface
// registers each frame, their options, the events it hands to the surface, and effects.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public interface TouchValueAccessor
	{
		int GetTouchValue(int type, int index);
		void SetTouchValue(int type, int value);
	}

	public partial class TouchOption
	{
		public int flag;
		public int[] args;
		public int[] margin;
		public int[] keys;
		public int[] extendValues;
		public int[] dragCell;
		public float dragGridH;
		public int collisionBits;
		public int priority;

		public static TouchOption Create() { return new TouchOption(); }
		public static TouchOption Create(int flag) { return new TouchOption { flag = flag }; }
		public static TouchOption Create(params int[] args) { return new TouchOption { args = args }; }
		public static TouchOption Drag(params int[] cell) { return new TouchOption { dragCell = cell }; }

		public TouchOption Flag(int flag) { this.flag = flag; return this; }
		public TouchOption Arg(params int[] args) { this.args = args; return this; }
		public TouchOption ExtendValues(params int[] values) { extendValues = values; return this; }
	}

	public partial class TouchComponent
	{
		public int id, value, x, y, width, height;
		public TouchOption option;
		public int paintX, paintY, paintFrame;

		public TouchComponent(int id, int x, int y, int w, int h, int value, TouchOption option)
		{
			this.id = id; this.x = x; this.y = y; width = w; height = h; this.value = value; this.option = option;
		}

		public static long GetKey(int id, int value) { return ((long)id << 32) | (uint)value; }
		public long GetKey() { return GetKey(id, value); }
		public int GetPriority() { return option != null ? option.priority : 0; }
		public bool Hit(int px, int py) { return px >= x && py >= y && px < x + width && py < y + height; }

		// True when the option carries all of the given flag bits.
		public bool Check(int bits) { return option != null && (option.flag & bits) == bits; }

		public void SetPaint(int x, int y) { paintX = x; paintY = y; }
		public void SetPaint(int x, int y, int frame) { paintX = x; paintY = y; paintFrame = frame; }
	}

	public partial class TouchEvent
	{
		public const int TYPE_DOWN = 0;        // the touch went down on the component
		public const int TYPE_CLICK = 1;       // it went up on the component it went down on
		public const int TYPE_SELECT = 2;      // it is on the component (down, or moved onto it)
		public const int TYPE_TAP = 5;         // a down and up on the component without leaving it
		public const int TYPE_OUT = 6;         // it left the component
		public const int TYPE_HOLD = 7;        // it stays on the component
		public const int TYPE_UP = 10;         // it went up
		public const int TYPE_GRID_DRAG = 11;
		public const int TYPE_PINCH = 12;
		public const int TYPE_REPEAT = 13;     // pressed, and again while held

		public int type;
		public TouchComponent component;
		public int x, y, dx, dy;

		public TouchEvent(int type, TouchComponent component, int x, int y, int dx, int dy)
		{
			this.type = type; this.component = component; this.x = x; this.y = y; this.dx = dx; this.dy = dy;
		}
	}

	public partial class MotionEvent
	{
		public const int ACTION_DOWN = 0;
		public const int ACTION_UP = 1;
		public const int ACTION_MOVE = 2;

		private readonly int action_;
		private readonly float x_, y_;

		public MotionEvent(int action, float x, float y) { action_ = action; x_ = x; y_ = y; }
		public int GetAction() { return action_; }
		public float GetX() { return x_; }
		public float GetY() { return y_; }
	}

	public partial class TouchEffect
	{
		public int id_;
		public float x_, y_, vx_, vy_;
		public int frame_;
		public TouchComponent component_;
		public object[] args_;

		public void Update() { x_ += vx_; y_ += vy_; frame_++; }
	}

	public partial class TouchEffectManager
	{
		private static readonly TouchEffectManager instance_ = new TouchEffectManager();
		private readonly List<TouchEffect> effects_ = new List<TouchEffect>();

		public static TouchEffectManager GetInstance() { return instance_; }

		public TouchEffect AddEffect(SurfaceBase surface, int id, float x, float y, TouchComponent c, object[] args)
		{
			TouchEffect e = new TouchEffect { id_ = id, x_ = x, y_ = y, component_ = c, args_ = args };
			effects_.Add(e);
			return e;
		}

		// Effects live a few frames and then end.
		public void Update()
		{
			foreach (TouchEffect e in effects_) e.Update();
			effects_.RemoveAll(e => e.frame_ > 10);
		}
	}
}
