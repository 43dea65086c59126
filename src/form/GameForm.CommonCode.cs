/*
 * Runs one of several numbered game events against shared static state. The one-argument overload
 * forwards with zero parameters. TIndex 1 posts a news message, 2 counts workers and lists enabled
 * jobs before switching the form mode, 3 clears a per-human flag, and 4 advances the new-entry
 * flags of several catalogues; any other value does nothing. Every array must hold at least as
 * many entries as its matching Max count, since each loop runs up to that bound.
 */
using kairo;
namespace form
{
	public partial class GameForm:MyFormBase
	{
		/// <summary>
		/// Gives the length of the JobPointMax array built for TIndex 2, so every JobPoint value
		/// reached there must be below it.
		/// </summary>
		internal static int JobMem;
		internal static int EventGraphic;
		internal static string[] NewsTitle;
		internal static sbyte[] NewsMode;
		internal static int TaikaiMax;
		internal static int[] TaikaiEnabled;
		internal static sbyte[] TaikaiHakkenNew;
		internal static int ItemMax;
		internal static sbyte[] ItemEnabled;
		internal static sbyte[] ItemHakkenNew;
		internal static sbyte[] ItemLevel;
		internal static int TownScale;
		internal static sbyte[] SenmonEnabled;
		internal static sbyte[] SenmonHakkenNew;
		internal static int SenmonMax;
		internal static int KentikuMax;
		internal static sbyte[] KentikuEnabled;
		internal static sbyte[] KentikuHakkutuNew;
		internal static sbyte[] KentikuHakkenNew;
		internal static int[] KentikuMode;
		internal static int JobMax;
		internal static int[] JobPoint;
		internal static int[] JobPointMax;
		internal static sbyte[] JobEnabled;
		internal static sbyte[] JobHakkenNew;
		internal static sbyte[] ZyuminJobIndex;
		internal static int HumanMax;
		internal static int[] HumanEnabled;
		internal static short[] HumanZyumin;
		internal static sbyte[] HumanKigae;
		internal static int KaiwaNextNews;
		internal static int StatusX;
		internal static int StatusY;
		internal static int ListMax;
		/// <summary>
		/// After TIndex 2, its first ListMax slots hold the indices of enabled jobs, so it needs
		/// room for all of them.
		/// </summary>
		internal static int[] List;
		internal static int ModeForm;
		internal static int FormPageNow;
		internal static int FormY;

		/*メンバ定義*/
		/*---------------------イベント・会話---------------------*/
		/*---------------------	イベント処理	---------------------*/
		public static void  CommonCode(int TIndex)
		{
			CommonCode(TIndex, 0, 0);
		}
		public static void  CommonCode(int TIndex, int TPara0, int TPara1)
		{
			int a = 0;
			if (TIndex == 1)
			{
				//最新号の入手
				if (NewsMode[0] == 1)
				{
					EventGraphic = 3;
					EventGChange(4, EventGraphic);
					SoundPlay(1, 2);
					AddKaiwa(LT("『<0>』|とのニュースが入ってきました", NewsTitle[0]), 0, 0, 15, 3);
					KaiwaNextNews = 0;
					ModeForm = 29;
				}
				else
				{
					AddKaiwa(LT("ﾀｳﾝｽﾞｳｫｰｶｰの最新号|「<0>」が発行されました。", NewsTitle[0]), 0);
					KaiwaNextNews = 0;
				}
			}
			else if (TIndex == 2)
			{
				//就労者数表示
				JobPointMax = new int[JobMem];
				for (a = 0; a < HumanMax; a++)
				{
					if (HumanEnabled[a] == 1)
					{
						// Follows three lookups to a slot and counts one human there; e.g.
						// HumanZyumin 5, ZyuminJobIndex[5] 2 and JobPoint[2] 7 increment
						// JobPointMax[7]. The array is new and zeroed on each call, so counts
						// never carry over.
						JobPointMax[JobPoint[ZyuminJobIndex[HumanZyumin[a]]]]++;
					}
				}
				ListMax = 0;
				for (a = 0; a < JobMax; a++)
				{
					if (JobEnabled[a] == 1)
					{
						List[ListMax++] = a;
					}
				}
				StatusX = 0;
				StatusY = 0;
				FormY = 0;
				// The page comes from TPara0, so the one-argument overload opens page 0.
				FormPageNow = TPara0;
				ModeForm = 32;
			}
			else if (TIndex == 3)
			{
				//メッセージ解除
				for (a = 0; a < HumanMax; a++)
				{
					if (HumanEnabled[a] > 0)
					{
						if (HumanKigae[a] == 2)
						{
							HumanKigae[a] = 0;
						}
					}
				}
			}
			else if (TIndex == 4)
			{
				//成長史データ最終まとめ
				for (a = 0; a < KentikuMax; a++)
				{
					//新規発掘施設
					if (KentikuHakkutuNew[a] == 2)
					{
						// This flag only moves from 2 to 3; unlike the others it has no step from
						// 0 to 1.
						KentikuHakkutuNew[a] = 3;
					}
				}
				for (a = 0; a < JobMax; a++)
				{
					//新規発見版権
					if (JobHakkenNew[a] == 2)
					{
						JobHakkenNew[a] = 3;
					}
				}
				for (a = 0; a < ItemMax; a++)
				{
					//新規発見開発
					if (ItemHakkenNew[a] == 0)
					{
						//解説を受けていない状態なら　ここで解説フラグを立てる  200822
						if (ItemEnabled[a] == 2 || ItemLevel[a] <= TownScale)
						{
							// An item qualifies when ItemEnabled is 2 or its ItemLevel is at most
							// TownScale, e.g. level 3 with TownScale 4.
							ItemHakkenNew[a] = 1;
						}
					}
					// This runs after the 0 check, so a flag just set to 1 stays 1; only a flag
					// already at 2 moves to 3.
					if (ItemHakkenNew[a] == 2)
					{
						ItemHakkenNew[a] = 3;
					}
				}
				for (a = 0; a < SenmonMax; a++)
				{
					//新規発見専門
					if (SenmonHakkenNew[a] == 0)
					{
						//解説を受けていない状態なら　ここで解説フラグを立てる  200822
						if (SenmonEnabled[a] == 1)
						{
							SenmonHakkenNew[a] = 1;
						}
					}
					if (SenmonHakkenNew[a] == 2)
					{
						SenmonHakkenNew[a] = 3;
					}
				}
				for (a = 0; a < KentikuMax; a++)
				{
					//新規発見施設
					if (KentikuHakkenNew[a] == 0)
					{
						if (KentikuEnabled[a] >= 3)
						{
							// Only modes 1, 2, 3 and 5 qualify, and only when KentikuEnabled is at
							// least 3.
							if (KentikuMode[a] == 1 || KentikuMode[a] == 2 || KentikuMode[a] == 3 || KentikuMode[a] == 5)
							{
								KentikuHakkenNew[a] = 1;
							}
						}
					}
					if (KentikuHakkenNew[a] == 2)
					{
						KentikuHakkenNew[a] = 3;
					}
				}
				for (a = 0; a < TaikaiMax; a++)
				{
					//新規発見大会
					if (TaikaiHakkenNew[a] == 0)
					{
						if (TaikaiEnabled[a] >= 2)
						{
							TaikaiHakkenNew[a] = 1;
						}
					}
					if (TaikaiHakkenNew[a] == 2)
					{
						TaikaiHakkenNew[a] = 3;
					}
				}
			}
		}
	}
}
