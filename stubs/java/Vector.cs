// Stand-in for the maker's Java compatibility layer: java.util.Vector, a growable list.
using System.Collections;
using System.Collections.Generic;

namespace java.util
{
	public partial class Vector<T> : IEnumerable<T>
	{
		protected readonly List<T> items_ = new List<T>();

		public Vector() { }
		public Vector(int capacity) { items_.Capacity = capacity; }

		public int Size() { return items_.Count; }
		public T ElementAt(int index) { return items_[index]; }
		public T Get(int index) { return items_[index]; }
		/// <summary>
		/// On an empty vector these throw ArgumentOutOfRangeException, where Java's Vector throws
		/// NoSuchElementException.
		/// </summary>
		public T FirstElement() { return items_[0]; }
		public T LastElement() { return items_[items_.Count - 1]; }
		public void AddElement(T o) { items_.Add(o); }
		public bool Add(T o) { items_.Add(o); return true; }
		public void InsertElementAt(T o, int index) { items_.Insert(index, o); }
		public bool RemoveElement(T o) { return items_.Remove(o); }
		public void RemoveElementAt(int index) { items_.RemoveAt(index); }
		public T Remove(int index) { T o = items_[index]; items_.RemoveAt(index); return o; }
		public void RemoveAllElements() { items_.Clear(); }
		public void Clear() { items_.Clear(); }
		public bool Contains(T o) { return items_.Contains(o); }
		public int IndexOf(T o) { return items_.IndexOf(o); }
		public void CopyInto(T[] array) { items_.CopyTo(array); }
		public T this[int index] { get { return items_[index]; } set { items_[index] = value; } }
		public IEnumerator<T> GetEnumerator() { return items_.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return items_.GetEnumerator(); }
	}

	public partial class Vector : Vector<object>
	{
		public Vector() { }
		public Vector(int capacity) : base(capacity) { }
	}
}
