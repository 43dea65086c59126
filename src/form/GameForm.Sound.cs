/*
 * Plays index 0 as background music and index 1 as effects, offsetting effect ids by 6.
 */
using fukuya.main;

namespace form
{
public partial class GameForm : MyFormBase
{
	////////////////////////////////////////////////////////////////

	public static void SoundPlay(int TIndex, int TSound)
	{
		SoundPlay(TIndex, TSound, 0);
	}

	public static void SoundPlay(int TIndex, int TSound, int TMode)
	{
		// Sound -1 selects the main track and skips replaying it if already current.
		if(TIndex == 0 && TSound == -1)
		{ //音楽切替	
			if(SoundBGM == SoundMainBGM())
			{
				return; //指定の音楽なら変更しない
			}

			SoundBGM = SoundMainBGM();
			TSound = SoundBGM;
		}
		if(TIndex == 0)
		{
			apdat_.PlayBgm(SoundBGM);
		}

		//★再生

		if(TIndex == 1)
		{ //効果音
			// Ids 2 to 5 become jingles 8 to 11.
			if(TSound==2 || TSound==3 || TSound==4 || TSound==5)
			{ //ジングルに割り当て
				apdat_.PlayJingle(6 + TSound);
			}
			else
			{
				apdat_.PlaySe(6 + TSound);
			}
		}
	}
}
}
