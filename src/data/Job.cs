namespace fukuya.data
{
	/// <summary>
	/// A trade a customer can take up. Its uniform is a body image pair (-1: not part of the
	/// uniform); trying on a cloth of that image can change the customer's job.
	/// </summary>
	public partial class Job
	{
		public int id_;
		public string name_;
		public int bodyUpper_;
		public int bodyLower_;
		public bool visible_;
		public bool new_;
	}
}
