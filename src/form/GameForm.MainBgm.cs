/*
 * Maps the shared TownScale value to a main background music index from 0 to 3, one index per
 * scale step.
 */
using System.Security.Cryptography;

namespace form
{
	public partial class GameForm : MyFormBase
	{
		public static int SoundMainBGM()
		{
			int SoundMainBGMRet = default;
			if (TownScale <= 1)
			{
				SoundMainBGMRet = 0;
			}
			else if (TownScale <= 2)
			{
				SoundMainBGMRet = 1;
			}
			else if (TownScale <= 3)
			{
				SoundMainBGMRet = 2;
			}
			else if (TownScale <= 4)
			{
				SoundMainBGMRet = 3;
			}
			// Scales above 4 match no branch and return the default 0, the same as scales of 1 or
			// less.
			return SoundMainBGMRet;
		}
	}
}
