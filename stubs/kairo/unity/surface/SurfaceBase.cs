// Stand-in for the maker's touch surface (kairo.unity.surface.SurfaceBase). Each frame the
// code registers touch areas between BeginTouchRegist and EndTouchRegist; a touch that the host
// hands in (OnReceiveTouchEvent, in pixels) is turned into game units and into TouchEvents for
// every area registered in the last frame that it hits, which go to OnTouchEvent.
using System.Collections.Generic;
using kairo.unity.ui;

namespace kairo.unity.surface
{
	public abstract partial class SurfaceBase
	{
		private readonly List<TouchComponent> components_ = new List<TouchComponent>();
		private readonly List<TouchEvent> events_ = new List<TouchEvent>();
		private readonly List<long> downKeys_ = new List<long>();
		private bool touching_;
		private int scaleRatio_ = 100;
		private int x_, y_, width_ = 240, height_ = 400;

		public bool registTouch = true;
		public int lastTouchX, lastTouchY;

		public void SetScaleRatio(int ratio) { scaleRatio_ = ratio; }
		public int GetScaleRatio() { return scaleRatio_; }
		public int GetX() { return x_; }
		public int GetY() { return y_; }
		public int GetWidth() { return width_; }
		public int GetHeight() { return height_; }
		public int GetGameWidth() { return width_ * 100 / scaleRatio_; }
		public int GetGameHeight() { return height_ * 100 / scaleRatio_; }

		public virtual bool IsGameSurface() { return false; }
		public virtual void DoEnd() { components_.Clear(); }
		public virtual void OnKeyDown(int key) { }
		public virtual void RotateClear() { }
		public virtual void Draw(Graphics g) { }
		protected abstract void OnTouchEvent(TouchEvent e);

		public virtual void BeginTouchRegist(Graphics g) { components_.Clear(); }
		public virtual void EndTouchRegist(Graphics g) { }
		public void ClearTouchComponent() { components_.Clear(); }

		public TouchComponent AddTouchComponent(int id, int x, int y, int w, int h, int value, TouchOption opt)
		{
			TouchComponent c = new TouchComponent(id, x, y, w, h, value, opt);
			components_.Add(c);
			return c;
		}

		public int GetComponentLength() { return components_.Count; }
		public TouchComponent GetComponent(int index) { return components_[index]; }
		public TouchComponent GetComponent(int id, int value) { return components_.Find(c => c.id == id && c.value == value); }
		public TouchComponent GetComponentId(int id) { return components_.Find(c => c.id == id); }

		public bool IsTouch() { return touching_; }
		public bool CheckTouch(int id, int value) { return touching_ && downKeys_.Contains(TouchComponent.GetKey(id, value)); }
		public bool CheckFirstTouch(int id, int value) { return touching_ && downKeys_.Count > 0 && downKeys_[0] == TouchComponent.GetKey(id, value); }

		// The events being handed out for the current touch, for handlers that look at the others.
		public TouchEvent GetTouchEventId(int id, int type) { return events_.Find(e => e.component.id == id && e.type == type); }
		public TouchEvent GetTouchEventKey(long key, int type) { return events_.Find(e => e.component.GetKey() == key && e.type == type); }

		public virtual void OnReceiveTouchEvent(MotionEvent evt)
		{
			int gx = (int)((evt.GetX() - x_) * 100 / scaleRatio_);
			int gy = (int)((evt.GetY() - y_) * 100 / scaleRatio_);
			lastTouchX = gx;
			lastTouchY = gy;
			List<TouchComponent> hits = components_.FindAll(c => c.Hit(gx, gy));
			events_.Clear();
			switch (evt.GetAction())
			{
				case MotionEvent.ACTION_DOWN:
					touching_ = true;
					downKeys_.Clear();
					// The area registered last is drawn on top, so it is the first touched.
					for (int i = hits.Count - 1; i >= 0; i--) downKeys_.Add(hits[i].GetKey());
					foreach (TouchComponent c in hits)
					{
						events_.Add(new TouchEvent(TouchEvent.TYPE_DOWN, c, gx, gy, 0, 0));
						events_.Add(new TouchEvent(TouchEvent.TYPE_SELECT, c, gx, gy, 0, 0));
						events_.Add(new TouchEvent(TouchEvent.TYPE_REPEAT, c, gx, gy, 0, 0));
					}
					break;
				case MotionEvent.ACTION_MOVE:
					foreach (TouchComponent c in hits)
						events_.Add(new TouchEvent(downKeys_.Contains(c.GetKey()) ? TouchEvent.TYPE_HOLD : TouchEvent.TYPE_SELECT, c, gx, gy, 0, 0));
					break;
				case MotionEvent.ACTION_UP:
					touching_ = false;
					foreach (TouchComponent c in components_)
					{
						if (!downKeys_.Contains(c.GetKey())) continue;
						if (hits.Contains(c))
						{
							events_.Add(new TouchEvent(TouchEvent.TYPE_CLICK, c, gx, gy, 0, 0));
							events_.Add(new TouchEvent(TouchEvent.TYPE_TAP, c, gx, gy, 0, 0));
						}
						else
							events_.Add(new TouchEvent(TouchEvent.TYPE_OUT, c, gx, gy, 0, 0));
						events_.Add(new TouchEvent(TouchEvent.TYPE_UP, c, gx, gy, 0, 0));
					}
					downKeys_.Clear();
					break;
			}
			foreach (TouchEvent e in events_.ToArray()) OnTouchEvent(e);
			events_.Clear();
		}
	}
}
