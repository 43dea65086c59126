// Stand-in for Unity's in-app purchasing (UnityEngine.Purchasing): the called members only.
namespace UnityEngine.Purchasing
{
	public partial class Product
	{
	}
}
