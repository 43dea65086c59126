/*
 * Runs one queued town event per call. DoEvent takes the lowest EventMode slot that is set while
 * ModeForm is MODE_0_None, copies that slot's EventTemp and EventTemp2 values into EventSuzi and
 * EventSuzi2, and branches on the mode number. The branches change the shared static town state,
 * queue news, talk and messages through AddNews, AddKaiwa and AddMessage, and often set ModeForm
 * to a screen. The slot is then cleared, EventMax recounted and SoftKeyChange called before the
 * loop breaks, so a screen left open holds back every later slot until ModeForm returns to
 * MODE_0_None.
 */
namespace form {
using System;
using System.Collections.Generic;
using kairo;
using kairo.common;
using kairo.unity;
	public partial class GameForm {

		/// <summary>
		/// Called again and again. A call that finds a ready slot handles exactly that one; a call
		/// made while ModeForm is nonzero does nothing.
		/// </summary>
		public void DoEvent() {
			int i, j, j0, j1;
			string s, tx;
			int jCh1, jCh2;
			int[] jCh3;
			int t1, t2;
			long[] l;
			long l1;
			int id3, idNext, idZyumin, idZyumin0;
			int jCount;
			string txh1;
			int jx, jy, hp, num, num0, num2, k, jCount2;
			String keyName3 = null;
			kairo.unity.ui.Dialog myDialog;

			try {
				// Index order is the priority: a lower slot always runs before a higher one,
				// whatever order the slots were set in.
				for (i = 0; i < EventMode.Length; i++) {
					// ModeForm cannot change before the first match. So while it is nonzero, every
					// slot is skipped in this call, not just the first.
					if (EventMode[i] > 0 && ModeForm == (int)MODE_FORM.MODE_0_None) {
						// Every branch below reads its arguments from these two shared fields,
						// never from EventTemp directly.
						EventSuzi = EventTemp[i];
						EventSuzi2 = EventTemp2[i];

						// Mode 1 marks the research of a building kind as done. EventSuzi2 is the
						// kind index and EventSuzi picks the caption.
						if (EventMode[i] == 1) {

//産業の研究完了
							SoundPlay(1, 3);
							KentikuIndex = EventSuzi2;
							// State 3 is the level that the clear count in mode 5 (KentikuEnabled
							// >= 3) and the summary in CommonCode(4) treat as available.
							KentikuEnabled[KentikuIndex] = 3;
							// A KentikuBillMax of 0 is raised to 1; any larger value is kept, so
							// repeating the event never lowers it.
							if (KentikuBillMax[KentikuIndex] == 0) {
								KentikuBillMax[KentikuIndex] = 1;
							}
							EventGraphic = GRAPHIC_SCREEN_0;
							EventGChange(4, EventGraphic);
							EventStringCenter = -1;
							txh1 = "";
							// EventSuzi 0 uses the fixed caption and 1 uses the kind's own name.
							// Any other value leaves EventCaption as the last event set it.
							if (EventSuzi == 0) {
								EventCaption = LT("産業発掘");
							} else if (EventSuzi == 1) {
								EventCaption = LT(KentikuName[KentikuIndex]);
							}
							// Kinds of mode 1 get a one-line message; every other mode gets the
							// two-part message naming the kind. Because txh1 starts empty, the +=
							// calls build the text from nothing.
							if (KentikuMode[KentikuIndex] == 1) {
								txh1 = LT("新しい道が増えました!!");
							} else {
								txh1 += LT("<0>の研究が完了!!|", LT(KentikuName[KentikuIndex]));
								txh1 += LT("新しい産業が増えました");
							}
							// Counted on every completion event, so a kind finished twice counts
							// twice.
							ZaibatuKenMax++;
							AddKaiwa(txh1, 0, 0, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_3_Normal);
							
							// EventKentiku and the two draw flags are set before ModeForm moves to
							// MODE_29_EVENT, so they are in place when that screen takes over.
							// KeyAnimeT at 0 restarts its animation count.
							EventKentiku = KentikuIndex;
							EventDrawBanzai = 1;
							EventDrawHanabi = 1;
							ModeForm = (int)MODE_FORM.MODE_29_EVENT;
							KeyAnimeT = 0;//アニメ始まった
						}

						// Mode 2: a new resident arrives, and EventSuzi is its HumanIndex. No talk
						// is queued here; MODE_14_NEW_ZYUMIN is entered with FormX at 2 and
						// FormTime at 0.
						if (EventMode[i] == 2) {

//新たに住民が誘致された場合の住民開発
							SoundPlay(1, 3);
							HumanIndex = EventSuzi;
							EventGraphic = GRAPHIC_SCREEN_2;
							EventGChange(4, EventGraphic);
							KeyAnimeT = 0;//アニメ始まった
							FormX = 2;
							FormTime = 0;
							ModeForm = (int)MODE_FORM.MODE_14_NEW_ZYUMIN;
						}

						// Mode 3: the opening guide talk, queued with 0 as its mode argument so no
						// screen follows it.
						if (EventMode[i] == 3) {

//ゲーム開始時の案内
							s = "こんにちわ!!/私がガイド役を務める秘書の秘山ひしょ子です。これからよろしくお願いします。/この街の住民達はｵﾌｨｽで給料を稼いでお店で使います。|お店の売上は、私達財閥の手元に入ってきます。/新しい会社を建てたり、産業を研究して財閥を発展させましょう!!/住民達は会社に行ったり公園でふれあいながら成長して、乗り物にのるようにもなるそうです。/詳しい遊び方はメニューの中からいつでも調べることができますよ。/まずは住民を増やすために住宅を誘致しましょう。ﾒﾆｭｰ画面の建築から環境を選び、住宅誘致を選択して下さい。";
							if (kairo.common.cfg.Config.TRIAL_VERSION) {
								// TaikenEnd counts in the same steps as TimeDay: 48 to a year and
								// 4 to a month. For TaikenEnd 96, the year is 96 / 48 + 1 = 3 and
								// the month is (95 / 4) % 12 + 1 = 12. The tab between the two
								// fills <0> and <1>, as in every multi-value LT call here.
								s += LT("/なお、このLite版では<0>年の<1>月まで遊べます。どうぞお楽しみください。", (TaikenEnd / 48 + 1) + "\t" + ((((TaikenEnd - 1) /4))% 12 + 1));
							}
							AddKaiwa(s, 0);
						}

						// Mode 4: the yearly rent. CheckTown runs before any building figure is
						// reset or any rent is summed.
						if (EventMode[i] == 4) {

//家賃収入
							CheckTown();
							// Only enabled buildings are reset. KentikuRieki is reset per kind
							// through BillKentiku, so a kind with no enabled building keeps its
							// old figure.
							for (j = 0; j < BillMax; j++) {
								if (BillEnabled[j] == 1) {
									KentikuRieki[BillKentiku[j]] = 0;
									BillRaikyaku[j] = 0;
									BillBonus[j] = 0;
									BillRieki[j] = 0;
									BillUriage[j] = 0;
								}
							}
							// List collects the mode 1 kinds whose KaishaPListMax entry, reached
							// through KentikuPoint, is above 0. It must have room for every such
							// kind.
							ListMax = 0;
							for (j = 0; j < KentikuMax; j++) {
								if (KentikuMode[j] == 1 && KaishaPListMax[KentikuPoint[j]] > 0) {
									List[ListMax++] = j;
								}
							}
							// Last year's total moves to YatinKyonenMax before YatinMax restarts
							// from 0.
							YatinKyonenMax = YatinMax;
							YatinMax = 0;
							// For each listed kind, every enabled resident whose home building is
							// of that kind adds the MapNedan price of the home's cell times
							// KentikuShort[kind][0] / 100. A home priced 300 with a rate of 120
							// adds 300 * 120 / 100 = 360. The division is done per resident, so
							// each home loses its own remainder. A HumanHome below 0 is skipped
							// before it is used as an index.
							for (j = 0; j < ListMax; j++) {
								for (k = 0; k < HumanMax; k++) {
									if (HumanEnabled[k] > 0 && HumanHome[k] >= 0 && KentikuMode[BillKentiku[HumanHome[k]]] == 1) {
										if (BillKentiku[HumanHome[k]] == List[j]) {
											YatinMax += MapNedan(BillPointX[HumanHome[k]], BillPointY[HumanHome[k]]) * KentikuShort[List[j]][0] / 100;
										}
									}
								}
							}
							// The cursor and page fields are reset so MODE_24_KAKAKU starts at its
							// first page. AddKaiwa gets that mode number as its second argument,
							// as the other calls here do when a screen follows the talk.
							StatusX = 0;
							StatusY = 0;
							FormX = 0;
							FormY = 0;
							FormPageNow = 0;
							ModeForm = (int)MODE_FORM.MODE_24_KAKAKU;
							AddKaiwa("今年度の家賃収入がありました。/家賃収入は住宅の種類と地価によって計算されて財閥に入ります。", ModeForm);
						}

						// Mode 5: the clear score. It sets a flag in the system save, keeps the
						// game's music in GameBGM while track 5 plays, and sums the town into
						// ClearPoint[0] to ClearPoint[8].
						if (EventMode[i] == 5) {

//クリアポイントの計算
							KeyDown[5] = 0;
							apdat_.sysSave_.ints[11] = 1;
							GameBGM = SoundBGM;
							SoundBGM = 5;
							SoundPlay(0, SoundBGM);
							SysSpeedLockOff = 1;
							TitleBakuhaTime[0] = 0;
							jx = 0;
							jy = 0;
							hp = 0;
							num = 0;
							// Only residents with HumanEnabled exactly 1 count. jx counts them, jy
							// sums their savings, hp sums their four current parameters, and num
							// counts those whose job index is 5 or more.
							for (k = 0; k < HumanMax; k++) {
								if (HumanEnabled[k] == 1) {
									jy += HumanChokin[k];
									hp += ZyuminParaNow_[HumanZyumin[k]][0];
									hp += ZyuminParaNow_[HumanZyumin[k]][1];
									hp += ZyuminParaNow_[HumanZyumin[k]][2];
									hp += ZyuminParaNow_[HumanZyumin[k]][3];
									if (ZyuminJobIndex[HumanZyumin[k]] >= 5) {
										num++;
									}
									jx++;
								}
							}
							num0 = 0;
							// jCh3 is sized by SenmonMem, but only the first SenmonMax entries are
							// cleared and used; a new int array already holds zeros.
							jCh3 = new int[SenmonMem];
							num2 = 0;
							for (j = 0; j < SenmonMax; j++) {
								jCh3[j] = 0;
							}
							// For each enabled building, num2 counts those of mode 2. jCh3[k]
							// counts the buildings with a BillSenmon value above 0 for district k.
							for (j = 0; j < BillMax; j++) {
								if (BillEnabled[j] == 1) {
									if (KentikuMode[BillKentiku[j]] == 2) {
										num2++;
									}
									for (k = 0; k < SenmonMax; k++) {
										if (BillEnabled[j] == 1) {
											if (BillSenmon[j][k] > 0) {
												jCh3[k]++;
											}
										}
									}
								}
							}
							// num0 ends as the number of districts found on at least one building,
							// not the number of buildings.
							for (j = 0; j < SenmonMax; j++) {
								if (jCh3[j] > 0) {
									num0++;
								}
							}
							jCount2 = 0;
							// Each kind that is researched, or has a KaishaPListMax entry above 0,
							// adds its level plus one, so a level-0 kind still adds 1.
							for (j = 0; j < KentikuMax; j++) {
								if (KentikuEnabled[j] >= 3 || KaishaPListMax[KentikuPoint[j]] > 0) {
									jCount2 += KentikuLevel[j] + 1;
								}
							}
							// Funds score in four bands. Shikin 800 gives 400; 1500 gives 500 +
							// 500 * 7 = 4000; 2500 gives 7500 + 500 * 7 = 11000; 5000 gives 15000
							// + 5000 = 20000. The first three bands meet at 1000 (500) and 2000
							// (7500). At 3000 the score is 14500, and at 3001 it is 18001.
							if (Shikin <= 1000) {
								ClearPoint[0] = Shikin / 2;
							} else if (Shikin <= 2000) {
								ClearPoint[0] = 500 + (Shikin - 1000) * 7;
							} else if (Shikin <= 3000) {
								ClearPoint[0] = 7500 + (Shikin - 2000) * 7;
							} else {
								ClearPoint[0] = 15000 + Shikin;
							}
							// Each item is a count or sum times a fixed weight; for example, 12
							// residents give ClearPoint[1] = 12000.
							ClearPoint[1] = (0 + jx) * 1000;
							ClearPoint[2] = (0 + num2) * 500;
							ClearPoint[3] = (0 + jCount2) * 500;
							ClearPoint[4] = (0 + jy) * 20;
							ClearPoint[5] = (0 + hp) * 8;
							ClearPoint[6] = (0 + (TownScale + 1)) * 7000;
							ClearPoint[7] = (0 + num) * 2;
							ClearPoint[8] = (0 + num0) * 6;
							// The points are copied into longs so the sum and the multiplier are
							// worked in 64 bits; the result is then cast back to int.
							l = new long[9];
							l1 = 0;
							for (j = 0; j < 9; j++) {
								l[j] = ClearPoint[j];
							}
							// Items 0 to 6 are summed, and items 7 and 8 act as a percent bonus.
							// With a sum of 50000, num 10 (item 7 = 20) and num0 3 (item 8 = 18),
							// the score is 50000 * 138 / 100 = 69000.
							l1 = (l[0] + l[1] + l[2] + l[3] + l[4] + l[5] + l[6]) * (100 + (l[7] + l[8])) / 100;
							ZaibatuClear = (int)(l1 + 0);
							TitleMode = 0;
							TitleTime = 0;
							FormX = 0;
							StatusX = 0;
							// The years shown are TimeDay / 48 + 1, and the talk is given 25 as
							// its mode argument.
							AddKaiwa(LT("おつかれさまでした。|<0>年が経過しました。/これから『<1>』のクリアポイントの計算が始まります。", ((TimeDay / 48 + 1) + "\t" + LT(MapName[TownIndex]))), 25);
						}

						// Mode 6: a text-only reminder; no state changes.
						if (EventMode[i] == 6) {

//クリアポイントの計算時期が近づいてきた
							AddKaiwa("このマップもクリアポイントの計算の時期が近づいてきました。/来年の集計後も継続してプレイできますがポイントが高くなるように、この 1年間を頑張りましょう!!", 0);
						}

						// Mode 7: a resident found a new job. HumanIndex and JobNextIndex are left
						// set; nothing else changes here.
						if (EventMode[i] == 7) {

//職業を発見した
							HumanIndex = EventSuzi;
							JobNextIndex = EventSuzi2;
							s = LT("<0>さんが新しい職業を発見しました!!/オフィスのまわりにある建物によって住民が新しい職業を発見する場合があります。/新しく発見された職業は給料が高めで、ゲーム中に特別な効果がある場合もあります。/また専門的な職業が増えると新しい産業を建てられるようにもなりますよ。/住民をクリックしてプロフィール画面を開いて転職に挑戦させましょう!!", ZyuminName[HumanZyumin[HumanIndex]]);
							AddKaiwa(s, 0);
						}

						// Mode 8: a news item, chosen by EventSuzi, and its bonus. EventSuzi2 is
						// the building or resident it names. idZyumin0 stays -1 unless the case
						// names a resident to show.
						if (EventMode[i] == 8) {

//ニュースとボーナス
							idZyumin0 = -1;
							HumanIndex = EventSuzi;
							// Case 4 gives 30 points to each of the four research kinds, calling
							// BalanceKenkyu with each amount before adding it. It then raises the
							// named building's kind through AddKenPower.
							if (EventSuzi == 4) {
								BillIndex = EventSuzi2;
								jCh1 = 30;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								AddNews(LT("美しき文化遺産"), LT("\u3000<0>にある神社 <1>は美しい自然に囲まれた優美なたたずまいです。|\u3000あまりの美しさに、この度政府から文化遺産の指定を受けました。|\u3000これにより、神社ｸﾞﾙｰﾌﾟ全体に良い影響がありそうです。また、政府もｽﾍﾟｼｬﾙﾎﾞｰﾅｽを与えることを検討しているようです。", LT(MapName[TownIndex]) + "\t" + BillName[BillIndex]));
								AddKenPower(5, 5, 5, 5, 2, 1, 1, 0, 2, BillKentiku[BillIndex]);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("", jCh1);
								AddMessage(0, -1, LT("", jCh1));
							} else if (EventSuzi == 5) {
								// This and the other cash cases only record the amount:
								// EventNextShikin holds it and EventNextShikinMode is 6. Shikin
								// itself is not changed anywhere in this method.
								jCh1 = 500;
								EventNextShikin = jCh1;
								EventNextShikinMode = 6;
								AddNews(LT("産業振興法案可決"), LT("\u3000<0>は次々と新しい建物がたっているようですが、この度資金不足に陥っているようです。|  しかしちょうど先日成立した地域産業法案により、街開発に携わっている財閥には振興金として <1>が支給されるようです。おめでとうございます。", LT(MapName[TownIndex]) + "\t" + YEN("万円", jCh1)));
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("政府から産業振興援助金が|<0>振り込まれました!!", YEN("万円", jCh1));
								AddMessage(0, -1, LT("<0>のﾎﾞｰﾅｽ獲得!!", YEN("万円", jCh1)));
							} else if (EventSuzi == 6) {
								BillIndex = EventSuzi2;
								// Case 6 gives 30 points to research kind 3 only. The ?? below
								// makes sure AddNews never gets a null body.
								string txte = "\u3000<0>にある<1>の運営するﾌｧﾐﾚｽ <2>では飲み放題ﾄﾞﾘﾝｸｻｰﾋﾞｽを行っているようです。|  そのため深夜まで若者が入りびたり、熱いおしゃべりが交わされている模様です。|  単なるおしゃべりに終わらず、こういう中から新しい文化の流れが生まれるのかもしれませんね。";
								txh1 = LT(txte, LT(MapName[TownIndex]) + "\t" + ZaibatuName + "\t" + BillName[BillIndex]);
								jCh1 = 30;
								txh1 = txh1 ?? "";
								AddNews(LT("おしゃべりﾌﾞｰﾑ"), txh1);
								KenkyuPoint[3] += jCh1;
								BalanceKenkyu(4, 3, jCh1);
								AddMessage(0, -1, LT("『<0>』<1>ﾎﾟｲﾝﾄ獲得!!", LT(KenkyuName[3]) + "\t" + jCh1));
							} else if (EventSuzi == 7) {
								BillIndex = EventSuzi2;
								jCh1 = 30;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								AddNews(LT("絶景ｵｰｼｬﾝﾋﾞｭｰ"), LT("\u3000<0>にあるﾎﾃﾙ <1>は美しい水面に囲まれた人気ｽﾎﾟｯﾄです。|\u3000あまりの美しさに、この度政府からｵｰｼｬﾝﾋﾞｭｰの指定を受けました。|\u3000これにより、ﾎﾃﾙｸﾞﾙｰﾌﾟ全体に良い影響がありそうです。また、政府もｽﾍﾟｼｬﾙﾎﾞｰﾅｽを与えることを検討しているようです。", LT(MapName[TownIndex]) + "\t" + BillName[BillIndex]));
								AddKenPower(5, 5, 5, 5, 3, 1, 1, 1, 1, BillKentiku[BillIndex]);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("", jCh1);
								AddMessage(0, -1, LT("", jCh1));
							} else if (EventSuzi == 8) {
								BillIndex = EventSuzi2;
								jCh1 = 30;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								AddNews(LT("学園ﾄﾞﾗﾏのﾋｯﾄ"), LT("\u3000<0>にある大学校の周囲にテレビ局が出来ました。|\u3000番組ﾌﾟﾛﾃﾞｭｰｻが学校でﾛｹを行なう学園ﾄﾞﾗﾏを製作したところ、これが視聴率20%を超えるﾋｯﾄ作になりました。|  これにより人々は勉強に目覚めて学力向上を目指しているようです。", LT(MapName[TownIndex])));
								// SubHumanPower is called for every slot below HumanMax, enabled
								// or not.
								for (j = 0; j < HumanMax; j++) {
									SubHumanPower(5, 5, 0, 0, 5, 5, 0, 0, j);
								}
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("住民のIQと勤勉がﾊﾟﾜｰｱｯﾌﾟ!!|おめでとうございます!!");
								AddMessage(0, -1, LT("住民のIQと勤勉がｱｯﾌﾟ!!"));
							} else if (EventSuzi == 9) {
								HumanIndex = EventSuzi2;
								jCh1 = 30;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								string txtitle = LT("ﾐﾘｵﾝ鼻歌銭湯");
								string txbody = "\u3000温かい湯につかると思わず鼻歌が出てしまう事があります。|\u3000<0>にある<1>に行った<2>の<3>さんは思いついた鼻歌を発売したところなんとﾐﾘｵﾝﾋｯﾄしてしまいました。|  今では街中でお風呂に入るときはこの曲を歌うのがﾌﾞｰﾑになっています。";
								AddNews(txtitle, LT(
									txbody, LT(MapName[TownIndex]) + "\t" + LT(KentikuName[BillKentiku[HumanBill[HumanIndex]]]) + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
								for (j = 0; j < HumanMax; j++) {
									SubHumanPower(0, 0, 3, 2, 0, 0, 3, 2, j);
								}
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("住民の魅力と才能がｱｯﾌﾟ!!|おめでとうございます!!");
								AddMessage(0, -1, LT("住民の魅力と才能がｱｯﾌﾟ!!"));
							} else if (EventSuzi == 10) {
								HumanIndex = EventSuzi2;
								jCh1 = 30;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								string txtitle = LT("ﾌﾞﾘﾘｱﾝﾄｸﾞﾘｰﾝの輝き");
								string txbody = "\u3000<0>の<1>では<2>の<3>さんが持ってきたまばゆい光を放つ宝石を買い取り、とても充実した商品構成になっているようです。";
								AddNews(txtitle, LT(
									txbody, LT(MapName[TownIndex]) + "\t" + LT(KentikuName[BillKentiku[HumanBill[HumanIndex]]]) + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
								// Case 10 raises the kind found through
								// KentikuPointIndex[KPI_36_TAKARAYA], not the building the
								// resident went to.
								AddKenPower(0, 0, 0, 0, 5, 0, 0, 0, 0, KentikuPointIndex[KPI_36_TAKARAYA]);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("宝石店の商品価格がｱｯﾌﾟ!!|おめでとうございます!!");
								AddMessage(0, -1, LT("宝石店の商品価格がｱｯﾌﾟ!!"));
							} else if (EventSuzi == 11) {
								BillIndex = EventSuzi2;
								// Case 11 gives 10 points to each research kind instead of the 30
								// the other cases give.
								jCh1 = 10;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								AddNews(LT("ｹｰｷとﾌﾞｰｹのｺﾗﾎﾞ"), LT("\u3000女の子のなりたい職業上位を競うｹｰｷ屋さんとお花屋さん。|  この両店舗がお花の形のｹｰｷ、ｹｰｷの形のﾌﾞｰｹをそれぞれ売り出し、大ﾋｯﾄになりました。お互い協力して商品開発を行った結果の成功といえます。"));
								AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[KPI_75_KEKIYA]);
								AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[KPI_76_HANAYA]);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("ｹｰｷ屋とお花屋の|商品価格がｱｯﾌﾟしました!!|研究ﾎﾟｲﾝﾄも獲得しました!!");
								AddMessage(0, -1, LT("お店の商品価格がｱｯﾌﾟ!!"));
							} else if (EventSuzi == 12) {
								BillIndex = EventSuzi2;
								AddNews(LT("牛丼店へのｸﾚｰﾑ"), LT("\u3000このほど<0>では牛丼店のまわりに牧場が建ちましたが、これがお客さんに不評のようです。|\u3000来たお客さんは『あんな可愛い牛達が見えながら牛丼を食べるとは…』としょんぼりして帰っていきました。", LT(MapName[TownIndex])));
								AddKenPower(0, 0, 0, 0, -1, -1, 0, 0, 0, KentikuPointIndex[KPI_17_GYUDON]);
								AddKenPower(0, 0, 0, 0, -1, -1, 0, 0, 0, KentikuPointIndex[KPI_62_BOKUZYO]);
								// EventTownsNextGraph is 1 in the cases that weaken buildings and
								// 0 in the rest.
								EventTownsNextGraph = 1;
								EventTownsNextKaiwa = LT("牛丼店と牧場の能力が|悪化してしまいました…");
								AddMessage(0, -1, LT("お店の能力が悪化…"));
							} else if (EventSuzi == 13) {
								BillIndex = EventSuzi2;
								AddNews(LT("危険運転を助長？"), LT("\u3000どうやら<0>では居酒屋のまわりにｶｰﾃﾞｨｰﾗｰができてしまったようです。|\u3000これが危険運転を助長するのではないかと全国からﾊﾞｯｼﾝｸﾞが発生してます。|\u3000住民達は皆いい人なのでそんなことはしませんが、お店のｲﾒｰｼﾞが悪化してしまったようです…", LT(MapName[TownIndex])));
								// AddKenPower takes nine amounts and a kind; this case passes
								// negative amounts for both kinds it names.
								AddKenPower(-5, -5, 0, 0, -3, 0, -1, 0, -1, KentikuPointIndex[KPI_65_IZAKAYA]);
								AddKenPower(-5, -5, 0, 0, -1, 0, 0, -1, 0, KentikuPointIndex[KPI_21_KARDEALER]);
								EventTownsNextGraph = 1;
								EventTownsNextKaiwa = LT("居酒屋とｶｰﾃﾞｨｰﾗｰの能力が|悪化してしまいました…");
								AddMessage(0, -1, LT("お店の能力が悪化…"));
							} else if (EventSuzi == 14) {
								BillIndex = EventSuzi2;
								AddNews(LT("宝石な恋愛映画"), LT("\u3000米国で一大ｾﾝｾｰｼｮﾝをまきおこしたﾗﾌﾞｽﾄｰﾘｰが今週末に公開されました。|\u3000この映画を見て恋人に告白することがﾌﾞｰﾑになっているようで、宝石店の人気も急上昇中です。"));
								AddKenPower(3, 3, 0, 0, 2, 0, 0, 1, 1, KentikuPointIndex[KPI_42_EIGA]);
								AddKenPower(0, 0, 3, 3, 3, 0, 1, 1, 1, KentikuPointIndex[KPI_36_TAKARAYA]);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("映画館と宝石店の能力が|ﾊﾟﾜｰｱｯﾌﾟしました!!");
								AddMessage(0, -1, LT("お店がﾊﾟﾜｰｱｯﾌﾟ!!"));
							} else if (EventSuzi == 15) {
								AddNews(LT("宝石は渡さない!!"), LT("\u3000近頃は宝石泥棒がはやっているようです。しかし私達の街では宝石店の近くに心強い警備会社が出来たことで心配ごむ用です。|  お客さんも安心してお買い物が出来ると好評のようです。"));
								AddKenPower(5, 5, 3, 0, 3, 0, 1, 0, 1, KentikuPointIndex[KPI_36_TAKARAYA]);
								AddKenPower(5, 5, 3, 0, 3, 0, 1, 0, 1, KentikuPointIndex[KPI_46_KEIBI]);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("宝石店と警備会社がﾊﾟﾜｰｱｯﾌﾟ|おめでとうございます!!");
								AddMessage(0, -1, LT("会社のﾊﾟﾗﾒｰﾀがｱｯﾌﾟしました"));
							} else if (EventSuzi == 16) {
								AddNews(LT("行列のできるｶｯﾌﾟﾗｰﾒﾝ"), LT("\u3000ｺﾝﾋﾞﾆとﾗｰﾒﾝ店が協力した新商品が先週末から発売され人気となっているようです。|  ｶｯﾌﾟﾗｰﾒﾝで食べた人も本場の味を知りたくなり、双方のお店にとって実に良い効果がありそうです。"));
								AddKenPower(5, 5, 3, 0, 3, 2, 0, 0, 1, KentikuPointIndex[KPI_5_KONBINI]);
								AddKenPower(5, 5, 3, 0, 2, 2, 0, 0, 1, KentikuPointIndex[KPI_16_RAMEN]);
								// Case 16 both raises two kinds and records a sum, so it sets the
								// power changes and EventNextShikin together.
								EventNextShikin = 500;
								EventNextShikinMode = 6;
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("ｺﾝﾋﾞﾆとﾗｰﾒﾝ店がﾊﾟﾜｰｱｯﾌﾟ|また経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
								AddMessage(0, -1, LT("会社のﾊﾟﾗﾒｰﾀがｱｯﾌﾟしました"));
							} else if (EventSuzi == 17) {
								AddNews(LT("ｷﾘﾝの恋のお相手は？"), LT("\u3000動物園で人気のｷﾘﾝさんに初ﾛﾏﾝｽが浮上。ところがなんとお相手は小さなﾍﾟﾝｷﾞﾝだというのです。|  街の動物園にはﾍﾟﾝｷﾞﾝはいないはず…なんとｷﾘﾝさんはｱﾆﾒｼｮｯﾌﾟの上にいるﾍﾟﾝｷﾞﾝ人形に恋をしてしまったようです。|  長い首を長くして今日もﾍﾟﾝｷﾞﾝを見つめるｷﾘﾝさんでした。"));
								EventNextShikin = 600;
								EventNextShikinMode = 6;
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("多くのﾏｽｺﾐが押し寄せて|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 18) {
								jCh1 = 30;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								AddNews(LT("ｽﾏｰﾄﾌｫﾝの発売"), LT("\u3000ｹｰﾀｲｼｮｯﾌﾟとﾊﾟｿｺﾝｼｮｯﾌﾟの協力により高機能電話であるｽﾏｰﾄﾌｫﾝが発売されました。|\u3000ネットの接続に便利とのことで、さっそく人気を博しているようです。|\u3000見本を手にとっていたお客さんは『あ、これがｽﾏｲﾙﾎﾝだっぺか。ネットの接続もできんだべ？でも、なんとかﾊﾟｰｸってｻｲﾄを辞めるのは嫌だから悩むっぺ…』と語りつつ機種変更して笑顔で去って行きました。"));
								EventNextShikin = 600;
								EventNextShikinMode = 6;
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("ｹｰﾀｲｼｮｯﾌﾟとﾊﾟｿｺﾝｼｮｯﾌﾟの|商品価格がｱｯﾌﾟしました!!|研究ﾎﾟｲﾝﾄも獲得しました!!");
								AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[KPI_103_KeitaiShop]);
								AddKenPower(0, 0, 0, 0, 3, 0, 0, 0, 0, KentikuPointIndex[KPI_104_PasokonShop]);
								AddMessage(0, -1, LT("お店の商品価格がｱｯﾌﾟ!!"));
							} else if (EventSuzi == 19) {
								jCh1 = 30;
								for (j = 0; j < 4; j++) {
									BalanceKenkyu(4, j, jCh1);
									KenkyuPoint[j] += jCh1;
								}
								AddNews(LT("画面がｸｯｷﾘﾊｯｷﾘ"), LT("\u3000テレビ局の隣に電波塔ができたことでテレビ番組が鮮明な画像になったもようです。|\u3000憧れのドラマ放送もクッキリ見えて、セレブな生活をめざす人々の間で経済効果が労働意欲が沸き立っているようです。"));
								EventNextShikin = 500;
								EventNextShikinMode = 6;
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("商品の購買意欲が上がり|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 20) {
								AddNews(LT("白蛇様が現れた！"), LT("", ZaibatuName));
								EventNextShikin = 500;
								EventNextShikinMode = 6;
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("街の知名度もアップして|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 21) {
								AddNews(LT("ｸﾁｺﾐで話題沸騰！"), LT("", ZaibatuName));
								EventNextShikin = 600;
								EventNextShikinMode = 6;
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("街の知名度がアップして|経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 22) {
								AddNews(LT("うますぎるｺﾝﾋﾞﾆ弁当"), LT("\u3000ｺﾝﾋﾞﾆの近くにお弁当屋さんが建ち激しいﾗｲﾊﾞﾙ決戦を繰り広げるかと思いきや、協力し合って新商品を開発したようです。|\u3000ちょっとしたﾚｽﾄﾗﾝ顔負けの美味しさと評判で、双方のお店にとって実に良い効果がありそうです。"));
								AddKenPower(0, 1, 3, 2, 2, 2, 0, 0, 1, KentikuPointIndex[KPI_5_KONBINI]);
								AddKenPower(0, 1, 3, 2, 3, 2, 0, 0, 1, KentikuPointIndex[KPI_112_KAPPOU]);
								EventNextShikin = 300;
								EventNextShikinMode = 6;
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("ｺﾝﾋﾞﾆとお弁当屋がﾊﾟﾜｰｱｯﾌﾟ|また経済効果として <0>|の臨時売上がありました!!", YEN("万円", EventNextShikin));
								AddMessage(0, -1, LT("会社のﾊﾟﾗﾒｰﾀがｱｯﾌﾟしました"));
							} else if (EventSuzi == 26) {
								KeyDown[5] = 0;
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								// The cases that set idZyumin0 all pass 1 as AddNews's third
								// argument. After CommonCode, the resident they name becomes
								// EventZyumin.
								AddNews(LT("ペットと仲良く"), LT("\u3000<0>さんがﾍﾟｯﾄの<1>を飼い始めたもようです。ﾍﾟｯﾄと共に歩くと住民の能力が高くなることがあり、公園でも長く話す傾向があるようです。|\u3000<0>さんはﾍﾟｯﾄを抱きながら『扶養家族が増えちゃいましたね、頑張って働いて食費を稼がないと!!』と笑顔で語ってくれました。|\u3000給料が高い職業に転職するために今後は能力を高める努力もしたいと目標も立てていました。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(PetName[HumanHavePet[HumanIndex]])), 1);
							} else if (EventSuzi == 53) {
								Print("スポーツ");
								// Two units go to the stock of the item found through
								// ItemIndexPoint, and the same count is given in the talk line.
								ItemHave[ItemIndexPoint[IPI_6_SPORTSDRINK]] += 2;
								AddNews(LT("ｽﾎﾟｰﾂﾄﾞﾘﾝｸ寄贈"), LT("\u3000本日届いた情報によると『日欧の架け橋に』という理由で、北欧のカイロ製薬会社から私達の街の財閥本部へｱｲﾃﾑのｽﾎﾟｰﾂﾄﾞﾘﾝｸが寄贈されたようです。|  住民達は自分の住宅からの移動範囲分しか移動できませんが、ｽﾎﾟｰﾂﾄﾞﾘﾝｸを飲ませると範囲が伸びるようです。|  ｱｲﾃﾑは住民を選んでﾌﾟﾛﾌｨｰﾙ画面を開けば使えます。|  街の規模がｱｯﾌﾟすれば自分達の手でいろいろなｱｲﾃﾑ製造をすることも可能になります。楽しみですね。"));
								AddKenPower(0, 0, 0, 0, 5, 0, 0, 0, 0, KentikuPointIndex[KPI_36_TAKARAYA]);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("ｽﾎﾟｰﾂﾄﾞﾘﾝｸ 2個 寄贈|おめでとうございます!!");
								AddMessage(0, -1, LT("ｽﾎﾟｰﾂﾄﾞﾘﾝｸが寄贈されました"));
							} else if (EventSuzi == 56) {
								ItemHave[ItemIndexPoint[IPI_5_CHICHAGE]] += 2;
								AddNews(LT("地価ｱｯﾌﾟのﾀﾈ届く"), LT("\u3000さきほど私達の財閥本部にｱｲﾃﾑの地価ｱｯﾌﾟのﾀﾈが届いたようです。|\u3000同封された手紙によると『祖父の蔵を整理していたら謎のﾀﾈが発見されました。地価ｱｯﾌﾟに使って街を発展させて下さい。森野ゆかり』とのことでした。|\u3000会社の地価が高くなると毎年の公示地価によって政府からﾎﾞｰﾅｽが得られるようです。|\u3000会社の周囲に森林を植えると気軽に地価を上げることができるので、いくつか挑戦してみると良いでしょう。"));
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("地価ｱｯﾌﾟのﾀﾈ 2個 寄贈|おめでとうございます!!");
								AddMessage(0, -1, LT("地価ｱｯﾌﾟのﾀﾈが寄贈されました"));
							} else if (EventSuzi == 59) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("宝くじ大当たり"), LT("\u3000<0>の宝くじ売場で大当たりが出たようです。|\u3000今回の賞品はなんと気球、当選した<1>さんは『最初は信じられず何度も番号を見てしまいました。こんな幸運に恵まれるなんて…空から見る我が家がとても楽しみです』と語りながら気球に乗ってどこまでも飛んで行きました。", ZaibatuName + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								// CallFuki is aimed at the winner's object,
								// HumanObjec[HumanIndex].
								CallFuki(0, 35, 0, 50, HumanObjec[HumanIndex]);
								
								AddMessage(0, -1, LT("<0>さんが気球をｹﾞｯﾄ", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 60) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								txh1 = "\u3000<0>の宝くじ売場で大当たりが出たようです。|\u3000今回の賞金は現金<1>、当選した<2>さんは";
								txh1 = LT(txh1, ZaibatuName + "\t" + YEN("万円", 100) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]);
								// Rndm(100) < 50 picks one of two endings. The prize sum appears
								// only in the text; no money moves here.
								if (Rndm(100) < 50) {
									txh1 += LT("『驚いて椅子から転げ落ちてしまいました。賞金は怪我の治療と家の建て替えなどにまわそうかと考えています。』としかめ面をほころばせてくれました。");
								} else {
									txh1 += LT("『びっくりしましたよ。まさか自分が当たるなんて…普段あまり行かない高級店で大人買いでもしてみようかな』と笑顔をほころばせていました。");
								}
								AddNews(LT("宝くじ大当たり"), txh1, 1);
								CallFuki(0, 35, 0, 50, HumanObjec[HumanIndex]);
								AddMessage(0, -1, LT("<0>さんが現金<1>をｹﾞｯﾄ", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + YEN("万円", 100)));
							} else if (EventSuzi == 61) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								txh1 = "\u3000<0>の宝くじ売場で大当たりが出たようです。|\u3000今回の賞金はなんと…現金<1>!!当選した<2>さんは";
								txh1 = LT(txh1, ZaibatuName + "\t" + YEN("万円", 200) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]);
								if (Rndm(100) < 50) {
									txh1 += LT("『こんな高額を手にするとは…しかし今後も真面目に働いてしっかりと生活していきます』と語りながら通販のカタログを熱心に読んでいました。");
								} else {
									txh1 += LT("『す、すごいことになりましたね…日ごろの開運グッズが功を奏したようです。お金に惑わされることなく今後も質素に生活していきます』と語りながら高級外車の専門誌を買って行きました。");
								}
								AddNews(LT("宝くじ大当たり"), txh1, 1);
								CallFuki(0, 35, 0, 50, HumanObjec[HumanIndex]);
								
								AddMessage(0, -1, LT("<0>さんが現金<1>をｹﾞｯﾄ", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + YEN("万円", 200)));
							} else if (EventSuzi == 63) {
								ItemHave[ItemIndexPoint[IPI_12_COSPUREOUT]] += 3;
								AddNews(LT("コスプレセット寄贈"), LT("", ZaibatuName));
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("コスプレセット 3個 寄贈|おめでとうございます!!");
								AddMessage(0, -1, LT("コスプレセットが寄贈されました"));
							} else if (EventSuzi == 65) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("有名タレントあらわる!!"), LT("\u3000<0>さんがテレビCMのオーディションを受けたところ、ペットの<1>が合格しました。|「あ、私じゃなかったですか…でも嬉しいです」と笑顔を見せていました。|\u3000この影響により街中ではペット関連商品が飛ぶように売れているようです。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(PetName[HumanHavePet[HumanIndex]])), 1);
								num = 600;
								// The sum goes to AddEvent as a queued EVENT_22 with MAP_6_EX
								// instead of EventNextShikin. The same num fills the talk line, so
								// the two always match.
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 66) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("ﾜｰﾌﾟﾛ選手権優勝"), LT("\u3000<0>の<1>さんが先日開催された世界ワープロ選手権でみごと優勝しました。|\u3000日ごろからブラインドタッチの練習に余念がなかった<1>さんですが、満足な成績が残せたと安堵の表情を浮かべていました。|\u3000この影響により街中ではIT関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 400;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 67) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("わんこそば大会優勝"), LT("\u3000住民の<0>さんが先週開催されたわんこそば大食い大会で初優勝を飾りました。|\u3000当日は朝食も食べていたという驚きの情報もある<0>さんですが「食後のデザートはまだかな」と更なる余裕を見せていました。|\u3000この影響により街中では食品の商品が飛ぶように売れているようです。", ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 500;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 68) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("国内ｽﾎﾟｰﾂﾋﾟｯｸ優勝"), LT("\u3000<0>の<1>さんが昨日開催された国内ｽﾎﾟｰﾂﾋﾟｯｸで金メダルを獲得しました。|\u3000この日のために厳しい練習をつんできた<1>さんですが、満足な成績が残せたと満面の笑みを浮かべていました。|\u3000この影響により街中では運動する人が増えてスポーツ関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 450;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 69) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("ｴﾇﾜﾝﾀﾞﾌﾙ杯優勝"), LT("\u3000<0>の<1>さんが漫才コンクールのｴﾇﾜﾝﾀﾞﾌﾙ杯で優勝を果たしました。|\u3000本番に備えてネタを練り込み続けた<1>さんですが、当日は会場の雰囲気をうまくつかんだことが功を奏したようです。|\u3000この影響により街中ではお笑い関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 300;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 70) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("映画祭を受賞"), LT("\u3000<0>の<1>さんが先ほど発表されたｱｶﾃﾞﾐｯｸﾙ映画祭で助演敢闘賞を受賞しました。|\u3000台本を丸暗記して役作りにのぞんだ<1>さんですが、表彰式では努力が報われたと笑顔を見せていました。|\u3000この影響により街中では映画関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 550;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 71) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("株式の上場達成"), LT("\u3000<0>の<1>さんが経営する会社がこのほど埼玉証券取引所の三部に上場を果たしました。|\u3000経済誌の取材に応えた<1>さんは、従業員への感謝の言葉をのべていました。|\u3000この影響により街中では経営関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 800;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 72) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("世界を釣り上げる!!"), LT("\u3000<0>の<1>さんが山口県で開催されたﾏｸﾞﾛﾄｰﾅﾒﾝﾄで優勝したことが判明しました。|\u30004時間かけて300キロの大物を釣り上げた<1>さんは、船長と固い握手を交わし記念に大きな魚拓をとっていました。|\u3000この影響により街中では釣り関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 480;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 73) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("ノーベラス賞を獲得!!"), LT("\u3000<0>の<1>さんに世界的に有名なノーベラス化学賞が贈られることがわかりました。|\u3000研究に没頭していた<1>さんは、記者団の会見にのぞみ「びっくりしていますが私の発明が役立ち嬉しいです。表彰式は恥ずかしいので行きません」と語ってくれました。|\u3000この影響により街中では科学技術関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 700;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 74) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("梅酒が大ヒット!!"), LT("\u3000<0>の<1>さんが開発に携わった梅酒が大ヒットを記録していることがわかりました。|\u3000この件に対して<1>さんは「わたしの専門はワインなんですけど…香りと味わいが大切なのは同じですね」と語ってくれました。|\u3000この影響により街中ではドリンク飲料関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 350;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 75) {
								KeyDown[5] = 0;
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("ｺﾞﾙﾌﾄｰﾅﾒﾝﾄ優勝"), LT("\u3000<0>の<1>さんが郊外で開かれていたｸﾞﾗｳﾝﾄﾞｺﾞﾙﾌ大会で優勝しました。|\u3000地元商店街の会長から表彰を受けた<1>さんは「楽しくプレイできました、次はゲートボールもいいかなって思っています」と語ってくれました。|\u3000この影響により街中ではゴルフ関連の商品に興味を持つ人が増えているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 200;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 76) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("ﾏｽｺｯﾄｷｬﾗが大評判"), LT("\u3000<0>の<1>さんがﾃﾞｻﾞｲﾝした<2>のﾏｽｺｯﾄｷｬﾗｸﾀｰが全国的に人気を博しています。|\u3000忙し週刊連載の合間をぬってデザインしたという<1>さんは「ﾏｽｺｯﾄのおかげで私達の街を知る人が増えて嬉しいです、あと来週発売するコミックを買ってね！」とちゃっかり宣伝をしていました。|\u3000この影響により街の知名度があがり住民達も大喜びのようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(MapName[TownIndex])), 1);
								num = 650;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 77) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("ｻｯｶｰ代表選手に選出!!"), LT("\u3000<0>の<1>さんがｻｯｶｰ日本代表選手を応援する会の代表に選出されました。|\u3000リフティングの練習を終えた<1>さんは「国を背負ってるような感じがして重圧ですが、頑張って応援してきます」と抱負を語ってくれました。|\u3000この影響により街中ではサッカー関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + LT(ZyuminName[HumanZyumin[HumanIndex]])), 1);
								num = 300;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 78) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("新ｷｬﾗﾒﾙの大ﾋｯﾄ!!"), LT("\u3000<0>の<1>さんが作りだしたｹﾞﾝｺﾂｷｬﾗﾒﾙが全国的に人気になっています。|\u3000昔からお菓子作りが好きだったという<1>さんは「歯ごたえのある甘みが出せてよかったです、正直売れるとは思いませんでした」と感想を語ってくれました。|\u3000この影響により街中ではお菓子関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 520;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 79) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("競馬ﾚｰｽで優勝!!"), LT("\u3000<0>の<1>さんが先日出場した競馬ｸﾞﾚｰﾄﾞﾚｰｽで初優勝しました。|\u3000何度もイメージトレーニングを繰り返したという<1>さんですがスタート直後から先頭に抜け出し、そのままみごと逃げ切りました。|\u3000この影響により街中では競馬関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 770;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 80) {
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("CDがﾐﾘｵﾝｾｰﾙｽ!!"), LT("\u3000<0>の<1>さんが発売したCDがわずか1週間でミリオンセールスを達成しました。|\u3000ラジオから少しずつ人気の出た実力派の<1>さんですが今後は写真集や映画出演なども構想されているそうで楽しみですね。|\u3000この影響により街中では音楽関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 660;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							} else if (EventSuzi == 81) {
								KeyDown[5] = 0;
								HumanIndex = EventSuzi2;
								idZyumin0 = HumanIndex;
								AddNews(LT("ﾚｼﾋﾟ本が大ﾋｯﾄ!!"), LT("\u3000<0>の<1>さんのレシピをまとめた「誰でも5時間で作れる簡単家庭料理」が書籍ランキング1位に輝きました。|\u3000食材探しから帰ってきた<1>さんに話を聞いたところ「おいしい料理は人生を豊かにします。この本で皆が笑顔になると嬉しいな」と語ってくれました。|\u3000この影響により街中ではグルメ関連の商品が飛ぶように売れているようです。", LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]), 1);
								num = 330;
								AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
								EventTownsNextGraph = 0;
								EventTownsNextKaiwa = LT("経済効果として <0>|の臨時売上がありました!!", YEN("万円", num));
								AddMessage(0, -1, LT("臨時売上が入りました"));
							}
							// Announces the newest issue. With NewsMode[0] at 1, CommonCode opens
							// MODE_29_EVENT with graphic 3 and a sound; otherwise it only queues a
							// talk line naming NewsTitle[0]. Either way, KaiwaNextNews becomes 0.
							CommonCode(1, 0, 0);
							// Runs after CommonCode, so the resident chosen by the case replaces
							// whatever HumanIndex held.
							if (idZyumin0 >= 0) {
								HumanIndex = idZyumin0;
								EventZyumin = HumanZyumin[HumanIndex];
							}
						}

						// Mode 9: news with no reward, apart from the few cases noted. idZyumin
						// here holds a building point index, not a resident, and only the district
						// cases set it.
						if (EventMode[i] == 9) {

//何らかのイベント発生
							idNext = -1;
							idZyumin = -1;
							// Cases 0 and 2 show the resident's job and savings as they stand when
							// the event runs.
							if (EventSuzi == 0) {
								HumanIndex = EventSuzi2;
								string txtitle = LT("祝!!ﾏﾝｼｮﾝ建設");
								string txbody = "\u3000この度、住民の<0>さんの家がﾏﾝｼｮﾝになることがわかりました。|\u3000<0>さんは<1>をしながらお金を貯めて、今では貯金が<2>のちょっとしたお金持ちになりました。|  取材に対して<0>さんは「この街で初めてﾏﾝｼｮﾝに住めてうれしいです。苦労した甲斐がありました。」と誇らしげに語っていました。";
								AddNews(txtitle, LT(txbody,ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + YEN("万円", HumanChokin[HumanIndex])));
							} else if (EventSuzi == 2) {
								HumanIndex = EventSuzi2;
								string txtitle = LT("私たちの街に豪邸が!!");
								string txbody = "\u3000速報です、なんと住民の<0>さんの家が大豪邸になることがわかりました。|\u3000<0>さんは<1>をしながらお金を貯めて、今では貯金が<2>というセレブになりました。|  限られた一部の人しか住めない憧れの大豪邸ですが、<0>さんは「そんな特別なことでもありません。きっと他の人たちも住み始めるんじゃないでしょうか？」と明るい未来を語っていた。";
								AddNews(txtitle, LT(txbody, ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + "\t" + YEN("万円", HumanChokin[HumanIndex])));
							} else if (EventSuzi == 3) {
								AddNews(LT("カイロくん転入"), LT("\u3000住民からの投書によるとすっかり発展した<0>の公園に人型ロボット『カイロくん』が住み着いたことが発覚しました。|\u3000直撃取材を行ったところ「やあ、今回も発見してくれてありがとう。あの頃から時が流れるのは早いもんだね。まだ自社ビルは建ってないけど今後とも応援よろしくネ」と話して歩いていきました。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 4) {
								AddNews(LT("チンパンＧさん転入"), LT("\u3000<0>の温泉街では、以前から湯につかるチンパンヂーの目撃情報が寄せられていました。|\u3000しかし取材の結果、住民として<0>に転入していたことがわかりました。|\u3000チンパンさんは取材に対して「これからは街の発展に貢献したい」と意気込みを熱く語りつつ、バナナを食べていました。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 5) {
								AddNews(LT("パンダさん転入"), LT("\u3000<0>に子供街ができてから街では子供たちの笑顔が絶えませんが、その子供たちの人気者パンダさんが転入してきました。|\u3000わたあめのようにモコモコ歩く姿は見る人々の心を癒します。|\u3000中華料理も得意とのことでグルメ街の人達からも、熱いまなざしを受けています。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 6) {
								AddNews(LT("アブファラ国王転入"), LT("\u3000中東の大富豪アブファラ国王が<0>に転入してきたことがわかりました。|\u3000大使館に問い合わせたところ、アブファラ国王はｼｮｯﾋﾟﾝｸﾞ街とﾋﾞｼﾞﾈｽ街に心ひかれてやってきたそうです。|\u3000この街が世界的な観光名所になる日もそう遠くはないかも知れませんね。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 7) {
								AddNews(LT("クマさん転入"), LT("\u3000このほど<0>に動物人気ﾗﾝｷﾝｸﾞ上位のクマさんが転入してきたことがわかりました。|\u3000動物園に問い合わせたところ人間を見ているうちに外の世界に興味がわいたそうです。|  その後勉強を重ねて今では立派な社会人として自立するまでに成長しました。|  今後についてクマさんは『ｼﾞｪｯﾄ機に乗って世界を旅したいな』と語っていました。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 8) {
								AddNews(LT("ひしょ子さん転入"), LT("\u3000地価ﾗﾝｷﾝｸﾞ1位に輝いた<0>に秘書だったはずの、ひしょ子さんが転入したことがわかりました。|\u3000「ﾌﾟﾗｲﾍﾞｰﾄなことなので…すみません」と多くは語ってくれませんでしたが、どうやら副業の家庭教師で貯めたヘソクリを活用したようです。|\u3000今後も秘書業は続けて行くとのことで一安心ですね。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 23) {
								AddNews(LT("住民についてのﾚﾎﾟｰﾄ"), LT("\u3000先日<0>に取材に出かけた記者が住民についてのレポートをまとめてきました。|\u3000それによるとこの街の住民達は好奇心旺盛で、道がつながってるお店にはどこでも行こうとします。|\u3000遊びすぎてIQや勤勉さが下がらないように注意したいところですね。|\u3000そして貯金がなくなるとオフィスで働いてお金を稼ぎ出そうとする真面目な一面もあります。|\u3000このとき住宅から道がつながるオフィスがないと貯金を増やせず引きこもりになってしまうようです。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 24) {
								HumanIndex = EventSuzi2;
								AddNews(LT("手軽で便利なｽｸｰﾀｰ"), LT("\u3000歩き疲れていた<0>の住民達が喜ぶ情報が手に入りました。ついにﾊﾞｲｸｼｮｯﾌﾟでｽｸｰﾀｰの販売が開始されたのです。|\u3000さっそくｽｸｰﾀｰを手にした、<1>さんは「歩いて行けない遠い場所も、これからはｽｸｰﾀｰに乗って行けます」と語り、購入したｽｸｰﾀｰにまたがり風のように去っていきました。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 25) {
								HumanIndex = EventSuzi2;
								AddNews(LT("地平線の彼方までﾄﾞﾗｲﾌﾞ"), LT("\u3000産業が発展した<0>の街でいよいよ乗用車の販売が始まりました。|\u3000価格が高いために全ての住民へ普及するか不明ですが、今後の街の発展に乗用車は欠かせません。|\u3000そんな中、小誌はあこがれの乗用車を購入した<1>さんに突撃取材を行った。|「ついにマイカーを手に入れました。週末は景色の綺麗なところにドライブに行こうと思っています」とほがらかな笑顔で語りました。|\u3000何か大きな変化をもたらす乗り物…そんな気がしました。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 26) {
								HumanIndex = EventSuzi2;
								AddNews(LT("空を舞うﾍﾘｺﾌﾟﾀｰ"), LT("\u3000<0>では、ついにﾍﾘﾎﾟｰﾄが完成して空の時代がやってきました。|\u3000ﾍﾘｺﾌﾟﾀｰでは遠い場所や、道がつながっていない場所にもあっという間に到着します。|\u3000ﾍﾘｺﾌﾟﾀｰを購入した<1>さんは「上空から自分の家を撮影するのが楽しみです」と語り雲の彼方に消えていきました。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 27) {
								HumanIndex = EventSuzi2;
								AddNews(LT("夢のﾌﾟﾚｲﾍﾞｰﾄｼﾞｪｯﾄ機"), LT("\u3000栄華を極めた<0>の街でついに最高のぜいたく品といわれるﾌﾟﾗｲﾍﾞｰﾄｼﾞｪｯﾄ機を購入する住民が現れました。|\u3000ｼﾞｪｯﾄ機は街のいたるところに高速で移動できる手段として、超富裕層からあついまなざしが注がれています。|\u3000購入した<1>さんは「いやー、ついにｼﾞｪｯﾄ機まで買えてしまうとは、この街も世界有数のｾﾚﾌﾞな街になりましたな。うっしっし」と語ったあと、音速に近い速度で飛び立っていきました。ｶｯｺｲｲな。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi >= 30 && EventSuzi <= 33) {
								BillIndex = EventSuzi2;
								s = "";
								hp = 0;
								// hp ends on the research kind with the fewest points, and <= lets
								// a later tie win. Points {5, 3, 3, 9} give hp 2.
								for (k = 0; k < 4; k++) {
									if (KenkyuPoint[k] <= KenkyuPoint[hp]) {
										hp = k;
									}
								}
								jCh1 = 0;
								jCh2 = 0;
								// jCh1 is the price shown in the headline and jCh2 the points
								// given. Case 30 gives 100 and 30, 31 gives 200 and 50, 32 gives
								// 300 and 80, and 33 gives 500 and 100.
								if (EventSuzi == 30) {
									jCh1 = 100;
									jCh2 = 30;
								} else if (EventSuzi == 31) {
									jCh1 = 200;
									jCh2 = 50;
								} else if (EventSuzi == 32) {
									jCh1 = 300;
									jCh2 = 80;
								} else if (EventSuzi == 33) {
									jCh1 = 500;
									jCh2 = 100;
								}
								// Mode 1 buildings are named by their resident through BillHuman;
								// all others by kind and building name.
								if (KentikuMode[BillKentiku[BillIndex]] == 1) {
									s = LT("\u3000<0>さんの<1>", ZyuminName[HumanZyumin[BillHuman[BillIndex]]] + "\t" + LT(KentikuName[BillKentiku[BillIndex]]));
								} else {
									s = LT("\u3000<0> <1>", LT(KentikuName[BillKentiku[BillIndex]]) + "\t" + BillName[BillIndex]);
								}
								s += LT("の地価が<0>をこえました。|  この快挙を祝い<1>には政府からﾎﾞｰﾅｽとして研究ﾎﾟｲﾝﾄの『<2>』が<3>与えられるようです。おめでとうございます。", YEN("万円", jCh1) + "\t" + ZaibatuName + "\t" + LT(KenkyuName[hp]) + "\t" + jCh2);
								AddNews(LT("<0>の土地", YEN("万円", jCh1)), s);
								// Same order as in mode 8: BalanceKenkyu gets the amount, then the
								// amount is added to KenkyuPoint.
								BalanceKenkyu(4, hp, jCh2);
								KenkyuPoint[hp] += jCh2;
								AddMessage(0, -1, LT("『<0>』<1>ﾎﾟｲﾝﾄ獲得!! ", LT(KenkyuName[hp]) + "\t" + jCh2));
							} else if (EventSuzi == 34) {
								HumanIndex = EventSuzi2;
								AddNews(LT("な、なんとお城が…"), LT("\u3000世の成金とは庶民をうならせる行為を行うことがありますが、<0>さんもその例にもれず住宅がお城になってしまいました。|  私達のインタビューに対して<0>さんは「ついに一国一城の主となりました。地下には趣味のワイン貯蔵庫もあるんですよ。毎日自分に酔っています。」と語っていました。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 35) {
								AddNews(LT("人力以外の移動手段!?"), "\u3000住民達はそれぞれ徒歩で移動できる範囲が違いますが、乗り物を手に入れることで飛躍的に移動範囲を広げるようです。|  ﾊﾞｲｸｼｮｯﾌﾟや車のﾃﾞｨｰﾗｰなど…あなたの街で研究可能になったら、さっそく建ててみましょう。|  きっと見たことの無い遠いお店まで行ってくれますよ。");
							} else if (EventSuzi == 36) {
								AddNews(LT("私達の街が小都市に"), LT("\u3000<0>の力はすごいもので、私達の街もいよいよ小都市になりました。|\u3000<1>の街では多くの住民が暮らし、毎日頑張っているようです。|  しかしこの規模で満足してはいけません。世の中には更に大きい都市が存在するのです。|  専門街をたくさん作れば活路を見出すかもしれません。", ZaibatuName + "\t" + LT(MapName[TownIndex])));
							} else if (EventSuzi == 37) {
								// Case 37 counts enabled buildings of mode 3 and enabled residents
								// only to fill the text.
								jCount = 0;
								for (j = 0; j < BillMax; j++) {
									if (BillEnabled[j] == 1) {
										if (KentikuMode[BillKentiku[j]] == 3) {
											jCount++;
										}
									}
								}
								num = 0;
								for (j = 0; j < HumanMax; j++) {
									if (HumanEnabled[j] == 1) {
										num++;
									}
								}
								AddNews(LT("職を求める住民達"), LT("\u3000どうやら<0>では、住民達がｵﾌｨｽを求めているようです。|\u3000<1>人の住民に対して <2>個のｵﾌｨｽしかなく『もっといろんな職業にﾁｬﾚﾝｼﾞしたい』と希望しているようです。|  住民達はｵﾌｨｽのまわりの建物によって新しい職業を見つけることがあるので、新しいｵﾌｨｽを建設する場所も街の開発に影響を与えそうです。", LT(MapName[TownIndex]) + "\t" + LT("", num) + "\t" + jCount));
							} else if (EventSuzi == 38) {
								AddNews(LT("不思議な実のなる木"), "\u3000自然界にはさまざまな植物がありますが、なんとアイテムを生産してくれる木もあるそうです。|  私達の調べでは『実のなる木』という植物を植えると年に一度何かが実る場合があるそうです。|  もし植えることができるならばたくさん植えてみるといいかもしれません。");
							} else if (EventSuzi == 39) {
								AddNews(LT("ﾏﾝｼｮﾝ建設への道"), "\u3000街の規模が市街地になったことで舗装道路が敷けるようになりました。|\u3000あぜ道も味があって良いのですが、建築法の関係でﾏﾝｼｮﾝへの建て替えは周囲に舗装道路がないといけません。このように道路の種類も建物に影響することがあるようです。|\u3000道路は既にある部分にも上書きして敷くことが出来るので便利です。");
							} else if (EventSuzi == 40) {
								AddNews(LT("高層ｵﾌｨｽの着工"), "\u3000このところ地価の向上が目立ちますが、需要増に従って高層ｵﾌｨｽへと進化するｵﾌｨｽが現れました。|  高層ｵﾌｨｽに進化することで、新しい職業を生み出す場合があるようです。|  また他の階にﾃﾅﾝﾄを入れることで維持費がとても安くなりました。しかし副作用で後ろの建物が見づらいそうです…");
							} else if (EventSuzi == 41) {
								HumanIndex = EventSuzi2;
								AddNews(LT("ｻﾗﾘｰﾏﾝ部長の誕生"), LT("\u3000<0>さんが本日付で部長職を発見したことが判明しました。|\u3000『近頃は専門職に憧れる若者も増えていますが、ｻﾗﾘｰﾏﾝもなかなか奥深いものです。この先どこまで出世できるか…頑張りたいです』と更なる昇進に熱意を燃やしていました。|\u3000いっけん平凡に思われる職業も街の活性化のためには必要なのかもしれませんね。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 42) {
								HumanIndex = EventSuzi2;
								AddNews(LT("温泉につかる民"), LT("\u3000<0>で湧き出た温泉にさっそくお客さんが集まっているようです。|\u3000第一入浴者の<1>さんは『思ったより温度が高くて刺激的だね。昨日タンスの角にぶつけた足の小指がみるみる治癒してる気がします』と語っていました。|\u3000調査の結果、肌がつやつやになる効能だけ発見されましたが、人々の生活に活力を与える人気施設になりそうですね。", LT(MapName[TownIndex]) + "\t" + ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 43) {
								HumanIndex = EventSuzi2;
								AddNews(LT("大人買いが発生"), LT("\u3000<0>さんが<1>で大人買いをしたことが判明しました。| 『お店の人気が高く、ついついたっぷり買ってしまいました…貯金が少なくなったのでこの後は働きに出ようと思います』と荷物を抱えながら語ってくれました。|\u3000調べによると住民達はお店の人気が高いと大人買いをすることがあるようです。|\u3000最大の商品価格の４倍まで買い物をする場合があるとのことで、大人買いの多発は経済の発展に大きな意味を持ちそうです。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(KentikuName[BillKentiku[HumanBill[HumanIndex]]])));
							} else if (EventSuzi == 44) {
								AddNews(LT("黒字化への道"), LT("", ZaibatuName));
							} else if (EventSuzi == 45) {
								AddNews(LT("専門街の集まり"), "\u3000先日ｼﾞｭﾈｰﾌﾞで開催された財閥サミットで興味深い報告がなされました。|\u3000地価や商品価格ｱｯﾌﾟに役立つ専門街ですが、世界の有名都市ではいくつかの専門街が重なるように建っている傾向があるようです。|\u3000さらにその中に住宅がある場合は家賃収入も飛躍的に増えるため、資金に余裕のできた財閥は新しい専門街の発掘に挑戦してみてもいいかもしれませんね。");
							} else if (EventSuzi == 46) {
								HumanIndex = EventSuzi2;
								AddNews(LT("金閣寺の建築…"), LT("\u3000お城に住んでいたはずの<0>さんが金閣寺を建てることになったようです…|\u3000「ﾜｲﾝを飲みながら外を見てたんですが、やっぱり金閣寺だなと思って」と理由を語ってくれました。|\u3000近隣の住民は「すごいですね、普通に楽しみです」と意外に好評なようです。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 50) {
								AddNews(LT("ｱｲﾃﾑは人か建物か…"), "\u3000アイテムの製造ができるようになりましたが、これを住民に対して使うか、建物に対して使うのか悩む経営者も多いようです。|\u3000住民に使うとすぐに能力があがりますが、時間がたてば戻ってしまうこともあるようです。|\u3000会社に対して使うと、なかなか能力が上がらないのですが、一度あがれば継続して多くの住民に効果を与えられます。|\u3000確かにどちらに使うか悩みますね…");
							} else if (EventSuzi == 52) {
								HumanIndex = EventSuzi2;
								AddNews(LT("ｻｲｸﾘﾝｸﾞ日より"), LT("\u3000<0>さんが自転車を購入しｻｲｸﾘﾝｸﾞにこっているもようです。|\u3000私達の取材に対して『外出が楽しくなりそうです、少しだけ遠くにも行ってみようと思います』と語ってくれました。|\u3000電動ｱｼｽﾄ機能は付いてないとのことですが、乗り物を購入したことで移動距離が少し広がるようです。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 53) {
								HumanIndex = EventSuzi2;
								AddNews(LT("ｵｰﾌﾟﾝｶｰで快走"), LT("\u3000<0>さんがｵｰﾌﾟﾝｶｰを購入して風を受けながら走ってるもようです。|「冬は寒そうですね、あと雨の日が困ります。ちなみにこの前ドングリが運転席に落ちてきました、嬉しかったです」と小さな喜びを語ってくれました。|\u3000移動が速いため色々なお店に買い物に行ってくれそうです。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 54) {
								HumanIndex = EventSuzi2;
								AddNews(LT("乗馬でﾊﾟｶﾊﾟｶ"), LT("\u3000<0>さんが馬を購入して乗馬してるもようです。|\u3000取材を試みたところ「最初はコツがいりましたが、いまは慣れました。姿勢がよくなりそうですね、ハイヨー！」とムチを入れて走り去りました。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 55) {
								HumanIndex = EventSuzi2;
								AddNews(LT("ウシに乗る民"), LT("\u3000<0>さんがなんとウシにまたがってるもようです。|「毎日新鮮な牛乳を飲んでいます、来週はからはヨーグルト作りに挑戦したいと思います」と抱負を語ってくれました。|\u3000ミルキーな日々はしばらく続きそうです。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 56) {
								HumanIndex = EventSuzi2;
								AddNews(LT("気球に乗って"), LT("\u3000<0>さんがあふれる冒険心を胸に気球を購入したようです。|「気球にゆられてどこまでも行きたいですね、きっと何かが待っててくれるはずです」語ってくれました。|\u3000おそらくいま世界で一番空に近い人でしょう。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 57) {
								HumanIndex = EventSuzi2;
								AddNews(LT("未確認飛行物体"), LT("\u3000ＵＦＯが飛んでるとの情報が入ったので調べたところ、<0>さんが宇宙人から譲ってもらったそうです。|「コロニーで集団生活を起こる赤と黄色のロボットの方々から頂きました。ちなみに操作はジョイスティックで簡単です」と語ってくれました。|\u3000住民達も飛行物体が確認できたと喜んでいます。", ZyuminName[HumanZyumin[HumanIndex]]));
							} else if (EventSuzi == 58) {
								HumanIndex = EventSuzi2;
								// The pet's name is read into the news before HumanHavePet is set
								// to -1. In the other order, PetName would be indexed with -1.
								AddNews(LT("ペット逃げる"), LT("\u3000今朝<0>さんがエサを片手にペット小屋に行ったところ、もぬけのカラになっていました。|\u3000最初は動揺したものの、見れば空いていた窓から<1>が逃げてしまったようです。|\u3000一部の獣医学者からは住民の魅力が低くなるとペットが逃げてしまうこともあるとの研究報告もあり『確かに最近は仕事が忙しくかまってあげられなかった…かもしれない』としょんぼりしていました。", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + PetName[HumanHavePet[HumanIndex]]));
								HumanHavePet[HumanIndex] = -1;
							} else if (EventSuzi == 59) {
								AddNews(LT("大工さんの探し物"), LT("", ZaibatuName));
							} else if (EventSuzi == 60) {
								AddNews(LT("そびえる摩天楼"), LT("", ZaibatuName));
							} else if (EventSuzi == 61) {
								AddNews(LT("美しい街づくり"), "\u3000猛暑が続く日々ですが、みなさんいかがお過ごしでしょうか。|\u3000各地ではひまわりが咲き誇り夏を感じさせてくれます。|\u3000植物を見ると住民達も日々の活力がわきたち、なんと植物から研究ﾎﾟｲﾝﾄがわき出ることがあるようです。|\u3000研究ﾎﾟｲﾝﾄを発掘するには道路沿いに植物を植えて、近くを人が通ると発掘することがあるようです。|\u3000他にも植物は近隣のお店の人気を上げる効果もあり、美しい景観を作ることが街の発展に大切なことかもしれません。");
								AddKenP(89, 5);
							} else if (EventSuzi == 62) {
								AddNews(LT("高まる入居熱"), LT("", ZaibatuName));
								AddMessage(0, -1, "『住宅誘致』を建築しましょう");
							} else if (EventSuzi == 63) {
								AddNews(LT("憧れの街へ"), LT("", ZaibatuName));
								AddMessage(0, -1, "『住宅誘致』を建築しましょう");
							} else if (EventSuzi == 64) {
								AddNews(LT("全国地価ﾅﾝﾊﾞｰ1"), LT("", ZaibatuName));
								KaiwaNextAction = 1;
							} else if (EventSuzi == 65) {
								AddNews(LT("宝くじが当たったら…"), LT("\u3000近頃<0>では宝くじが当たったら…という夢物語を話すのが流行しているようです。|\u3000｢宇宙旅行がしたい｣｢マイホームを購入したい｣｢札束の風呂に入りたい｣など夢はそれぞれですが、肝心の宝くじ売場が無く住民達はまだかまだかと待ちわびているようです。", LT(MapName[TownIndex])));
							} else if (EventSuzi == 66) {
								AddNews(LT("まだ見ぬ専門職"), "\u3000最近売れている「私と街と職業」という本によると、人々が職業を見つけ出すかはオフィスのまわりにある会社によって変わるようです。|\u3000なかなか新しい職業がみつからない…とお嘆きの経営者の方はオフィスを新しく建てたり、まわりに会社を追加してみると良いかもしれませんね。/\u3000しかしオフィスは維持費も高いため、資金繰りにも注意する必要があるようです。");
							} else if (EventSuzi == 67) {
								KeyDown[5] = 0;
								AddNews(LT("ハングリー精神"), "\u3000近頃売れている「私と職業とハングリー」という本によると、住民達は給料の高い職業についているとハングリー精神を失ってしまい、新しい職業を発見しない傾向があるようです。|\u3000時にはフリーターに戻ってみたりすると、めきめき向上心が沸き立って新しい職業を発見しやすくなるかもしれませんね。");
							} else if (EventSuzi >= 100 && EventSuzi < 150) {
								// EventSuzi 100 to 149 names a district: idNext = EventSuzi - 100
								// indexes SenmonIndexPoint. For districts 1, 13, 14, 16, 18, 19
								// and 29, the three buildings in the text and the kind shown are
								// fixed. Every other district reads them from its SenmonKentikuP
								// row.
								idNext = EventSuzi - 100;

								s = LT("専門街 <0>誕生!!", LT(SenmonName[SenmonIndexPoint[idNext]]));

								txh1 = "";

								if (idNext == 1) {
									idZyumin = 40;
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("病院") + "\t" + LT("ｽﾎﾟｰﾂｼﾞﾑ") + "\t" + LT("入浴施設") + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								} else if (idNext == 13) {
									// District 13 shows KPI_27_SYUKUHAKU when any exists, else
									// kind 19 when any exists. With neither, idZyumin stays -1 and
									// EventKentiku is left unchanged.
									if (KaishaPListMax[KPI_27_SYUKUHAKU] > 0) {
										idZyumin = KPI_27_SYUKUHAKU;
									} else if (KaishaPListMax[19] > 0) {
										idZyumin = 19;
									}
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("宿泊施設") + "\t" + LT("森林") + "\t" + LT("山脈") + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								} else if (idNext == 14) {
									idZyumin = KPI_73_YAOYA;
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("ｹｰｷ屋") + "\t" + LT("八百屋") + "\t" + LT("地元密着な商店") + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								} else if (idNext == 16) {
									idZyumin = 70;
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("ﾃｰﾏﾊﾟｰｸ") + "\t" + LT("動物園") + "\t" + LT("娯楽施設") + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								} else if (idNext == 18) {
									idZyumin = 62;
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT("牧場") + "\t" + LT("公園") + "\t" + LT("湖や森林") + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								} else if (idNext == 19) {
									idZyumin = 71;
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が最強の専門街である『<3>』に指定され、地価と商品価格が猛烈に跳ね上がった模様。", LT("空港") + "\t" + LT("テレビ局") + "\t" + LT("高層ｵﾌｨｽ") + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								} else if (idNext == 29) {
									idZyumin = 70;
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が最強の専門街である『<3>』に指定され、地価と商品価格が猛烈に跳ね上がった模様。", LT("映画館") + "\t" + LT("ﾃｰﾏﾊﾟｰｸ") + "\t" + LT("ｼｮｯﾋﾟﾝｸﾞ施設") + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								} else {
									// The first kind in the district's SenmonKentikuP row becomes
									// the kind shown.
									idZyumin = SenmonKentikuP[SenmonIndexPoint[idNext]][0];
									txh1 = LT("\u3000ただいま入ったﾆｭｰｽによると、一部の地域に<0>,<1>,<2>が密集して、周囲が『<3>』に指定され、地価と商品価格が跳ね上がった模様。", LT(KentikuName[KentikuPointIndex[SenmonKentikuP[SenmonIndexPoint[idNext]][0]]]) + "\t" + LT(KentikuName[KentikuPointIndex[SenmonKentikuP[SenmonIndexPoint[idNext]][1]]]) + "\t" + LT(KentikuName[KentikuPointIndex[SenmonKentikuP[SenmonIndexPoint[idNext]][2]]]) + "\t" + LT(SenmonName[SenmonIndexPoint[idNext]]));
									AddNews(s, txh1, 1);
								}
							}
							CommonCode(1, 0, 0);
							// idZyumin is a point index, so it is turned into a kind index through
							// KentikuPointIndex; -1 leaves EventKentiku as it was.
							if (idZyumin >= 0) {
								EventKentiku = KentikuPointIndex[idZyumin];
							}
						}

						// Mode 10: the town grows one scale step. At 4 nothing happens but the
						// slot is still cleared, so TownScale never passes 4 here.
						if (EventMode[i] == 10) {

//ｽﾃｰｼﾞ昇格イベント
							if (TownScale < 4) {
								// ObjecRefresh is raised, and the new scale's name fills both the
								// talk and the message.
								TownScale++;
								ObjecRefresh = 1;
								EventGraphic = GRAPHIC_SCREEN_0;
								EventGChange(4, EventGraphic);
								EventStringCenter = -1;
								EventActionMode = 2;
								EventDrawHuman = 1;
								txh1 = LT("街の規模がアップして|『<0>』になりました!!|おめでとうございます!!", LT(ScaleName[TownScale]));
								AddKaiwa(txh1, 0, 0, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_3_Normal);
								ModeForm = (int)MODE_FORM.MODE_29_EVENT;
								SoundPlay(1, 2);
								AddMessage(0, -1, LT("<0>になりました", LT(ScaleName[TownScale])));
							}
						}

						// Mode 11: talk by the guide. Cases 4, 5, 7, 8, 9 and 10 also set a
						// district's SenmonEnabled to 1. If that district's SenmonHakkenNew is
						// still 0, CommonCode(4) later sets it to 1.
						if (EventMode[i] == 11) {

//専門街編
							if (EventSuzi == 0) {
								AddKaiwa("ついにこの街に『専門街』が誕生しました!!/専門街とは、いくつかの建物が密集した地域に与えられる名称です。/専門街に指定されると周囲の建物の地価や商品価格が大幅ｱｯﾌﾟします!!/今後もいっぱい専門街が誕生するといいですね。/一度発見した専門街は一覧メニューの専門街辞典に掲載されます。まだ隠された専門街があるかもしれません。", 0);
							} else if (EventSuzi == 1) {
								AddKaiwa("いま入った情報によると、私達の街が 4年に一度の世界的なスポーツの祭典、/『国際ピック』の候補地に選定されたようです。/開催は 8月ですので、それまでに世界にこの街をアピールしておきたいですね。", 0);
							} else if (EventSuzi == 2) {
								AddKaiwa("先ほど国際電話がありまして。私達の街が 4年に一度の世界的なサッカー大会、/『ワールドサッカー大会』の候補地に選定されたようです。/開催は 8月ですので、それまで世界にこの街をアピールしておきたいですね。", 0);
							} else if (EventSuzi == 3) {
								AddKaiwa("この夏の流行が起きましたね。住民の能力ｱｯﾌﾟは夏だけのものですが、この期間に新しい職業を発見したり、/いままで転職に失敗した職業に挑むのもいいと思います。", 0);
							} else if (EventSuzi == 4) {
								AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("とってもオシャレな専門街")), 0);
								
								AddMessage(0, -1, "専門街辞典が追加されました");
								SenmonEnabled[SenmonIndexPoint[7]] = 1;
							} else if (EventSuzi == 5) {
								AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("子供たちに人気な専門街")), 0);
								
								AddMessage(0, -1, "専門街辞典が追加されました");
								SenmonEnabled[SenmonIndexPoint[12]] = 1;
							} else if (EventSuzi == 6) {
								AddKaiwa("おめでとうございます!!|ついに全国 1位の公示地価に輝きましたね!!/私の友人の間でもあんなセレブな街で暮らしたい…と評判になってるんですよ。/もし『住宅誘致』が足りない場合はひとつ建ててみるといいかもしれませんね。", 0);
							} else if (EventSuzi == 7) {
								AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("ハイテク機器に関する専門街")), 0);
								
								AddMessage(0, -1, "専門街辞典が追加されました");
								SenmonEnabled[SenmonIndexPoint[21]] = 1;
							} else if (EventSuzi == 8) {
								AddKaiwa(LT("先日、休暇を利用して財閥サミットに出席してきたのですが…/<0>の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", LT("ノリの良い専門街")), 0);
								
								AddMessage(0, -1, "専門街辞典が追加されました");
								SenmonEnabled[SenmonIndexPoint[27]] = 1;
							} else if (EventSuzi == 9) {
								AddKaiwa("夏休みを利用して図書館で自習をしてたのですが…/とても勉強に役立つ専門街の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", 0);
								AddMessage(0, -1, "専門街辞典が追加されました");
								SenmonEnabled[SenmonIndexPoint[10]] = 1;
							} else if (EventSuzi == 10) {
								KeyDown[5] = 0;
								AddKaiwa("お花見中に仲良くなった若者から聞いたのですが…/とってもITな専門街の情報を手に入れることができました!!/専門街辞典を見て挑戦してみましょう。", 0);
								AddMessage(0, -1, "専門街辞典が追加されました");
								SenmonEnabled[SenmonIndexPoint[26]] = 1;
							} else if (EventSuzi == 27) {
//貯金ﾏﾝｼｮﾝ
								HumanIndex = EventSuzi2;
								// Cases 27 and 29 speak as the resident in EventSuzi2. The job and
								// name form the speaker label, and HumanFace and HumanBody are
								// passed along with it.
								AddKaiwa("どうも、こんにちわ。/貯金がたまったので、そろそろマンションに建て替えようかと思ってるのですが…/家の前の道路があぜ道なので建築許可がおりません…/資金に余裕ができたらぜひ私の家の前を舗装道路に敷きなおして下さい!!お願いします。", 0, 1, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_4_Dokkiri, LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + " " + LT("<0>さん", ZyuminName[HumanZyumin[HumanIndex]]), HumanFace(HumanIndex), HumanBody(HumanIndex));
							} else if (EventSuzi == 29) {
//貯金大豪邸
								HumanIndex = EventSuzi2;
								AddKaiwa("どうも、こんにちわ。/貯金がかなりの額になったのでついにマンションから大豪邸に建て替えようかと思うのですが…/せっかくなので家の前の道路を大豪邸にピッタリなレンガ道にして頂けませんか…？/資金に余裕ができたらで良いのでぜひ私の家の前をレンガ道に敷きなおして下さい!!お願いします。", 0, 1, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_4_Dokkiri, LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]]) + " " + LT("<0>さん", ZyuminName[HumanZyumin[HumanIndex]]), HumanFace(HumanIndex), HumanBody(HumanIndex));
							}
						}

						// Mode 12: a building kind, given by EventSuzi, goes up one level.
						if (EventMode[i] == 12) {

//地区ﾊﾟﾜｰｱｯﾌﾟイベント
							SoundPlay(1, 3);
							KentikuIndex = EventSuzi;
							KentikuLevel[KentikuIndex]++;

							EventStringCenter = -1;
							// The stored level starts at 0, so the text shows level + 1: a kind
							// raised to 2 reads Lv.3 with the second suffix. Levels past 4 get no
							// suffix.
							String txt = LT("<0>が Lv.<1>にｱｯﾌﾟ|商品価格や客への影響などが", LT(KentikuName[KentikuIndex]) + "\t" + (KentikuLevel[KentikuIndex] + 1));
							if (KentikuLevel[KentikuIndex] == 1) {
								txt += LT("|全体的にﾊﾟﾜｰｱｯﾌﾟしました!!");
							} else if (KentikuLevel[KentikuIndex] == 2) {
								txt += LT("|さらにﾊﾟﾜｰｱｯﾌﾟしました!!");
							} else if (KentikuLevel[KentikuIndex] == 3) {
								txt += LT("|とてもﾊﾟﾜｰｱｯﾌﾟしました!!");
							} else if (KentikuLevel[KentikuIndex] == 4) {
								txt += LT("|限界までﾊﾟﾜｰｱｯﾌﾟしました!!");
							}
							AddKaiwa(txt, 0, 0, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_3_Normal);
							
							EventGraphic = GRAPHIC_SCREEN_0;
							EventGChange(4, EventGraphic);
							EventKentiku = KentikuIndex;
							EventDrawBanzai = 1;
							ModeForm = (int)MODE_FORM.MODE_29_EVENT;
							KeyAnimeT = 0;//アニメ始まった
						}

						// Mode 13: treasure found in the woods. EventSuzi 1 to 4 sets
						// EventNextShikin to 500, 1000, 3000 or 9999, with mode 6. Any other value
						// leaves txh1 empty, and the talk is still queued.
						if (EventMode[i] == 13) {

//林の中のお宝
							txh1 = "";
							jCh1 = 0;
							if (EventSuzi >= 1 && EventSuzi <= 4) {
								jCh1 = 0;
								string bunrui = "";
								
								if (EventSuzi == 1) {
									EventNextShikin = 500;
									bunrui = "小判";
								} else if (EventSuzi == 2) {
									EventNextShikin = 1000;
									bunrui = "金塊";
								} else if (EventSuzi == 3) {
									EventNextShikin = 3000;
									bunrui = "金の延べ棒";
								} else if (EventSuzi == 4) {
									EventNextShikin = 9999;
									bunrui = "ﾀﾞｲﾔﾓﾝﾄﾞ";
								}
								EventNextShikinMode = 6;
								txh1 = LT("なんと林の中から<0>分の|<1>が発見されました!!|おめでとうございます", YEN("万円", EventNextShikin)+ "\t" + LT(bunrui));
							}

							AddKaiwa(txh1, 0, 0, (int)KAIWA_FUKI_TYPE.FUKITYPE_15_OBJECT_EVENT, (int)KAIWA_FACE_TYPE.FACETYPE_3_Normal);
							// EventGraphic takes jCh1, which is 0 on every path here. The sound
							// then depends on whether that value equals GRAPHIC_SCREEN_0.
							EventGraphic = jCh1;
							if (EventGraphic == GRAPHIC_SCREEN_0) {
								SoundPlay(1, 2);
							} else {
								SoundPlay(1, 5);
							}
							EventGChange(4, EventGraphic);
							EventDrawHuman = 1;
							ModeForm = (int)MODE_FORM.MODE_29_EVENT;
						}

						// Mode 14: the yearly land price ranking. Only enabled buildings of
						// TYPE_2_BUILDING with BillKouzi 0 compete.
						if (EventMode[i] == 14) {

//公示地価ランキング
							KeyDown[5] = 0;
							jCh1 = 0;
							num = 0;
							BillIndex = 0;
							for (j = 0; j < BillMax; j++) {
								if (BillEnabled[j] == 1 && BillKouzi[j] == 0 && KentikuMode[BillKentiku[j]] == (int)Kentiku.KENTIKU.TYPE_2_BUILDING) {
									// Strict < keeps the first building on a tie. Because jCh1
									// starts at 0, a best price of 0 finds nothing: num stays 0
									// and the mode ends with no talk.
									if (jCh1 < MapNedan(BillPointX[j], BillPointY[j])) {
										jCh1 = MapNedan(BillPointX[j], BillPointY[j]);
										BillIndex = j;
										num = 1;
									}
								}
							}
							if (num == 1) {
								string s3 = LT("今年の全国公示地価ランキングが発表されました。/");
								// The explanation is added only the first time, while HelpTalk[6]
								// is still OFF.
								if (HelpTalk[6] == (int)ON_OFF.OFF_0) {
									HelpTalk[6] = (int)ON_OFF.ON_1;
									s3 += LT("これは会社の土地価格が対象のﾗﾝｷﾝｸﾞで、上位に食い込むと政府からﾎﾞｰﾅｽをもらえることがあります。/なお、土地の価格は周囲に森林があったり、建物の組み合わせで上昇します。/");
								}
								num0 = MapNedan(BillPointX[BillIndex], BillPointY[BillIndex]);
								s3 += LT("私達の街で一番地価の高かったのは、<0> <1>でした。/全国でのランキングは…", LT(KentikuName[BillKentiku[BillIndex]]) + "\t" + BillName[BillIndex]);
								// Rank from price: 750 and up is 1, 700 is 2, 650 is 3 and 600 is
								// 4. From 550 to 599 the rank runs from 10 down to 8, from 300 to
								// 549 from 40 down to 11, from 200 to 299 from 80 down to 41, and
								// from 120 to 199 from 100 down to 81. Below 120 it is 101. For
								// 450: 40 - 150 * 30 / 250 = 22. Ranks 5 to 7 never come out.
								num2 = 101;
								if (num0 >= 750) {
									num2 = 1;
								} else if (num0 >= 700) {
									num2 = 2;
								} else if (num0 >= 650) {
									num2 = 3;
								} else if (num0 >= 600) {
									num2 = 4;
								} else if (num0 >= 550) {
									num2 = 10 - ((num0 - 550) * 6 / 100);
								} else if (num0 >= 300) {
									num2 = 40 - ((num0 - 300) * 30 / 250);
								} else if (num0 >= 200) {
									num2 = 80 - ((num0 - 200) * 40 / 100);
								} else if (num0 >= 120) {
									num2 = 100 - ((num0 - 120) * 20 / 80);
								}
								FormTime = 0;
								EventGraphic = GRAPHIC_SCREEN_0;
								EventGChange(4, EventGraphic);
								EventKentiku = BillKentiku[BillIndex];
								// The rank and price are stored, and ModeForm is set to
								// MODE_43_KENKYU_BAIKYAKU before the talk is queued with it.
								ZaibatuKonkaiRank = num2;
								ZaibatuKonkaiTikaNedan = num0;
								ModeForm = (int)MODE_FORM.MODE_43_KENKYU_BAIKYAKU;
								AddKaiwa(s3, ModeForm);
							}
						}

						// Mode 15: a bid for a sports event. EventSuzi 0 is the games and any
						// other value the football cup. DebugCode marks progress for the error
						// dialog.
						if (EventMode[i] == 15) {

//ｽﾎﾟｰﾂ
							DebugCode = 60000;
							num0 = 0;
							// num0 counts the districts with a SenmonPointList entry above 0.
							for (j = 0; j < SenmonMax; j++) {
								if (SenmonPointList[j] > 0) {
									num0++;
								}
							}
							txh1 = "";
							if (EventSuzi == 0) {
								txh1 = LT(" 4年に一度の世界的なスポーツの祭典『国際ピック』の開催地が発表されたようです…/私達の街も候補地に入っていましたが…");
								// JobPointMax holds how many enabled residents have each job
								// point, as counted by the last CommonCode(2). The test therefore
								// uses those counts, together with the kinds present and at least
								// five districts.
								if (JobPointMax[38] > 0 && (JobPointMax[29] > 0 || JobPointMax[44] > 0) && (JobPointMax[40] > 1 || JobPointMax[26] > 0) && (KaishaPListMax[49] > 0 && KaishaPListMax[32] > 0) && num0 >= 5) {
									for (j = 0; j < KentikuMax; j++) {
										if (KentikuMode[j] == (int)Kentiku.KENTIKU.TYPE_2_BUILDING) {
											for (k = 0; k < 4; k++) {
												// The caps keep each sbyte at most 100, 5 and 30
												// after every step. Rndm(3) / 2 is integer division,
												// so only a draw of 2 or more adds one.
												KentikuUpSeikaku[j][k] += (sbyte)(2 + Rndm(2));
												if (KentikuUpSeikaku[j][k] > 100) {
													KentikuUpSeikaku[j][k] = 100;
												}
												KentikuUpKenkyu[j][k] += (sbyte)(Rndm(3) / 2);
												if (KentikuUpKenkyu[j][k] > 5) {
													KentikuUpKenkyu[j][k] = 5;
												}
											}
											KentikuUpHanbai[j] += (sbyte)(Rndm(2));
											if (KentikuUpHanbai[j] > 30) {
												KentikuUpHanbai[j] = 30;
											}
										}
									}
									EventGraphic = GRAPHIC_SCREEN_0;
									// The 2500 is only recorded in EventNextShikin. The result
									// text goes to KaiwaNextEvent, while txh1 is the opening talk
									// queued below.
									EventNextShikin = 2500;
									KaiwaNextEvent = LT("なんと国際ピックが|私達の街で開催されました!!/イベントは無事に成功して|街中の全ての建物の能力が|ほのかにﾊﾟﾜｰｱｯﾌﾟしました/また経済効果として|<0>の収入がありました", YEN("万円", EventNextShikin));
									
									AddMessage(0, -1, "国際ピックが開催されました");
								} else {
									EventGraphic = GRAPHIC_SCREEN_1;
									KaiwaNextEvent = LT("残念ながら開催地から|もれてしまいました…/4年後こそは|誘致したいですね…");
								}
							} else {
								DebugCode = 60010;
								txh1 = LT(" ついに4年に一度の世界的なサッカーイベント『ワールドサッカー大会』の開催地が発表されたようです…/私達の街も候補地に入っていたのですが…");
								// The cup needs at least eight districts and its own set of jobs
								// and kinds. Only residents with ZyuminEnabled 3 are raised.
								if (JobPointMax[38] > 0 && (JobPointMax[29] > 0 || JobPointMax[45] > 0) && (JobPointMax[40] > 1 || JobPointMax[24] > 0) && (KaishaPListMax[63] > 0 && KaishaPListMax[40] > 0 && KaishaPListMax[46] > 0 && KaishaPListMax[66] > 0) && num0 >= 8) {
									DebugCode = 60012;
									for (j = 0; j < ZyuminMax; j++) {
										DebugCode = 60014;
										if (ZyuminEnabled[j] == 3) {
											DebugCode = 60016;
											// Walk range grows by Rndm(2), up to 50. Each current
											// parameter grows by 2 + Rndm(2) and each base
											// parameter by 1 + Rndm(2), both capped at 100.
											ZyuminWalkLong[j] += (sbyte)Rndm(2);
											if (ZyuminWalkLong[j] > 50) {
												ZyuminWalkLong[j] = 50;
											}

											DebugCode = 60018;
											for (k = 0; k < 4; k++) {
												ZyuminParaNow_[j][k] += (sbyte)(2 + Rndm(2));
												ZyuminParaMoto[j][k] += (sbyte)(1 + Rndm(2));
												DebugCode = 60030;
												if (ZyuminParaNow_[j][k] > 100) {
													ZyuminParaNow_[j][k] = 100;
												}
												DebugCode = 60050;
												if (ZyuminParaMoto[j][k] > 100) {
													ZyuminParaMoto[j][k] = 100;
												}
											}
										}
									}
									DebugCode = 60060;
									EventGraphic = GRAPHIC_SCREEN_0;
									EventNextShikin = 3500;
									KaiwaNextEvent = LT("なんとﾜｰﾙﾄﾞｻｯｶｰ大会が|私達の街で開催されました!!/イベントは大成功して|街中の全ての住民の能力が|ほのかにﾊﾟﾜｰｱｯﾌﾟしました/また経済効果として|<0>の収入がありました", YEN("万円", EventNextShikin));
									
									AddMessage(0, -1, "ﾜｰﾙﾄﾞｻｯｶｰ大会が開催されました");
								} else {
									EventGraphic = GRAPHIC_SCREEN_1;
									KaiwaNextEvent = LT("残念ながら開催地から|もれてしまいました…/4年後こそは|誘致したいですね…");
								}
							}
							DebugCode = 60060;
							if (EventGraphic == GRAPHIC_SCREEN_0) {
								// A success sets IzyuList[30] once. The flag keeps IzyuMax from
								// counting it twice, across both events and later years.
								if (IzyuList[30] == 0) {
									IzyuList[30] = 1;
									IzyuMax++;
								}
							}
							EventGChange(4, EventGraphic);
							EventDrawHuman = 1;
							// The opening talk is queued with 29, then ModeForm becomes
							// MODE_8_LIST_MENU.
							AddKaiwa(txh1, 29);
							ModeForm = (int)MODE_FORM.MODE_8_LIST_MENU;
						}

						// Mode 16: the yearly harvest of the fruit trees. Hitoyona counts draws
						// per item index, so ItemMax must not exceed 32.
						if (EventMode[i] == 16) {

//実のなる木
							txh1 = LT("各地に植えた『実のなる木』の収穫の季節を迎えました。今年の出来はどうでしょうか…");
							num = 0;
							num0 = 0;
							int[] Hitoyona = new int[32];
 
							// num 1 marks a bumper year, when Rndm(100) is below 33.
							if (Rndm(100) < 33) {
								num = 1;
							}
							// Draws: trees / 3 + 1 + Rndm(3), held to 1 to 12, then doubled in a
							// bumper year and held to 15. With 9 trees and a Rndm of 2 this gives
							// 3 + 1 + 2 = 6, or 12 in a bumper year.
							num0 = KaishaPListMax[KPI_81_MIRINonaruKi] / 3 + 1;
							num0 += Rndm(3);
							if (num0 < 1) {
								num0 = 1;
							}
							if (num0 > 12) {
								num0 = 12;
							}
							if (num == 1) {
								num0 *= 2;
								if (num0 > 15) {
									num0 = 15;
								}
							}
							for (j = 0; j < num0; j++) {
								// TList is rebuilt for each draw. Items up to I_07 are listed
								// twice, so they come up twice as often as later items.
								TListMax = 0;
								for (k = 0; k < ItemMax; k++) {
									if (ItemEnabled[k] > 0) {
										if (ItemPoint[k] <= (int)ItemID.I_07切り札) {
											TList[TListMax++] = k;
											TList[TListMax++] = k;
										} else {
											TList[TListMax++] = k;
										}
									}
								}
								Hitoyona[TList[Rndm(TListMax)]]++;
							}
							if (Rndm(4) == 0 && KaishaPListMax[KPI_81_MIRINonaruKi] >= 10) {
							}
							if (Rndm(4) == 0 && KaishaPListMax[KPI_81_MIRINonaruKi] >= 15) {
							}
							// EventCall[54] counts harvests. From the fourth on, each
							// even-numbered harvest loses its whole crop when Rndm(100) < 40.
							EventCall[54]++;
							if (EventCall[54] > 2 && EventCall[54] % 2 == 0) {
								if (Rndm(100) < 40) {
									num0 = 0;
								}
							}
							KaiwaNextEvent = "";
							if (num0 > 0) {
								EventGraphic = GRAPHIC_SCREEN_0;
								if (num == 1) {
									KaiwaNextEvent += LT("なんと今年は豊作でした!!|");
								}
								KaiwaNextEvent += LT("収穫した実の中から|");
								for (j = 0; j < ItemMax; j++) {
									if (Hitoyona[j] > 0) {
										// The line shows the count drawn, but the amount added is
										// cut so the stock stops at 99. With 97 held and 4 drawn,
										// the text says 4 and only 2 are added.
										KaiwaNextEvent += LT("ｱｲﾃﾑ <0> <1>個|", LT(ItemName[j]) + "\t" + Hitoyona[j]);
										if (ItemHave[j] + Hitoyona[j] > 99) {
											Hitoyona[j] = 99 - ItemHave[j];
										}
										ItemHave[j] += (sbyte)Hitoyona[j];
									}
								}
								KaiwaNextEvent += LT("を発見しました!!");
								AddMessage(0, -1, "実のなる木の収穫がありました");
							} else {
								EventGraphic = GRAPHIC_SCREEN_1;
								KaiwaNextEvent = LT("なんと今年は凶作でした|収穫した実の中にｱｲﾃﾑが|見つかりませんでした…");
								AddMessage(0, -1, "今年は凶作でした…");
							}
							EventGChange(4, EventGraphic);
							EventDrawHuman = 1;
							AddKaiwa(txh1, 29);
							ModeForm = (int)MODE_FORM.MODE_8_LIST_MENU;
						}

						// Mode 17: the summer trend. EventCall[55] counts issues. The first two
						// draw Rndm(7) and later ones Rndm(8); a draw above 6 takes the no-trend
						// branch.
						if (EventMode[i] == 17) {

//ﾀｳﾝｽﾞｳｫｰｶｰ編
							EventCall[55]++;
							num0 = 0;
							if (EventCall[55] <= 2) {
								num0 = Rndm(7);
							} else {
								num0 = Rndm(8);
							}
							if (num0 <= 6) {
								EventGraphic = GRAPHIC_SCREEN_0;
								if (num0 == 0) {
									AddNews(LT("この夏の流行"), "\u3000今週放送されたテレビ番組によると、この夏は脳を鍛えるｹﾞｰﾑｿﾌﾄが流行するようです。|  このﾌﾞｰﾑにより一時的に住民達のIQが大幅にｱｯﾌﾟするようです。");
									AddMessage(0, -1, "夏の間 住民全員の IQ がｱｯﾌﾟ");
									EventTownsNextKaiwa = LT("夏のあいだ住民全員の| IQ が大幅ｱｯﾌﾟします|おめでとうございます!!");
									// TownPlusPara slots 0 to 3 take 22 for a single parameter, 15
									// each for a pair and 14 each for all four. Slots not named
									// keep their earlier values.
									TownPlusPara[0] = 22;
								} else if (num0 == 1) {
									AddNews(LT("この夏の流行"), "\u3000今週放送されたテレビ番組によると、この夏はｽｰﾂを買うことが流行するようです。|  このﾌﾞｰﾑにより心が引き締まった住民達の勤勉さが一時的に大幅にｱｯﾌﾟするようです。");
									AddMessage(0, -1, "夏の間 住民全員の勤勉がｱｯﾌﾟ");
									EventTownsNextKaiwa = LT("夏のあいだ住民全員の|勤勉が大幅ｱｯﾌﾟします|おめでとうございます!!");
									TownPlusPara[1] = 22;
								} else if (num0 == 2) {
									AddNews(LT("この夏の流行"), "\u3000今週放送されたテレビ番組によると、この夏はｵｼｬﾚなﾌｧｯｼｮﾝが流行するようです。|  このﾌﾞｰﾑにより住民達の心もｳｷｳｷとして魅力が一時的に大幅にｱｯﾌﾟするようです。");
									AddMessage(0, -1, "夏の間 住民全員の魅力がｱｯﾌﾟ");
									EventTownsNextKaiwa = LT("夏のあいだ住民全員の|魅力が大幅ｱｯﾌﾟします|おめでとうございます!!");
									TownPlusPara[2] = 22;
								} else if (num0 == 3) {
									AddNews(LT("この夏の流行"), "\u3000今週放送されたテレビ番組によると、この夏はﾚｵﾙﾄﾞﾀﾞﾋﾞﾝﾁの映画が流行するようです。|  このﾌﾞｰﾑにより住民達の隠された一面が開花して才能が一時的に大幅にｱｯﾌﾟするようです。");
									AddMessage(0, -1, "夏の間 住民全員の才能がｱｯﾌﾟ");
									EventTownsNextKaiwa = LT("夏のあいだ住民全員の|才能が大幅ｱｯﾌﾟします|おめでとうございます!!");
									TownPlusPara[3] = 22;
								} else if (num0 == 4) {
									AddNews(LT("この夏の流行"), "\u3000今週放送されたテレビ番組によると、この夏は弁護士ﾄﾞﾗﾏの影響で法律を学ぶことが流行するようです。|  このﾌﾞｰﾑにより住民達が知性的な顔立ちになり一時的に IQ と魅力がｱｯﾌﾟするようです。");
									AddMessage(0, -1, "夏の間 IQ と 魅力がｱｯﾌﾟ");
									EventTownsNextKaiwa = LT("夏のあいだ住民全員の| IQ と魅力がｱｯﾌﾟします|おめでとうございます!!");
									TownPlusPara[0] = 15;
									TownPlusPara[2] = 15;
								} else if (num0 == 5) {
									AddNews(LT("この夏の流行"), "\u3000今週放送されたテレビ番組によると、この夏はｻﾗﾘｰﾏﾝが発明家になるﾄﾞｷｭﾒﾝﾀﾘｰ番組が大人気になったようです。|  このﾌﾞｰﾑにより住民達も地道に頑張りながら隠れた才能を見つける努力をして、一時的に勤勉と才能がｱｯﾌﾟするようです。");
									AddMessage(0, -1, "夏の間 勤勉と才能がｱｯﾌﾟ");
									EventTownsNextKaiwa = LT("夏のあいだ住民全員の|勤勉と才能がｱｯﾌﾟします|おめでとうございます!!");
									TownPlusPara[1] = 15;
									TownPlusPara[3] = 15;
								} else if (num0 == 6) {
									AddNews(LT("この夏の流行"), "\u3000今週放送されたテレビ番組によると、この夏は感動巨編映画が大ﾋｯﾄするようです。|  このﾌﾞｰﾑにより人々が明日への希望に満ち溢れ、住民達の全ての能力が一時的にｱｯﾌﾟするようです。");
									AddMessage(0, -1, "夏の間 住民全員の全才能がｱｯﾌﾟ");
									EventTownsNextKaiwa = LT("夏のあいだ住民全員の|全ての能力がｱｯﾌﾟします|おめでとうございます!!");
									TownPlusPara[0] = 14;
									TownPlusPara[1] = 14;
									TownPlusPara[2] = 14;
									TownPlusPara[3] = 14;
								}
								EventTownsNextGraph = 0;
								EventGChange(4, EventGraphic);
								EventDrawHuman = 1;
								AddKaiwa(LT("ﾀｳﾝｽﾞｳｫｰｶｰの最新号|「<0>」が発行されました。", LT("この夏の流行")), 29);
								KaiwaNextNews = 0;
							} else {
								AddNews(LT("この夏の流行"), LT("\u3000今週放送されたテレビ番組によると、この夏は目立ったﾋｯﾄ商品もなく、住民達の生活には何も影響がないだろうということでした…"));
								AddKaiwa(LT("ﾀｳﾝｽﾞｳｫｰｶｰの最新号|「<0>」が発行されました。", LT("この夏の流行")), 29);
								KaiwaNextNews = 0;
							}
						}

						// Mode 18: the close of the running tournament, TaikaiZikkoIndex.
						if (EventMode[i] == 18) {

//博覧会の後片付け
							if (TaikaiZikkoIndex >= 0 && TaikaiPoint[TaikaiZikkoIndex] == 4) {
								// For TaikaiPoint 4, the base buying amount in
								// TaikaiTokuten[...][0] grows by less the higher it already is. Up
								// to 100 it adds 30 + Rndm(10) * 4, up to 200 it adds 10 +
								// Rndm(10) * 3, up to 300 it adds 5 + Rndm(5) * 3, and past that 1
								// + Rndm(10). Mode 20 adds TaikaiTokuten[TaikaiPointIndex[4]][0]
								// to its buying limit.
								if (TaikaiTokuten[TaikaiZikkoIndex][0] <= 100) {
									num = 30 + Rndm(10) * 4;
								} else if (TaikaiTokuten[TaikaiZikkoIndex][0] <= 200) {
									num = 10 + Rndm(10) * 3;
								} else if (TaikaiTokuten[TaikaiZikkoIndex][0] <= 300) {
									num = 5 + Rndm(5) * 3;
								} else {
									num = 1 + Rndm(10);
								}
								TaikaiTokuten[TaikaiZikkoIndex][0] += num;
								// The amount just added is given in the talk, which keeps the
								// current ModeForm as its mode.
								txh1 = LT("どうも、この度は<0>の開催ありがとうございました。/おかげさまで次回からの基本の買取量が<1>アップできました。/次にお伺いする日を楽しみにしています。さよなら", LT(TaikaiName[TaikaiZikkoIndex]) + "\t" + num);
								AddKaiwa(txh1, ModeForm, 1, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_4_Dokkiri, "ﾊﾟﾝﾌﾟｷﾝ商事", (int)PLAYER_GRAPHIC.GRAPHIC_56_PUMPKIN_SHOKUIN, (int)PLAYER_COSTUME.COSTUME_18_BODY);
							}
							if (TaikaiZikkoIndex >= 0 && TaikaiPoint[TaikaiZikkoIndex] == 9) {
								txh1 = LT("やあ、すばらしいイベントを開催してくれてありがとう。/");
								// For TaikaiPoint 9, Rndm(20) picks one of four lines: 0 to 6, 7
								// to 12, 13 to 18, and above. An EVENT_21_HOUPPU event is then
								// queued with zero arguments.
								num = Rndm(20);
								if (num <= 6) {
									txh1 += LT("僕の心のバッテリーもフル充電できました。/");
								} else if (num <= 12) {
									txh1 += LT("ボクの思い出メモリーもショート直前です。/");
								} else if (num <= 18) {
									txh1 += LT("ぼくの思い出フォルダも容量オーバーぎみです。/");
								} else {
									txh1 += LT("わいの思い出CD-Rも容量まんたんモジャ。/");
								}
								txh1 += LT("こちらささやかなお礼となります。");
								AddKaiwa(txh1, ModeForm, 1, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_4_Dokkiri, "カイロくん", (int)PLAYER_GRAPHIC.GRAPHIC_63_KAIROKUN, (int)PLAYER_COSTUME.COSTUME_45_BODY);
								AddEvent((int)EventID.EVENT_21_HOUPPU, 0, 0);
							}
							AddMessage(0, -1, LT("<0>が閉幕", LT(TaikaiName[TaikaiZikkoIndex])));
							// -1 marks that no tournament is running; both tests above check for
							// it first.
							TaikaiZikkoIndex = -1;
						}

						// Mode 19: a resident mastered its job. An enabled resident gets the event
						// screen. For a slot no longer enabled, AddKenkyuMax gets the job's four
						// JobMasterKenkyu values instead.
						if (EventMode[i] == 19) {

//専門職の極め
							HumanIndex = EventSuzi;
							if (HumanEnabled[HumanIndex] > 0) {
								EventGraphic = 3;
								EventGChange(4, EventGraphic);
								EventActionMode = 3;
								EventZyumin = HumanZyumin[HumanIndex];
								SoundPlay(1, 2);
								
								AddKaiwa(LT("<0>さんが|職業『<1>』を極めました!!", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(JobName[ZyuminJobIndex[HumanZyumin[HumanIndex]]])), 0, 0, (int)KAIWA_FUKI_TYPE.FUKITYPE_15_OBJECT_EVENT, (int)KAIWA_FACE_TYPE.FACETYPE_3_Normal);
								
								ModeForm = (int)MODE_FORM.MODE_29_EVENT;
							} else {
								AddKenkyuMax(
									HumanIndex,
									JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][0],
									JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][1],
									JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][2],
									JobMasterKenkyu[ZyuminJobIndex[HumanZyumin[HumanIndex]]][3]
								);
							}
						}

						// Mode 20: the research point buyer. It runs only when the four research
						// totals add up to more than 0.
						if (EventMode[i] == 20) {

//研究ﾎﾟｲﾝﾄ買取
							if (KenkyuPoint[0] + KenkyuPoint[1] + KenkyuPoint[2] + KenkyuPoint[3] > 0) {
								EventCall[24]++;
								// EventCall[24] counts visits. From the third on, if Rndm(3) is 0,
								// TimeDay is 102 or more and Shikin is above 2500, the visit is
								// skipped. The count then resets, EventCall[25] marks the next
								// visit as a larger one, and EventCall[57] becomes 9 + Rndm(3).
								if (EventCall[24] >= 3 && Rndm(3) == 0 && TimeDay >= 102 && Shikin > 2500) {
									EventCall[24] = 0;
									EventCall[25] = 1;
									EventCall[57] = 9 + Rndm(3);
									txh1 = LT("こんにちわ。|研究ﾎﾟｲﾝﾄの買取りに来たのですが…/ご覧の通り背中の風呂敷が破けてしまったため、今回は買取できません…ごめんなさい。/次回は早めに来ますし、たっぷり買い取りたいと思いますので研究ﾎﾟｲﾝﾄを貯めていて下さいね。");
									AddKaiwa(txh1, ModeForm, 1, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_4_Dokkiri, "ﾊﾟﾝﾌﾟｷﾝ商事", (int)PLAYER_GRAPHIC.GRAPHIC_56_PUMPKIN_SHOKUIN, (int)PLAYER_COSTUME.COSTUME_18_BODY);
								} else {
									// Every field of the buying screen is reset before the new
									// values are drawn.
									KaitoriKati[0] = 0;
									KaitoriKati[1] = 0;
									KaitoriKati[2] = 0;
									KaitoriKati[3] = 0;
									KaitoriPoint[0] = 0;
									KaitoriPoint[1] = 0;
									KaitoriPoint[2] = 0;
									KaitoriPoint[3] = 0;
									KenkyuKaitoriNow = 0;
									EventCall[23]++;
									num = 0;
									// 080 is plain decimal 80, since C# has no octal literals. The
									// base is therefore 120 + 80 per scale step: 280 at TownScale
									// 2.
									KenkyuKaitoriMax = 120 + TownScale * 080;
									// && binds tighter than ||. Low funds alone give the bonus;
									// otherwise it needs EventCall[23] at 2 or more and a Rndm(4)
									// of 0. The bonus adds 120 and resets EventCall[23].
									if (Shikin < 500 || EventCall[23] >= 2 && Rndm(4) == 0) {
										EventCall[23] = 0;
										num = 1;
										KenkyuKaitoriMax += 120;
									}
									// After a skipped visit, the limit is multiplied by 230 / 100,
									// and num 2 replaces num 1 in the text. At TownScale 2 with
									// the bonus: (280 + 120) * 230 / 100 = 920.
									if (EventCall[25] == 1) {
										EventCall[25] = 0;
										num = 2;
										KenkyuKaitoriMax = KenkyuKaitoriMax * 230 / 100;
									}
									KenkyuKaitoriMax += TaikaiTokuten[TaikaiPointIndex[4]][0];
									// 15 + Rndm(12) single steps are spread at random over the
									// four values. The cap of 36 equals four values of 9, so the
									// loop always ends; without it, a count above 36 would find
									// every value full and loop forever.
									num0 = 15 + Rndm(12);
									if (num0 > 9 * 4) {
										num0 = 9 * 4;
									}
									while (num0 > 0) {
										num2 = Rndm(4);
										if (KaitoriKati[num2] < 9) {
											KaitoriKati[num2]++;
											num0--;
										}
									}
									// Each value gets one more, so each ends between 1 and 10, and
									// together they add up to the steps plus 4.
									KaitoriKati[0]++;
									KaitoriKati[1]++;
									KaitoriKati[2]++;
									KaitoriKati[3]++;
									KenkyuKaitoriNedan = 0;
									txh1 = "";
									// The introduction is spoken only once, while HelpTalk[10] is
									// still OFF.
									if (HelpTalk[10] == (int)ON_OFF.OFF_0) {
										HelpTalk[10] = (int)ON_OFF.ON_1;
										txh1 = LT("はじめまして。|私は全国をまわりながら各地の研究ﾎﾟｲﾝﾄを買い取っている者です。/発見された研究ﾎﾟｲﾝﾄを私にゆずって頂ければぐっと資金繰りに協力できると思います。");
									} else {
										txh1 = LT("こんにちわ。|研究ﾎﾟｲﾝﾄの買取りに伺いました。");
									}
									txh1 += LT("/今回は");
									if (num == 1) {
										txh1 += LT("買取資金に余裕がありまして、");
									} else if (num == 2) {
										txh1 += LT("大きな風呂敷を持ってきましたので、");
									}

									txh1 += LT("", KenkyuKaitoriMax);
									StatusX = 0;
									StatusY = 0;
									// ModeForm is set to MODE_46_KENKYUU_KAITORI before AddKaiwa,
									// so the talk receives it.
									ModeForm = (int)MODE_FORM.MODE_46_KENKYUU_KAITORI;
									AddKaiwa(txh1, ModeForm, 1, (int)KAIWA_FUKI_TYPE.FUKITYPE_14_ZYUMIN_ICON, (int)KAIWA_FACE_TYPE.FACETYPE_4_Dokkiri, "ﾊﾟﾝﾌﾟｷﾝ商事", (int)PLAYER_GRAPHIC.GRAPHIC_56_PUMPKIN_SHOKUIN, (int)PLAYER_COSTUME.COSTUME_18_BODY);
								}
							}
						}

						// Mode 21: a random gift. A Rndm(100) of 12 or less, with at most 90 of
						// the costume item held, gives 3 more of it, so the stock stays at 93 or
						// less.
						if (EventMode[i] == 21) {

//ﾎｳﾌﾟｯ吹く
							num = Rndm(100);
							if (num <= 12 && ItemHave[ItemIndexPoint[IPI_12_COSPUREOUT]] <= 90) {
								ItemHave[ItemIndexPoint[IPI_12_COSPUREOUT]] += 3;
								EventGraphic = GRAPHIC_SCREEN_0;
								EventGChange(4, EventGraphic);
								EventDrawBanzai = 1;
								EventDrawHuman = 1;
								txh1 = LT("貴重なアイテム|「<0>」|を手に入れました!!", LT(ItemName[ItemIndexPoint[IPI_12_COSPUREOUT]]));
								SoundPlay(1, 2);
								AddKaiwa(txh1, 0, 0, (int)KAIWA_FUKI_TYPE.FUKITYPE_15_OBJECT_EVENT, (int)KAIWA_FACE_TYPE.FACETYPE_3_Normal);
								ModeForm = (int)MODE_FORM.MODE_29_EVENT;
							} else {
								num0 = 0;
								idNext = 0;
								TListMax = 0;
								// Otherwise a random enabled resident is picked. With none,
								// HumanIndex keeps its old value and the money branch below runs.
								for (j = 0; j < HumanMax; j++) {
									if (HumanEnabled[j] > 0) {
										TList[TListMax++] = j;
									}
								}
								jCh1 = -1;
								if (TListMax > 0) {
									jCh1 = TList[Rndm(TListMax)];
								}
								if (jCh1 >= 0) {
									HumanIndex = jCh1;
									TListMax = 0;
									// TList lists only vehicles the resident lacks, each entered
									// one to three times as its weight. Slots 4 to 7 are offered
									// once each, and only while the resident owns none of them.
									// Slot 2 is entered three times while the resident owns
									// neither 2 nor 3.
									if (HumanHaveCar[HumanIndex][CarIndexPoint[1]] == 0) {
										TList[TListMax++] = CarIndexPoint[1];
										TList[TListMax++] = CarIndexPoint[1];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[(int)CarID.Car04_Bike]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[(int)CarID.Car05_AirCar]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[6]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[7]] == 0) {
										TList[TListMax++] = CarIndexPoint[4];
										TList[TListMax++] = CarIndexPoint[5];
										TList[TListMax++] = CarIndexPoint[6];
										TList[TListMax++] = CarIndexPoint[7];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[8]] == 0) {
										TList[TListMax++] = CarIndexPoint[8];
										TList[TListMax++] = CarIndexPoint[8];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[(int)CarID.Car14_Balloon]] == 0) {
										TList[TListMax++] = CarIndexPoint[14];
										TList[TListMax++] = CarIndexPoint[14];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[(int)CarID.Car13_Horse]] == 0) {
										TList[TListMax++] = CarIndexPoint[13];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[(int)CarID.Car02_Cima]] == 0 && HumanHaveCar[HumanIndex][CarIndexPoint[(int)CarID.Car03_Hikou]] == 0) {
										TList[TListMax++] = CarIndexPoint[2];
										TList[TListMax++] = CarIndexPoint[2];
										TList[TListMax++] = CarIndexPoint[2];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[9]] == 0) {
										TList[TListMax++] = CarIndexPoint[9];
										TList[TListMax++] = CarIndexPoint[9];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[12]] == 0) {
										TList[TListMax++] = CarIndexPoint[12];
										TList[TListMax++] = CarIndexPoint[12];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[10]] == 0) {
										TList[TListMax++] = CarIndexPoint[10];
										TList[TListMax++] = CarIndexPoint[10];
									}
									if (HumanHaveCar[HumanIndex][CarIndexPoint[11]] == 0) {
										TList[TListMax++] = CarIndexPoint[11];
									}
									jCh1 = -1;
									if (TListMax > 0) {
										jCh1 = TList[Rndm(TListMax)];
									}
									// num0 1 means a vehicle was drawn. An empty TList means the
									// resident owns every vehicle offered, and money is given
									// instead.
									if (jCh1 >= 0) {
										idNext = jCh1;
										num0 = 1;
									}
								}
								EventGraphic = 3;
								EventGChange(4, EventGraphic);
								txh1 = "";
								if (num0 == 1) {
									HumanHaveCar[HumanIndex][idNext] = 1;
									txh1 = LT("<0>さんの乗り物に|<1>が追加されました!!", ZyuminName[HumanZyumin[HumanIndex]] + "\t" + LT(CarName[idNext]));
									EventZyumin = HumanZyumin[HumanIndex];
								} else {
									// The money is Rndm(300) * 10 + 1000, always a multiple of 10:
									// a draw of 150 gives 2500. As in mode 8, it goes out through
									// AddEvent.
									num = Rndm(300) * 10 + 1000;
									AddEvent((int)EventID.EVENT_22_RYUKOU_NO_BUSSITU, num, (int)MapEventManager.EVENTID.MAP_6_EX);
									txh1 = LT("<0>の資金が|<1>増えました!!", ZaibatuName + "\t" + YEN("万円", num));
								}
								SoundPlay(1, 2);
								AddKaiwa(txh1, 0, 0, (int)KAIWA_FUKI_TYPE.FUKITYPE_15_OBJECT_EVENT, (int)KAIWA_FACE_TYPE.FACETYPE_3_Normal);
								ModeForm = (int)MODE_FORM.MODE_29_EVENT;
							}
						}
						
						// Mode 22: both arguments are handed to Calcu.
						if (EventMode[i] == 22) {
							Calcu(EventSuzi, EventSuzi2);
						}

						// Mode 99: the closing talk, with KaiwaNextAction set to 99.
						if (EventMode[i] == 99) {

//VerUpへﾘﾝｸ
							AddKaiwa("おつかれさまでした。|ここでLite版は終了となります。/なお製品版では年数制限なく心ゆくまでゲームが遊べ、街は更なる発展をとげるようです!!/このあと正式版のサイトにアクセスすることが出来ます。/それではまた会いましょう。", 0);
							KaiwaNextAction = 99;
						}

						// The slot is cleared only after its branch runs. EventMax becomes the
						// number of slots still set, not the highest index, and the break leaves
						// the remaining slots for later calls.
						EventMode[i] = 0;
						EventMax = 0;
						for (j = 0; j < EventMode.Length; j++) {
							if (EventMode[j] > 0) {
								EventMax++;
							}
						}
						SoftKeyChange();
						break;
					}
				}
			} catch (Exception ex) {
				// If a branch throws, the clearing above is skipped and the slot keeps its mode,
				// so the same event is tried again on a later call. The dialog shows only while
				// DebugCount is 1 or less, with DebugCode giving the last marker reached.
				// DebugMode[1] is set to 0 on every failure.
				if (DebugCount <= 1) {
					myDialog = new kairo.unity.ui.Dialog(1, "ｴﾗｰDoEvent");
					myDialog.SetText(ex.ToString() + " " + DebugCode + "/" + ex.Message);
					myDialog.Show();
				}
				DebugCount++;
				DebugMode[1] = 0;
				Print(ex.ToString() + "/" + ex.Message);
			}
		}
	}
}
