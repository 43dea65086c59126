namespace fukuya.data
{
	/// <summary>
	/// What a customer asks to be dressed in (a coordinate request): the style it wants
	/// (casual_, grade_, dandy_, sexy_), the cloth ids of its special coordinate by slot
	/// (clothes_), and the event shown before it (-1: none).
	/// </summary>
	public partial class Coordinate
	{
		public int id_;
		public int casual_, grade_, dandy_, sexy_;
		public int[] clothes_;
		public int preCoordinateEvent_ = -1;
	}
}
