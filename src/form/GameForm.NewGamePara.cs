
/*
 * Resets a few per-game arrays and then rebuilds a long series of lookup tables, one helper call
 * per entry: bubble labels (in one of two layouts chosen by Jp()), buildings, districts, jobs, job
 * research rows, residents, vehicles, pets, items, events, body-and-face sprite entries and a list
 * of five maps. All of it is static state on the partial GameForm class, written by this one
 * static method from top to bottom. The lines that read KentikuPointIndex, ZyuminPointIndex and
 * JobIndexPoint use keys passed as first arguments in earlier Add calls, so those lists must come
 * before them. When MainMode is 1, the method ends by calling NewGameStart(0).
 */
namespace form
{
	public partial class GameForm : MyFormBase {
		// まず新しいゲームを開始する時のパラメータを決める
		public static void NewGamePara(){
			// One counter is shared by the three reset loops and, later, by the research sum. It
			// is set back to 0 before each of those loops, so no loop depends on where the
			// previous one stopped.
			int c;

			c = 0;
			// Blanks each BillName slot with an empty string. The bound is the array's own Length,
			// so the loop follows whatever size the array was created with and does nothing on a
			// zero-length array.
			while(c < BillName.Length){
				BillName[c] = "";
				c++;
			}
			c = 0;
			// JobBill and JobMasterHuman are cleared together to -1 under the bound
			// JobBill.Length, so JobMasterHuman must have at least as many slots as JobBill. -1
			// cannot be mistaken for any non-negative array index.
			while(c < JobBill.Length){
				JobBill[c] = -1;
				JobMasterHuman[c] = -1;
				c++;
			}
			// 初期の雲の座標
			c = 0;
			// Each CloudX slot up to CloudX.Length starts at -10000. No other cloud array is
			// touched here.
			while(c < CloudX.Length){
				CloudX[c] = -10000;
				c++;
			}

			//
			// フキダシリスト
			//
			if(Jp()){
				// 項目名
				AddFuki(0, "", 0, 0, 0);
				// Both branches of the Jp() test make 73 AddFuki calls in the same groups: 9
				// headings, 12 data, 11 building, 10 resident, 8 vehicle and 23 interview entries.
				// The texts come in the same order, apart from small spelling differences such as
				// こんにちわ/こんにちは, and only the numeric arguments differ. An entry added or removed in
				// one branch needs its twin in the other, or the two layouts disagree on which
				// text sits at a given call position.
				AddFuki(0, "IQ" , 0, 0, 37);
				AddFuki(0, "勤勉", 38, 0, 19);
				AddFuki(0, "魅力", 58, 0, 45);
				AddFuki(0, "才能",104, 0, 41);
				// The four stat labels IQ, 勤勉, 魅力 and 才能 are added twice in this group, as calls
				// 2–5 and again as calls 6–9, each time with their own numbers. The other branch
				// repeats them the same way.
				AddFuki(0, "IQ" ,146, 0, 28);
				AddFuki(0, "勤勉",175, 0, 25);
				AddFuki(0, "魅力",201, 0, 19);
				AddFuki(0, "才能",221, 0, 19);

				// データ
				AddFuki(0, "", 0, FUKITYPE_TITLE_GOUKAU, 36);
				// Twelve data entries carry empty text here: the call just above plus eleven
				// identical copies of this one. The other branch also has twelve empty-text calls
				// at this point, and that count keeps the two lists in step.
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);
				AddFuki(0, "", 38, FUKITYPE_TITLE_GOUKAU, 19);

				// 建物
				AddFuki(0, "新規オープン"		,    0, 20, 50);
				AddFuki(0, "完成"				,   51, 20, 19);
				AddFuki(0, "建て替え"			,   71, 20, 35);
				// In this branch the building messages run along one row: the third argument
				// climbs 0, 51, 71, 107, 162, 182 while the fourth stays at 20. From オフィスがない…
				// onward the third restarts at 0 with the fourth at 30.
				AddFuki(0, "道路がない…"		,  107, 20, 53);
				AddFuki(0, "転入"				,  162, 20, 19);
				AddFuki(0, "転職"				,  182, 20, 19);
				AddFuki(0, "オフィスがない…"	,    0, 30, 62);
				AddFuki(0, "Thank you♪"		,   64, 30, 52);
				AddFuki(0, "ありがとー♪"		,  118, 30, 43);
				AddFuki(0, "専門街 "			,  163, 30, 29);
				AddFuki(0, "乗り物 GET!"		,  193, 30, 43);

				// 住民セリフ
				AddFuki(0, "こんにちわ"			,    0, PINCH_SACLE_PADDING, 38);
				// The first six resident lines share one fourth argument, and よろしく switches to 50.
				// 昇進 breaks the run: it uses 202 with 20, which continues the building group's 20
				// row after 182.
				AddFuki(0, "がんばるぞ"			,   39, PINCH_SACLE_PADDING, 39);
				AddFuki(0, "ドキドキ…"			,   80, PINCH_SACLE_PADDING, 36);
				AddFuki(0, "やったー♪"			,  118, PINCH_SACLE_PADDING, 38);
				AddFuki(0, "よいしょ"			,  158, PINCH_SACLE_PADDING, 28);
				AddFuki(0, "しょんぼり…"		,  187, PINCH_SACLE_PADDING, 44);
				AddFuki(0, "よろしく"			,    0, 50, 28);
				AddFuki(0, "昇進"				,  202, 20, 19);
				AddFuki(0, "お仕事"				,   28, 50, 27);
				AddFuki(0, "おつかれさま "		,   56, 50, 45);

				// 乗り物
				AddFuki(0, "かかった!!"			,  139, 0, 33);
				AddFuki(0, "むむっ!!"			,  173, 0, 25);
				AddFuki(0, "ペット GET!"		,  100, 0, 38);
				// An empty-text entry inside the vehicle group. The other branch has a matching
				// blank call with 0, 0, 1, so both branches keep a blank at this position.
				AddFuki(0, "", 			     80, FUKITYPE_TITLE_GOUKAU, 39);
				AddFuki(0, "お引越し"			,  163, FUKITYPE_TITLE_GOUKAU, 35);
				AddFuki(0, "アルバイト"			,  199, FUKITYPE_TITLE_GOUKAU, 37);
				AddFuki(0, "ラーラー♪"			,  102, 50, 35);
				// ボエー♪ is the only entry in this group whose first argument is 1 rather than 0.
				// The other branch does the same for its ボエ～♪ line.
				AddFuki(1, "ボエー♪"			,  139, 50, 33);

				// 雑誌インタビュー
				AddFuki(0, "職業発見",123, 60, 39);
				AddFuki(0, "推薦レポート",0, 70, 50);
				AddFuki(0, "住民熱意" ,51, 70, 39);
				AddFuki(0, "交通インフラ" ,91, 70, 46);
				AddFuki(0, "会場設備",139, 70, 39);
				AddFuki(0, "必要",    0, 80, 20);
				// 必要, 重要 and 不問 take 0, 1 and 2 as their first argument, the only consecutive run
				// of distinct values in this list. Both branches keep that 0-1-2 order.
				AddFuki(1, "重要",   20, 80, 20);
				AddFuki(2, "不問",  PINCH_SACLE_PADDING, 80, 20);
				AddFuki(0, "うーむ…",    0, 90, 33);
				AddFuki(0, "すばらしい", 34, 90, 38);
				AddFuki(0, "もうちょい", 73, 90, 35);
				AddFuki(0, "話にならん",109, 90, 41);
				AddFuki(0, "人気アップ!!",60, 80, 45);
				AddFuki(0, "年利益 ",106, 80, 29);
				AddFuki(0, "おめでとう",0, 100, 35);
				// 例の件だが… sits among the interview entries but passes FUKITYPE_TITLE_GOUKAU as its
				// fourth argument, like the data entries. The other branch gives it 140, apart
				// from its neighbours 580 and 590.
				AddFuki(0, "例の件だが…", 110, FUKITYPE_TITLE_GOUKAU, 52);
				AddFuki(0, "働こう!!"			,  36, 100, 26);
				AddFuki(0, "買うぞ!!"			,  63, 100, 27);
				AddFuki(0, "職業探そう"			,  91, 100, 43);
				AddFuki(0, "能力アップ"			,   0, 110, PINCH_SACLE_PADDING);
				AddFuki(0, "宇宙行きたい"		,  42, 110, 53);
				AddFuki(0, "地球は青かった"		,  96, 110, 59);
				AddFuki(0, "火星は赤かった"		, 156, 110, 59);
			}else{
				// 項目名(テロップ)
				AddFuki(0, "", 0, 0, 12);
				// These heading entries mirror the nine of the branch above: a first call with
				// empty text, then the stat labels twice. Here the third argument is always 0 and
				// only the fourth and fifth vary.
				AddFuki(0, "IQ" , 0,   0, 12);
				AddFuki(0, "勤勉" , 0,  20, 20);
				AddFuki(0, "魅力" , 0,  PINCH_SACLE_PADDING, 16);
				AddFuki(0, "才能" , 0,  60, 16);
				AddFuki(0, "IQ",    0,   0, 12);
				AddFuki(0, "勤勉",  0,  20, 20);
				AddFuki(0, "魅力" , 0,  PINCH_SACLE_PADDING, 16);
				AddFuki(0, "才能" , 0,  60, 16);

				// データ
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "", 0, 0, 1);

				// 建物
				AddFuki(0, "新規オープン", 0, 170, 39);
				AddFuki(0, "完成", 0, 180, 38);
				AddFuki(0, "建て替え", 0, 190, 28);
				AddFuki(0, "道路がない…", 0, 200, 37);
				AddFuki(0, "転入", 0, 210, 35);
				AddFuki(0, "転職", 0, 220, PINCH_SACLE_PADDING);
				AddFuki(0, "オフィスがない…", 0, 240, 44);
				AddFuki(0, "Thank you♪", 0, 250, 44);
				AddFuki(0, "ありがとー♪", 0, 260, 32);
				AddFuki(0, "専門街 ", 0, 270, 27);
				AddFuki(0, "乗り物 GET!", 0, 280, 39);

				// 住民セリフ
				AddFuki(0, "こんにちは", 0, 290, 18);
				AddFuki(0, "がんばるぞ", 0, 300, 43);
				AddFuki(0, "ドキドキ…", 0, 310, 25);
				AddFuki(0, "やったー♪", 0, 320, 16);
				AddFuki(0, "よいしょ", 0, 330, 38);
				AddFuki(0, "しょんぼり…", 0, 340, 19);
				AddFuki(0, "よろしく", 0, 350, 32);
				AddFuki(0, "昇進", 0, 230, PINCH_SACLE_PADDING);
				AddFuki(0, "お仕事", 0, 360, 19);
				AddFuki(0, "おつかれさま ", 0, 370, 37);

				// 乗り物
				AddFuki(0, "かかった!!", 0, 100, 33);
				AddFuki(0, "むむっ!!", 0, 110, 16);
				AddFuki(0, "ペット GET!", 0, 90, 32);
				AddFuki(0, "", 0, 0, 1);
				AddFuki(0, "お引越し", 0, 150, 27);
				AddFuki(0, "アルバイト", 0, 160, PINCH_SACLE_PADDING);

				// Both branches add the two song lines after the vehicle entries. Here they
				// continue the resident run at 380 and 390, and ボエ～♪ keeps the first argument 1.
				AddFuki(0, "ラーラー♪", 0, 380, 30);
				AddFuki(1, "ボエ～♪", 0, 390, 45);

				// 雑誌インタビュー
				AddFuki(0, "職業発見",     0, 430, 33);
				AddFuki(0, "推薦レポート", 0, 450, 49);
				AddFuki(0, "住民熱意",     0, 460, 43);
				AddFuki(0, "交通インフラ", 0, 470, 47);
				AddFuki(0, "会場設備",     0, 480, 34);
				AddFuki(0, "必要",         0, 490, 35);
				AddFuki(1, "重要",         0, 500, 34);
				AddFuki(2, "不問",         0, 510, 25);
				AddFuki(0, "うーむ…",      0, 540, 29);
				AddFuki(0, "すばらしい",   0, 550, PINCH_SACLE_PADDING);
				AddFuki(0, "もうちょい",   0, 560, 37);
				AddFuki(0, "話にならん",   0, 570, 30);
				AddFuki(0, "人気アップ!!", 0, 520, 45);
				AddFuki(0, "年利益 ",      0, 530, 38);
				AddFuki(0, "おめでとう",   0, 580, 37);
				AddFuki(0, "例の件だが…",  0, 140, 42);
				AddFuki(0, "働こう!!", 0, 590, 44);
				AddFuki(0, "買うぞ!!", 0, 600, 44);
				AddFuki(0, "職業探そう", 0, 610, 39);
				AddFuki(0, "能力アップ", 0, 620, 28);
				AddFuki(0, "宇宙行きたい", 0, 630, 60);
				AddFuki(0, "地球は青かった", 0, 640, 50);
				AddFuki(0, "火星は赤かった", 0, 650, 45);
			}

			//
			// 建物名リスト
			//
			KentikuMax = 0;
			// The building list starts here, right after KentikuMax is set back to zero. The first
			// argument of each call is a key: the KentikuInMax line after the list looks up
			// KentikuPointIndex[9], and the district list below names these keys. Rows are grouped
			// by kind: paths, offices, terrain, trees and flowers, homes, shops and large venues.
			AddKentiku(121	,"あぜ道"		,  20, 3, 6, 0, 0, 0, FUKITYPE_TITLE_GOUKAU, -5, 0, 60, 29, 0, 0, 0, 0, 0, 0 );
			AddKentiku(2	,"破壊"			,   0, 3, 6, 0, 0, 0, 11, -2, 0, 60, 29, 0, 0, 0, 0, 0, 0 );
			AddKentiku(120	,"舗装道路"		, PINCH_SACLE_PADDING, 1, 6, 0, 0, 0, FUKITYPE_TITLE_GOUKAU, -1, 0, 60, 29, 0, 0, 0, 0, 0, 0 );
			AddKentiku(122	,"レンガ道"		,  80, 1, 6, 0, 0, 0, FUKITYPE_TITLE_GOUKAU, -6, 0, 60, 29, 0, 0, 0, 0, 0, 0 );
			AddKentiku(123	,"飛び石路"		,  30, 1, 6, 0, 0, 0, FUKITYPE_TITLE_GOUKAU, -7, 0, 60, 29, 0, 0, 0, 0, 0, 0 );

			// 住宅誘致 passes 1 as its fifth argument, where the office rows after it pass 6. The
			// office rows rise in third argument (400, 800, 3000), and the larger two gain
			// non-zero values among their last positions.
			AddKentiku(28	,"住宅誘致"		, FUKITYPE_TITLE_GOUKAU, 3, 1, 0, 0, 0, 6, 23, 4, 60, 36, 0, 0, 0, 0, 0, 0 );
			AddKentiku(7	,"ｵﾌｨｽ"			, 400, 3, 6, 20, 0, 0, 3, 6, 3, 60, 72, 0, 120, 0, 0, 0, 0 );
			AddKentiku(67	,"高層ｵﾌｨｽ"		, 800, 1, 6, 6, 0, 0, 3, 55, 3, 60, 90, 0, 150, 0, 20, 20, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(85	,"超高層ｵﾌｨｽ"	,3000, 1, 6, 15, 0, 0, 3, 64, 3, 120, 117, 3, 240, 0, FUKITYPE_TITLE_GOUKAU, 0, 25 );
			AddKentiku(106	,"銀行"			, 100, 1, 6, 13, 0, 0, 2, 71, 2, 60, 72, 0, 152, 100, 120, 0, 150 );

			// 山脈 and 土地下降 differ only in key, name and third argument (50 against 0). Every other
			// number matches.
			AddKentiku(14	,"山脈"			,  50, 1, 6, 0, 0, 0, 7, -4, 0, 60, 29, 0, 0, 0, 0, 0, 0 );
			AddKentiku(119	,"土地下降"		,   0, 1, 6, 0, 0, 0, 7, -4, 0, 60, 29, 0, 0, 0, 0, 0, 0 );
			AddKentiku(9	,"公園"			,  80, 3, 5, 0, 0, 0, 4, 3, 5, 60, 38, 0, 30, 0, 0, 0, 0 );
			AddKentiku(12	,"湖"			, FUKITYPE_TITLE_GOUKAU, 1, 6, 0, 0, 0, 7, -3, 5, 60, 29, 0, 150, 0, 0, 0, 0 );
			// 森林 appears twice, under keys FUKITYPE_TITLE_GOUKAU and 79, and 花咲く木 likewise under
			// 61 and 80. Each pair differs in the fourth argument (1 against 0), and the 80 row
			// also changes two later numbers, so one name maps to two distinct entries.
			AddKentiku(FUKITYPE_TITLE_GOUKAU	,"森林"	, FUKITYPE_TITLE_GOUKAU, 1, 5, 0, 0, 0, 5, -12, 5, 60, 51, 0, 0, 0, 111, 4, -1 );
			AddKentiku(79	,"森林"			, FUKITYPE_TITLE_GOUKAU, 0, 5, 0, 0, 0, 5, -12, 5, 60, 51, 0, 0, 0, 111, 4, -1 );

			AddKentiku(61	,"花咲く木"		, FUKITYPE_TITLE_GOUKAU, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 0, 61, 4, -1 );
			AddKentiku(80	,"花咲く木"		, FUKITYPE_TITLE_GOUKAU, 0, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 120, 162, 4, -1 );
			AddKentiku(81	,"実のなる木"	, 200, 1, 5, 0, 1, 0, 5, -12, 5, 60, 51, 0, 0, 120, 111, 4, -1 );

			// The flower and tree rows share one template (…, 5, 0, 1, 0, 5, -12 or -14, 5, 60,
			// …). They differ mainly in the third argument, the thirteenth, and the numbers after
			// the 0, 0 pair.
			AddKentiku(88	,"つつじ"		, FUKITYPE_TITLE_GOUKAU, 1, 5, 0, 1, 0, 5, -12, 5, 60, 32, 0, 0, 0, 29, 0, 0 );
			AddKentiku(89	,"ひまわり"		, FUKITYPE_TITLE_GOUKAU, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 0, 162, 0, 0 );
			AddKentiku(90	,"あじさい"		,  15, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 60, 162, 0, 0 );
			AddKentiku(91	,"柿の木"		,  20, 1, 5, 0, 1, 0, 5, -12, 5, 60, 32, 0, 0, 120, 29, 0, 0 );
			AddKentiku(92	,"ウメモドキ"	,  25, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 180, 61, 0, 0 );
			AddKentiku(93	,"竹林"			,  30, 1, 5, 0, 1, 0, 5, -14, 5, 60, 50, 0, 0, 0, 144, 0, 0 );
			AddKentiku(94	,"大きな岩"		, 100, 1, 5, 0, 1, 0, 5, -14, 5, 60, 32, 0, 0, 0, 61, 0, 0 );
			AddKentiku(95	,"松の木"		,  20, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 60, 61, 0, 0 );
			AddKentiku(96	,"かえで"		,  30, 1, 5, 0, 1, 0, 5, -12, 5, 60, 51, 0, 0, 180, 111, 0, 0 );
			AddKentiku(97	,"やなぎの木"	,  30, 1, 5, 0, 1, 0, 5, -14, 5, 60, 51, 0, 0, 0, 93, 0, 0 );
			AddKentiku(98	,"イチョウ"		,  25, 1, 5, 0, 1, 0, 5, -12, 5, 60, 51, 0, 0, 60, 111, 0, 0 );
			AddKentiku(99	,"バナナの木"	, 180, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 120, 61, 0, 0 );
			AddKentiku(100	,"ポプラの木"	,  20, 0, 5, 0, 1, 0, 5, -12, 5, 60, 51, 0, 0, 0, 111, 0, 0 );
			AddKentiku(101	,"しだれ桜"		,  60, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 180, 162, 0, 0 );
			AddKentiku(69	,"サボテン"		,  30, 1, 5, 0, 1, 0, 5, -12, 5, 60, 50, 0, 0, 180, 11, 0, 0 );

			// The housing rows pass 1 as the ninth argument, where the offices above pass 3 and
			// the shops below pass 2. Only these rows carry non-zero values in both the fifteenth
			// and sixteenth places.
			AddKentiku(39	,"平屋"			, 100, 1, 6, 0, 0, 0, 1, 36, 4, 60, PINCH_SACLE_PADDING, 0, 100, 50, 0, 0, 0 );
			AddKentiku(3	,"戸建"			, 100, 1, 6, 0, 0, 0, 1, 0, 4, 60, 42, 0, 100, 80, 0, 0, 0 );
			AddKentiku(15	,"ﾏﾝｼｮﾝ"		, 100, 1, 6, 0, 0, 0, 1, 11, 4, 60, 50, 0, 140, 100, 0, 0, 0 );
			AddKentiku(38	,"大豪邸"		, 100, 1, 6, 0, 0, 0, 1, 35, 4, 60, 45, 0, 180, 160, 0, 0, 0 );
			AddKentiku(110	,"金閣寺"		, 100, 1, 6, 0, 0, 0, 1, 8, 4, 60, 72, 0, 300, 300, 0, 0, 0 );
			AddKentiku(72	,"お城"			, 100, 1, 6, 0, 0, 0, 1, 49, 4, 60, 72, 0, 300, 250, 0, 0, 0 );
			AddKentiku(22	,"ｶｲﾛﾊｳｽ"		, 100, 1, 6, 0, 0, 0, 1, 18, 4, 60, 45, 0, 400, 500, 0, 0, 0 );
			AddKentiku(77	,"ｶｲﾛﾋﾞﾙ"		, 100, 1, 6, 0, 0, 0, 1, 59, 4, 60, 57, 0, 500, 500, 0, 0, 0 );

			// Rows from here to the end of the list pass 2 as the ninth argument and mostly 152 as
			// the fifteenth. The eighth argument splits them: 1 for the rows up to 銭湯, and 2 from
			// ﾛｹｯﾄ発射台 onward.
			AddKentiku(48	,"ﾃﾞﾊﾟｰﾄ"		,1500, 1, 3, 13, 0, 1, 2, 46, 2, 90, 72, 1, 152, 80, 60, 60, 60 );
			AddKentiku(113	,"自転車屋"		, 120, 1, 2, 6, 0, 1, 2, 77, 2, 60, PINCH_SACLE_PADDING, 0, 152, 25, 0, 0, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(64	,"ﾊﾞｲｸｼｮｯﾌﾟ"	, 800, 1, 2, FUKITYPE_TITLE_GOUKAU, 0, 1, 2, 52, 2, 90, 64, 2, 152, 0, 0, 20, 30 );
			AddKentiku(65	,"ｶｰﾃﾞｨｰﾗｰ"		,1200, 1, 2, 13, 0, 1, 2, 53, 2, 120, 75, 3, 152, 0, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, 60 );
			AddKentiku(66	,"ﾍﾘﾎﾟｰﾄ"		,2000, 1, 2, 16, 0, 1, 2, 54, 2, 120, 90, 3, 152, 150, 160, 150, 100 );

			AddKentiku(73	,"八百屋"		, 180, 1, 0, 6, 0, 1, 2, 44, 1, 60, 46, 0, 152, 30, 20, 0, 0 );
			AddKentiku(74	,"魚屋"			, 180, 1, 0, 6, 0, 1, 2, 45, 1, 60, 45, 0, 152, 30, 30, 0, 0 );
			AddKentiku(112	,"お弁当屋"		, 100, 1, 0, 4, 0, 1, 2, 76, 2, 60, 42, 0, 152, FUKITYPE_TITLE_GOUKAU, 0, 0, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(114	,"ピザ屋"		, 120, 1, 0, 6, 0, 1, 2, 78, 2, 60, PINCH_SACLE_PADDING, 0, 152, 0, 20, 0, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(105	,"パン屋"		, 100, 1, 0, 5, 0, 1, 2, 70, 2, 60, PINCH_SACLE_PADDING, 0, 152, FUKITYPE_TITLE_GOUKAU, 0, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(75	,"ｹｰｷ屋"		, 180, 3, 0, 7, 0, 1, 2, 19, 1, 60, 41, 0, 152, 30, 25, 0, 0 );
			AddKentiku(78	,"動物園"		,1000, 1, 3, 11, 0, 1, 2, 58, 2, 120, 75, 3, 152, 0, 30, 30, 0 );
			AddKentiku(82	,"カフェ"		, 180, 1, 0, 5, 0, 1, 2, 60, 1, 60, PINCH_SACLE_PADDING, 0, 152, 0, FUKITYPE_TITLE_GOUKAU, 0, 25 );

			AddKentiku(4	,"ﾌｧｰｽﾄﾌｰﾄﾞ"	, 150, 3, 0, 7, 0, 1, 2, 1, 0, 60, PINCH_SACLE_PADDING, 0, 152, 20, 20, 0, 0 );
			AddKentiku(16	,"ﾗｰﾒﾝ店"		, 150, 3, 0, 5, 0, 1, 2, 7, 0, 60, 51, 0, 156, 25, 0, 0, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(18	,"ﾌｧﾐﾚｽ"		, 250, 1, 0, 8, 0, 1, 2, FUKITYPE_TITLE_GOUKAU, 0, 60, 42, 0, 158, 50, 30, 0, 0 );
			AddKentiku(5	,"ｺﾝﾋﾞﾆ"		, 200, 1, 0, 8, 0, 1, 2, 2, 0, 60, PINCH_SACLE_PADDING, 0, 153, 5, 25, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(21	,"居酒屋"		, 250, 1, 0, FUKITYPE_TITLE_GOUKAU, 0, 1, 2, 15, 0, 60, 45, 0, 161, 35, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 0 );
			AddKentiku(11	,"すし屋"		, 350, 1, 0, 9, 0, 1, 2, 16, 0, 60, 46, 0, 162, 30, 0, 0, 20 );
			AddKentiku(17	,"牛丼店"		, 200, 3, 0, 6, 0, 1, 2, 12, 0, 60, 45, 0, 157, 30, 0, 0, 0 );
			AddKentiku(13	,"ﾄﾞﾗｯｸﾞｽﾄｱ"	, 300, 1, 3, FUKITYPE_TITLE_GOUKAU, 0, 1, 2, 17, 0, 60, 43, 0, 163, 60, 0, 0, 30 );
			AddKentiku(103	,"ﾊﾟｿｺﾝｼｮｯﾌﾟ"	, 180, 1, 3, 6, 0, 1, 2, 68, 2, 60, 52, 0, 152, 0, 20, 20, 0 );
			AddKentiku(104	,"ｹｰﾀｲｼｮｯﾌﾟ"	, 120, 1, 3, 5, 0, 1, 2, 69, 2, 60, 42, 0, 152, 0, 30, 35, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(111	,"ﾍﾟｯﾄｼｮｯﾌﾟ"	, 150, 1, 3, 6, 0, 1, 2, 75, 2, 60, PINCH_SACLE_PADDING, 0, 152, 30, 0, 0, 20 );
			AddKentiku(20	,"銭湯"			, 150, 1, 3, FUKITYPE_TITLE_GOUKAU, 0, 1, 2, 13, 2, 60, 44, 0, 160, 0, 20, 0, FUKITYPE_TITLE_GOUKAU );

			AddKentiku(116	,"ﾛｹｯﾄ発射台"	, 200, 1, 2, 12, 0, 2, 2, 81, 1, 60, 72, 0, 152, 300, 300, 300, 300 );
			AddKentiku(117	,"ﾗｲﾌﾞ会場"		, 200, 1, 1, 6, 0, 2, 2, 82, 1, 60, 54, 0, 152, 30, 70, 100, 30 );
			AddKentiku(118	,"宝くじ売場"	, 200, 1, 3, 4, 0, 2, 2, 83, 1, 60, 44, 0, 152, 0, 20, 20, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(30	,"ｹﾞｰﾑｾﾝﾀｰ"		, 200, 3, 1, 8, 0, 2, 2, 27, 1, 60, 50, 0, 152, 0, 20, 20, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(34	,"ﾌﾞｯｸｽﾄｱ"		, 200, 1, 3, 7, 0, 2, 2, 31, 2, 60, 49, 0, 150, 0, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 20 );
			AddKentiku(47	,"おもちゃ屋"	, 400, 1, 1, 8, 0, 2, 2, 42, 1, 60, 48, 0, 152, 0, 0, 20, 50 );
			AddKentiku(43	,"ｱﾆﾒｼｮｯﾌﾟ"		, 350, 1, 1, 8, 0, 2, 2, 38, 2, 60, 54, 0, 152, 0, 0, 30, 20 );
			AddKentiku(44	,"ｹﾞｰﾑｼｮｯﾌﾟ"	, 350, 1, 1, 8, 0, 2, 2, 39, 1, 60, 49, 0, 152, 0, 0, 30, 30 );
			AddKentiku(45	,"ﾚｺｰﾄﾞｼｮｯﾌﾟ"	, 300, 1, 1, 8, 0, 2, 2, PINCH_SACLE_PADDING, 2, 60, PINCH_SACLE_PADDING, 0, 152, 0, 30, FUKITYPE_TITLE_GOUKAU, 30 );
			AddKentiku(33	,"ﾚﾝﾀﾙﾋﾞﾃﾞｵ"	, 200, 1, 1, 8, 0, 2, 2, 30, 2, 60, 42, 0, 150, 0, 0, 30, 25 );
			AddKentiku(6	,"ﾊﾟﾁﾝｺ店"		, 300, 1, 1, 15, 0, 2, 2, 5, 2, 60, 45, 0, 154, 0, 5, 30, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(31	,"家電量販店"	, 420, 1, 2, FUKITYPE_TITLE_GOUKAU, 0, 2, 2, 28, 2, 60, 67, 0, 152, 0, 5, 30, 30 );
			AddKentiku(83	,"大仏様"		, 300, 1, 4, FUKITYPE_TITLE_GOUKAU, 1, 2, 2, 62, 1, 60, 64, 0, 120, 30, 30, 30, 30 );
			AddKentiku(84	,"カイロ像"		,3000, 1, 4, 8, 1, 2, 2, 63, 1, 60, 59, 0, 120, 300, 300, 300, 300 );
			AddKentiku(86	,"天然温泉"		,1000, 1, 4, 6, 1, 2, 2, 65, 1, 90, 60, 2, 120, 50, 50, 50, 50 );
			AddKentiku(87	,"三重塔"		,1500, 1, 4, 8, 1, 2, 2, 66, 1, 60, 91, 0, 120, 100, 100, 100, 100 );

			AddKentiku(76	,"お花屋"		, 180, 3, 3, 7, 0, 2, 2, 57, 1, 60, 44, 0, 152, 0, 25, 0, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(68	,"海水浴場"		,2000, 0, 3, 12, 0, 2, 2, -1, 2, 90, 57, 2, 152, 2, 20, 20, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(70	,"ﾃｰﾏﾊﾟｰｸ"		,1000, 1, 1, 14, 0, 2, 2, 43, 1, 120, 90, 3, 152, 150, 120, 100, 0 );
			AddKentiku(71	,"空港"			,3000, 1, 2, 18, 0, 2, 2, 4, 2, 120, 84, 3, 152, 330, 330, 300, 330 );
			AddKentiku(49	,"野球場"		,1500, 1, 1, 13, 0, 2, 2, 47, 2, 120, 74, 3, 152, 80, 80, 100, 0 );
			AddKentiku(50	,"大学校"		,2500, 1, 4, 13, 0, 2, 2, 48, 2, 120, 78, 3, 152, 80, 120, 0, 150 );
			AddKentiku(62	,"牧場"			, 800, 1, 3, 13, 0, 2, 2, 50, 2, 120, 85, 3, 152, 80, 30, 30, 80 );
			AddKentiku(63	,"ｽﾀｼﾞｱﾑ"		,1200, 1, 1, 13, 0, 2, 2, 51, 2, 120, 73, 3, 152, 110, 120, 90, 30 );
			AddKentiku(24	,"ｽｰﾊﾟｰﾏｰｹｯﾄ"	, 300, 1, 3, FUKITYPE_TITLE_GOUKAU, 0, 2, 2, 20, 0, 60, 49, 0, 166, 80, 30, 20, 20 );
			AddKentiku(8	,"神社"			, 250, 1, 4, 7, 0, 2, 2, 22, 2, 60, 50, 0, 150, 0, 0, 0, 60 );
			AddKentiku(35	,"ﾎﾞｰﾘﾝｸﾞ場"	, 250, 1, 1, FUKITYPE_TITLE_GOUKAU, 0, 2, 2, 32, 1, 60, 45, 0, 150, 60, FUKITYPE_TITLE_GOUKAU, 60, 0 );
			AddKentiku(26	,"ﾌﾞﾃｨｯｸ"		, 220, 1, 3, 12, 0, 2, 2, 24, 2, 60, 60, 0, 152, 0, 80, 0, FUKITYPE_TITLE_GOUKAU );
			AddKentiku(27	,"旅館"			, 300, 1, 3, 11, 0, 2, 2, 25, 2, 60, 54, 0, 152, 20, 50, 0, 20 );
			AddKentiku(19	,"ｼﾃｨﾎﾃﾙ"		, 800, 1, 3, 12, 0, 2, 2, 14, 2, 60, 72, 0, 159, FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, 0, 30 );
			AddKentiku(102	,"釣り堀"		,1000, 1, 1, FUKITYPE_TITLE_GOUKAU, 0, 2, 2, 79, 2, 90, 57, 2, 152, 0, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, 60 );
			AddKentiku(107	,"ｹﾞｰﾑ会社"		, 600, 1, 1, 12, 0, 2, 2, 72, 2, 60, 84, 0, 152, 50, 60, 0, 80 );
			AddKentiku(115	,"水族館"		,1500, 1, 3, 9, 0, 2, 2, 80, 2, 120, 80, 3, 152, 100, 120, 0, 150 );

			AddKentiku(29	,"専門学校"		, 400, 1, 3, 13, 0, 2, 2, 26, 2, 60, 60, 0, 152, 0, 80, 20, 0 );
			AddKentiku(37	,"病院"			, 400, 1, 4, 13, 0, 2, 2, 34, 2, 60, 58, 0, 150, 0, 70, 0, 70 );
			AddKentiku(PINCH_SACLE_PADDING	,"ｽﾎﾟｰﾂｼﾞﾑ"	, 400, 1, 3, 13, 0, 2, 2, 9, 2, 60, 55, 0, 150, FUKITYPE_TITLE_GOUKAU, 0, 0, 70 );
			AddKentiku(41	,"美術館"		, 400, 1, 3, 14, 0, 2, 2, 21, 2, 90, 75, 1, 150, 0, 0, 0, 80 );
			AddKentiku(36	,"宝石店"		, 600, 1, 3, 14, 0, 2, 2, 33, 2, 60, 59, 0, 150, 0, 90, 20, 30 );
			AddKentiku(46	,"警備会社"		, 400, 1, 3, 14, 0, 2, 2, 41, 2, 60, 60, 0, 152, 0, 70, 0, 30 );
			AddKentiku(32	,"テレビ局"		, 900, 1, 3, 25, 0, 2, 2, 29, 2, 60, 72, 0, 250, 0, PINCH_SACLE_PADDING, 80, PINCH_SACLE_PADDING );
			AddKentiku(42	,"映画館"		, 600, 1, 3, 16, 0, 2, 2, 37, 1, 60, 57, 0, 152, 0, 50, 50, 50 );
			AddKentiku(109	,"電波塔"		,1000, 1, 2, 13, 0, 2, 2, 74, 2, 60, 120, 0, 152, 100, 120, 0, 150 );
			// This is the last building row. The KentikuInMax line right after the list reads
			// KentikuPointIndex[9], 9 being the key passed for 公園, and sets that entry to 2. It
			// sits after every AddKentiku call so the 公園 row already exists when the lookup runs.
			AddKentiku(108	,"ｽｶｲﾊｲﾂﾀﾜｰ"	,2500, 1, 2, 13, 0, 2, 2, 73, 2, 60, 120, 0, 152, 100, 120, 0, 150 );

			// 入っている建物
			KentikuInMax[KentikuPointIndex[9]] = 2;

			//
			// 専門街名リスト
			//
			SenmonMax = 0;
			// The district list is rebuilt from SenmonMax = 0. Arguments five to eight of each
			// call match building keys from the list above. Here 6, 30 and 35 are the ﾊﾟﾁﾝｺ店,
			// ｹﾞｰﾑｾﾝﾀｰ and ﾎﾞｰﾘﾝｸﾞ場 rows. In the next call, 37, PINCH_SACLE_PADDING, 20 and 27 are
			// 病院, ｽﾎﾟｰﾂｼﾞﾑ, 銭湯 and 旅館. Changing a building key means changing it here as well.
			// Most calls end in 0 after three keys.
			AddSenmon(0,  "歓楽街", 20, 15, 6,  30, 35,  0);
			AddSenmon(1,   "健康街", 15, 20, 37,  PINCH_SACLE_PADDING, 20, 27);
			AddSenmon(2,     "ｼｮｯﾋﾟﾝｸﾞ街", 15, 20, 24, 26, 36,  0);
			AddSenmon(3,      "温泉街",  20, 30, 27, FUKITYPE_TITLE_GOUKAU, 12,  0 );
			AddSenmon(4,      "文化街",  20, 15, 36, 41, 42,  0 );
			AddSenmon(5,    "ｸﾞﾙﾒ街",20, 20, 11, 16, 21,  0);
			AddSenmon(6,  "学生街", 20, 20, 29, 17, 18,  0);
			AddSenmon(7,   "ｵｼｬﾚ街", 20, 20, 26, 41, 13,  0 );
			AddSenmon(8,   "ﾋﾞｼﾞﾈｽ街",35, 30, 7, 7, 19,  0 );
			AddSenmon(9,    "セレブ街", 50, 50, 38, 26, 48,  0 );
			AddSenmon(FUKITYPE_TITLE_GOUKAU,     "知識街",  20, 20, 34, 29, 41,  0);
			AddSenmon(11,    "ｱｷﾊﾞ街", 20, 20, 31, 43, 44,  0 );
			AddSenmon(12,       "子供街", 20, 20, 47,  9, 44,  0);
			AddSenmon(13,     "観光地",   20, 20, FUKITYPE_TITLE_GOUKAU, 14, 19, 27);
			AddSenmon(14,   "地元街", 15, 20, 75, 73, 76, 74);
			AddSenmon(15,  "産業街", FUKITYPE_TITLE_GOUKAU, 45, 64, 65, 50,  0);
			AddSenmon(16,     "ﾃﾞｰﾄｽﾎﾟｯﾄ", 45, FUKITYPE_TITLE_GOUKAU, 70, 78, 42, 30);
			AddSenmon(17,    "ｽﾎﾟｰﾂ街", 25, 25, 63, 49, PINCH_SACLE_PADDING,  0);
			AddSenmon(18,    "自然街", 20, 20, 62, 9, FUKITYPE_TITLE_GOUKAU, 12);

			// Keys jump from 18 to 20 here. The 19 entry is added last, after 31, so call order
			// differs from key order.
			AddSenmon(20,    "ﾗﾝﾁ街",  15, 5, 82, 112, 105,  0 );
			AddSenmon(21, "ｼﾘｺﾝﾊﾞﾚｰ街",FUKITYPE_TITLE_GOUKAU, 20, 103, 104, 107,  0 );
			AddSenmon(22,   "古都ノ街", 20, FUKITYPE_TITLE_GOUKAU, 83, 87, 8,  0 );
			AddSenmon(23,"ｱﾆﾏﾙ街", 15, FUKITYPE_TITLE_GOUKAU, 78,111,62,  0 );
			AddSenmon(24,  "ｴﾝﾀﾒ街", 20, FUKITYPE_TITLE_GOUKAU, 109, 117, 32, 0 );
			AddSenmon(25,   "ﾋﾟﾁﾋﾟﾁ街", 15, FUKITYPE_TITLE_GOUKAU, 102, 115, 74, 0 );
			AddSenmon(26,"ﾊｯｶｰ街", 5, 25, 114, 4, 46, 0 );
			AddSenmon(27,"ﾛｯｸﾝﾛｰﾙ街", 5, 20, 45, 33, 117, 0 );
			AddSenmon(28,"おばけﾀﾜｰ街", 30, 30, 108, 109, 108, 0 );
			AddSenmon(29,  "ﾊﾘｳｯﾄﾞ街", 20, 25, 42, 70, 36, 26 );
			AddSenmon(30,"ｼｬﾄﾙ街", 30, 30, 116, 108, 71, 0 );
			AddSenmon(31,  "ｶｲﾛﾊﾟｰｸ街", 3, 3, 84, 107, 77,  0);
			// The 19 entry is added after all the others. It names 71, 32 and 67: the 空港, テレビ局 and
			// 高層ｵﾌｨｽ rows.
			AddSenmon(19,  "ｽﾍﾟｼｬﾙ街", 50, 50, 71, 32, 67,  0 );


			//
			// 職業リスト
			//
			AddJob(0				,"ﾌﾘｰﾀｰ"		,FUKITYPE_TITLE_GOUKAU,  0, 0, 0, 0, 0, 30, 30,  0 );
			// The job list. The first argument is the job key that the resident job lines below
			// look up through JobIndexPoint. Keys are not in call order: 42 follows 7, 46 to 48
			// follow FUKITYPE_TITLE_GOUKAU, and 69 is added before 68.
			AddJob(1				,"ﾋﾗ社員"		,13	,30, 0, 0, 0, 30, 30, 30, 20 );
			AddJob(2				,"課長"			,19	,50, 20, 0, 20, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING );
			AddJob(3				,"部長"			,25	,70, PINCH_SACLE_PADDING,0, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING );
			// The ladder ﾋﾗ社員, 課長, 部長, 取締役 takes keys 1 to 4. Its third argument rises 13, 19, 25,
			// 35 and its fourth 30, 50, 70, 90.
			AddJob(4				,"取締役"		,35	,90, 60, 20, 60, 50, 50, 50, 50 );
			AddJob(5				,"ｶﾒﾗﾏﾝ"		,18	,FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 30, 50, 0, 20, 0, 30 );
			AddJob(6				,"ｱｰﾃｨｽﾄ"		,20	,15, 15, PINCH_SACLE_PADDING, 55, 0, 20, 0, 25 );
			AddJob(7				,"ﾃﾞｻﾞｲﾅｰ"		,21	,20, 20, 50, 60, 20, 0, 0, 30 );
			AddJob(42				,"映画監督"		,60	,70, 20, 50, 80, 20, 0, 20, FUKITYPE_TITLE_GOUKAU );
			AddJob(8				,"まんが家"		,22	,FUKITYPE_TITLE_GOUKAU, 30, FUKITYPE_TITLE_GOUKAU, 80, 0, 0, 30, FUKITYPE_TITLE_GOUKAU );
			AddJob(9				,"指揮者"		,45	,50, FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, 75, 0, 0, 20, 20 );
			AddJob(FUKITYPE_TITLE_GOUKAU	,"思想家"		,60	,80, 20, 20, 90, FUKITYPE_TITLE_GOUKAU, 0, 0, 20 );
			AddJob(46				,"声優"			,33	,30, 20, PINCH_SACLE_PADDING, 70, 0, 20, 30,  0 );
			AddJob(47				,"落語家"		,PINCH_SACLE_PADDING	,50, 20, 60, 75, 0, 30, 30,  0 );
			AddJob(48				,"画家"			,45	,90, 20, 20, 90, 0,  0,  0, 30 );
			AddJob(43				,"漁師"			,19	,FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, 30, FUKITYPE_TITLE_GOUKAU, 50,  0,  0, FUKITYPE_TITLE_GOUKAU );
			AddJob(11				,"ｳｪｲﾀｰ"		,19	,FUKITYPE_TITLE_GOUKAU, 50, 30, FUKITYPE_TITLE_GOUKAU, 50, PINCH_SACLE_PADDING,  0,  0 );
			AddJob(12				,"ｿﾑﾘｴ"			,25	,FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, 30, 70,  0, PINCH_SACLE_PADDING, FUKITYPE_TITLE_GOUKAU, 20 );
			AddJob(13				,"料理人"		,28	,20, PINCH_SACLE_PADDING, 20, 65, 50,  0, 50,  0 );
			AddJob(14				,"ﾊﾟﾃｨｼｴ"		,32	,30, 20, PINCH_SACLE_PADDING, 80, 30,  0, 20, PINCH_SACLE_PADDING );
			AddJob(15				,"植木職人"		,30	,30, PINCH_SACLE_PADDING, 30, 70, 20, 30,  0,  0 );
			AddJob(16				,"ﾌﾟﾛｸﾞﾗﾏｰ"	,22	,50, 50, FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, FUKITYPE_TITLE_GOUKAU, 0, 30,  0 );
			AddJob(17				,"ｴﾝｼﾞﾆｱ"		,24	,50, PINCH_SACLE_PADDING, 20, 30,  0,  0, 20, 30 );
			AddJob(18				,"研究者"		,35	,65, 65, 20, 30,  0, 20,  0, 30 );
			AddJob(19				,"保育士"		,20	,30, 65, PINCH_SACLE_PADDING, 30, FUKITYPE_TITLE_GOUKAU, 30,  0,  0 );
			AddJob(20				,"ｼﾞｬｰﾅﾘｽﾄ"	,15	,70, PINCH_SACLE_PADDING, 30, 30,  0, 25,  0, 30 );
			AddJob(21				,"学者"			,25	,80, 80, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING,  0,  0,  0, 20 );
			AddJob(22				,"医師"			,80	,90, 90, 25, 45, 30, FUKITYPE_TITLE_GOUKAU,  0, 30 );
			AddJob(41				,"先生"			,30	,60, 60, 25, 45,  0, PINCH_SACLE_PADDING,  0, 20 );
			AddJob(23				,"役者"			,15	,FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, 20,  0, 30,  0, 30 );
			AddJob(24				,"ﾀﾞﾝｻｰ"		,20	,FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 30, FUKITYPE_TITLE_GOUKAU, 30,  0, 30,  0 );
			AddJob(25				,"モデル"		,45	,20, FUKITYPE_TITLE_GOUKAU, 80,  0, 20,  0, FUKITYPE_TITLE_GOUKAU,  0 );
			AddJob(26				,"ｱﾅｳﾝｻｰ"		,30	,20, 30, 50, FUKITYPE_TITLE_GOUKAU,  0, PINCH_SACLE_PADDING,  0, 20 );
			AddJob(27				,"タレント"		,45	,30, FUKITYPE_TITLE_GOUKAU, 78, 50,  0, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, FUKITYPE_TITLE_GOUKAU );
			AddJob(28				,"ｱｲﾄﾞﾙ"		,50	,30, 20, 78, 70,  0, 20, 60,  0 );
			AddJob(29				,"ｽﾎﾟｰﾂ選手"	,PINCH_SACLE_PADDING	,30, 65, 60, 50, 20,  0,  0, 20 );
			AddJob(49				,"格闘家"		,60	,30, 60, 20, 80, 20,  0, 20,  0 );
			AddJob(44				,"野球選手"		,50	,30, 50, 60, 70,  0,  0, 20, PINCH_SACLE_PADDING );
			AddJob(45				,"ｻｯｶｰ選手"		,45	,30, 50, 60, 70, 20,  0, 0, PINCH_SACLE_PADDING );
			AddJob(51				,"ｼﾞｮｯｷｰ"		,22	,50, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, 30,  0, 20,  0 );
			AddJob(30				,"ｶﾞｰﾄﾞﾏﾝ"	,25	,50, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU,  0, 20,  0, 30 );
			AddJob(31				,"探偵"			,30	,50, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 20, 20,  0,  0 );
			AddJob(32				,"ﾊﾟｲﾛｯﾄ"		,PINCH_SACLE_PADDING	,FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 30, 85, 30,  0,  0, PINCH_SACLE_PADDING );
			AddJob(33				,"ｶｰﾚｰｻｰ"		,65	,20, FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING, 85, 20,  0, FUKITYPE_TITLE_GOUKAU, PINCH_SACLE_PADDING );
			AddJob(34				,"ｽﾅｲﾊﾟｰ"		,70	,80, 60, 60, 60,  0, 30,  0, 20 );
			AddJob(52				,"盗賊"			,33	,FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 90, 90,  0,  0, 20, 20 );
			AddJob(35				,"遊び人"		,15	,0, 0, 0, 0, 0,  0, 30,  0 );
			AddJob(36				,"冒険家"		,30	,FUKITYPE_TITLE_GOUKAU, 30, 50, 50,  0, 20, 30,  0 );
			AddJob(37				,"会社社長"		,50	,75, 75, 70, 70,  0, PINCH_SACLE_PADDING,  0, 30 );
			AddJob(38				,"政治家"		,55	,70, 75, 75, 65, 20,  0,  0, 20 );
			AddJob(50				,"スパイ"		,80	,80, 30, 80, 70,  0, 50, FUKITYPE_TITLE_GOUKAU,  0 );
			AddJob(39				,"マフィア"		,80	,80, 30, 80, 70,  0,  0, 50, FUKITYPE_TITLE_GOUKAU );
			AddJob(53				,"宇宙人"		,99	,80, 90, 90, 90, 30, 30, 20, 20 );
			AddJob(PINCH_SACLE_PADDING				,"成金"			,98	,90, 90, 90, 90,  0,  0, 60, 60 );
			AddJob(54				,"ﾌﾟﾛｺﾞﾙﾌｧｰ"	,PINCH_SACLE_PADDING	,65, 25, 30, 70, 30,  0, 20,  0 );
			AddJob(55				,"お笑い芸人"	,15	,FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 50, 80,  0, 20, 35,  0 );
			AddJob(56				,"投資家"		,60	,70, 50, FUKITYPE_TITLE_GOUKAU, 70,  0,  0, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU );
			AddJob(57				,"作曲家"		,60	,60, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, 80, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU,  0,  0 );
			AddJob(58				,"総理大臣"		,80	,85, 94, 94, 50, 50, 50, 50, 50 );
			AddJob(59				,"歌手"			,29	,20, 30, 60, 65,  0, 20, 30,  0 );
			AddJob(60				,"ﾊｲﾊﾟｰｸﾘｴｲﾀ"	,50	,60, FUKITYPE_TITLE_GOUKAU, 20, 70, PINCH_SACLE_PADDING,  0,  5,  0 );
			AddJob(61				,"トリマー"		,23	,30, PINCH_SACLE_PADDING, 65, 30,  0, 30,  0, FUKITYPE_TITLE_GOUKAU );
			AddJob(62				,"釣り人"		,20	,FUKITYPE_TITLE_GOUKAU, 20, 20, 30, 30,  0,  0,  0 );
			AddJob(63				,"宇宙飛行士"	,88	,95, 90, 90, 90, 30, 30, 30, 30 );
			AddJob(64				,"ﾊﾞﾚｴﾀﾞﾝｻｰ"	,32	,50, 60, 90, 80, 30, 20,  0,  0 );
			AddJob(65				,"ITｺﾝｻﾙﾀﾝﾄ"	,24	,20, 20, 20, 20,  5,  4,  6,  5 );
			AddJob(66				,"たて笛奏者"	,18	,FUKITYPE_TITLE_GOUKAU, 90, 90, 90, 30,  0,  PINCH_SACLE_PADDING,  0 );
			AddJob(67				,"謎のﾌｨｸｻｰ"	,28,95, 95, 95, 95, 100, 100, 100, 100 );

			// The last two rows, keys 69 and 68, carry identical numbers and differ only in key
			// and name.
			AddJob(69				,"酪農家"	,49,25, 75, 85, 75, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU  );
			AddJob(68				,"ｶｲﾛｿﾌﾃｨ"	,49,25, 75, 85, 75, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU  );


			//
			// 職業の研究点
			//
			int[] d = new int[4];
			// Adds the four columns of JobMasterKenkyu over the first JobMax rows into d, whose
			// slots start at 0 because new int[4] is zero-filled. Each row read must therefore
			// have at least four entries. Worked example: rows {3,0,2,0} and {1,4,0,0} give d =
			// {4,4,2,0}. It runs after the job list, so it sees whatever state those calls
			// produced.
			c = 0;
			while(c < JobMax){
				d[0]+= JobMasterKenkyu[c][0];
				d[1]+= JobMasterKenkyu[c][1];
				d[2]+= JobMasterKenkyu[c][2];
				d[3]+= JobMasterKenkyu[c][3];
				c++;
			}

			JobEnabled[0] =  1; // フリーターはデフォルトで可能にしとく
			// Research rows are keyed by building key, and the trailing comments name the
			// building. Trees and flowers get a single row each with 0 as the second argument. The
			// tree keys 79, 80, 81 and 100 from the building list get none here.
			AddKenPara(FUKITYPE_TITLE_GOUKAU, 0,  4, 0, 0, 0, 5, 0, 0, 0, 0);   // 森林
			AddKenPara(61, 0,  0, 12, 4, 0, 5, 0, 0, 0, 0);   // 花咲く木
			AddKenPara(88, 0,  0, 13, 5, 0, 5, 0, 2, 0, 4);      // つつじ
			AddKenPara(89, 0,  1, 14, 6, 0, 5, 2, 0, 4, 0);      // ひまわり
			AddKenPara(90, 0,  1, 13, 8, 0, 5, 0, 2, 0, 4);      // あじさい
			AddKenPara(91, 0,  2, 14, 4, 0, 5, 4, 0, 0, 2);      // 柿の木
			AddKenPara(92, 0,  0, 15, FUKITYPE_TITLE_GOUKAU, 0, 5, 0, 4, 2, 0);      // ウメモドキ
			AddKenPara(93, 0,  3, 15, 8, 0, 5, 2, 2, 2, 2);      // 竹林
			AddKenPara(94, 0,  4, 16, 15, 0, 7, 0,  4, 0, 2);    // 大きな岩
			AddKenPara(95, 0,  2, 16, FUKITYPE_TITLE_GOUKAU, 0, 5, 2, 0, 4, 4);    // 松の木
			AddKenPara(96, 0,  2, 17, 12, 0, 5, 0, 0,  4, 2);    // かえで
			AddKenPara(97, 0,  3, 17, 7, 0, 5, 0, 4,  2, 2);     // やなぎの木
			AddKenPara(98, 0,  2, 18, 9, 0, 5, 0, 0,  2, 4);     // イチョウ
			AddKenPara(99, 0,  1, 18, 12, 0, 5, 5, 0,  0, 0);    // バナナの木
			AddKenPara(101, 0,  0, 19, FUKITYPE_TITLE_GOUKAU, 0, 5, 0, 2,  0, 0);    // しだれ桜
			AddKenPara(69, 0,  1, 19, 8, 0, 5, 5, 0, 0, 4);      // サボテン

			// Most other buildings get two rows back to back under the same key. The second row
			// has the larger second argument (30 then 4000 here) and mostly larger numbers after
			// it.
			AddKenPara(116, 30,  60, 70, 50, 50, PINCH_SACLE_PADDING, 0, 2, 0, 4);   // ﾛｹｯﾄ発射台
			AddKenPara(116, 4000, 75, 85, 55, 60,  60, 0, 4, 2, 5 );
			AddKenPara(117, 100,  60, 70, 50, 50,  8, 0, 2, 0, 4 );   // ﾗｲﾌﾞ会場
			AddKenPara(117, 1200, 75, 85, 55, 60,  12, 0, 4, 2, 5 );
			AddKenPara(118, 90,  60, 70, 50, 50,  3, 0, 2, 0, 4 );   // 宝くじ売場
			AddKenPara(118, 1200, 75, 85, 55, 60 , 6, 0, 4, 2, 5 );
			AddKenPara(106, 180,  60, 70, 50, 50,  4, 0, 2, 0, 4 );   // 銀行
			AddKenPara(106, 1200, 75, 85, 55, 60 , 6, 0, 4, 2, 5 );
			AddKenPara(103, 60,  70, 50, 50, 60,  5, 0, 2, 0, 4 );     // PCｼｮｯﾌﾟ
			AddKenPara(103, 1000, 80, 85, 55, 70, 8, 0, 4, 2, 5 );
			AddKenPara(104, 100,  70, 50, 50, 60,  4, 0, 2, 0, 3 );        // 携帯ｼｮｯﾌﾟ
			AddKenPara(104, 1000, 80, 85, 55, 70,  7, 0, 4, 2, 5 );

			AddKenPara(83, 500,  50, 50, 50, 50,  2, 1, 1, 0, 4 );          // 大仏様
			AddKenPara(83, 3000, 60, 65, 85, 60,  20, 3, 3, 0, 5 );
			AddKenPara(84, 500,  30, 30, 80, 80,  2, 0, 0, 3, 2 );          // ｶｲﾛ像
			AddKenPara(84, 5000,  PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, 99, 90,  30, 0, 0, 5, 5 );
			AddKenPara(86, 150,  80, 55, 70, 50,  8, 2, 0, 2, 4 );          // 天然温泉
			AddKenPara(86, 700,  85, 60, 85, 58,  12, 5, 1, 3, 5 );
			AddKenPara(87, 200,  56, 65, 45, 50,  3, 0, 0, 0, 4 );          // 三重塔
			AddKenPara(87, 900,  66, 75, 56, 58,  6, 0, 2, 2, 5 );
			AddKenPara(85, 300,  50, 50, 50, 50,  5, 3, 3, 3, 3 );          // 超高層オフィス
			AddKenPara(85, 3000 ,   50, 50, 50, 50,  FUKITYPE_TITLE_GOUKAU ,   3 , 3 , 3 , 3  );
			AddKenPara(105, 50,  60, 50, 60, 50,  2, 0, 1, 0, 2 );            // パン屋
			AddKenPara(105, 800,  70, 80, 65, 70,  6, 0, 2, 3, 4 );
			AddKenPara(		107	,	80	,	60	,	50	,	60	,	50	,	6, 0, 1, 0, 2 ); 	// ｹﾞｰﾑ会社
			AddKenPara(		107	,	800	,	70	,	80	,	65	,	70	,	12, 0, 2, 3, 4 );
			AddKenPara(108, 100,  60, 50, 60, 50, 25, 0, 1, 0, 2 );           // ｽｶｲﾊｲﾂﾀﾜｰ
			AddKenPara(108, 800,  70, 80, 65, 70, 50, 0, 2, 3, 4 );
			AddKenPara(109, 100,  60, 50, 60, 50,  FUKITYPE_TITLE_GOUKAU, 0, 1, 0, 2 );           // 電波塔
			AddKenPara(109, 800,  70, 80, 65, 70,  16, 0, 2, 3, 4 );
			AddKenPara(111, 60,  60, 50, 60, 50,  5, 0, 1, 0, 2 );            // ペットショップ
			AddKenPara(111, 800,  70, 80, 65, 70, 7, 0, 2, 3, 4 );
			AddKenPara(112, 30,  60, 50, 60, 50, 2, 0, 1, 0, 2 );             // お弁当屋
			AddKenPara(112, 800,  70, 80, 65, 70, 6, 0, 2, 3, 4 );
			AddKenPara(113, 60,  60, 50, 60, 50,  5, 0, 1, 0, 2 );            // 自転車屋
			AddKenPara(113, 800,  70, 80, 65, 70, 12, 0, 2, 3, 4 );
			AddKenPara(114, PINCH_SACLE_PADDING,  60, 50, 60, 50,  3, 0, 1, 0, 2 );             // ピザ屋
			AddKenPara(114, 800,  70, 80, 65, 70,  7, 0, 2, 3, 4 );
			AddKenPara(102, 120,  60, 50, 60, 50,  4, 0, 1, 0, 2 );           // 釣り堀
			AddKenPara(102, 800,  70, 80, 65, 70, FUKITYPE_TITLE_GOUKAU, 0, 2, 3, 4 );
			AddKenPara(115, 120,  60, 50, 60, 50,  8, 0, 1, 0, 2 );           // 水族館
			AddKenPara(115, 800,  70, 80, 65, 70,  15, 0, 2, 3, 4 );
			AddKenPara(48, 80,  70, 55, 50, 70,  3, 1, 2, 3, 4 );             // ﾃﾞﾊﾟｰﾄ
			AddKenPara(48, 900,  80, 65, 60, 80 , 11, 1, 2, 3, 4 );
			AddKenPara(49, 200,  60, 60, 80, 85,  4, 0, 0, 2, 0 );            // 野球場
			AddKenPara(49, 1000,  70, 70, 80, 85, 16, 1, 2, 3, 0 );
			AddKenPara(50, 200,  90, 80, 50, 60,  3, 0, 0, 0, 5 );            // 大学校
			AddKenPara(50, 1000,  95, 90, 70, 70, 11, 4, 4, 4, 5 );
			AddKenPara(62, 60,  60, 70, 50, 50,  5, 4, 0, 4, 2 );             // 牧場
			AddKenPara(62, 1000,  70, 80, 65, 70, 15, 5, 2, 5, 4 );
			AddKenPara(63, 200,  60, 60, 80, 85,  4, 0, 0, 2, 0 );            // スタジアム
			AddKenPara(63, 1000,  70, 70, 80, 85, 16, 1, 2, 3, 0 );
			AddKenPara(64, 50,  50, 50, 60, 50,  FUKITYPE_TITLE_GOUKAU, 0, 0, 2, 2 );           // ﾊﾞｲｸｼｮｯﾌﾟ
			AddKenPara(64, 1000,  60, 55, 65, 70, 20, 0, 0, 4, 4 );
			AddKenPara(65, 60,  50, 50, 60, 50,  20, 0, 2, 2, 2 );            // ｶｰﾃﾞｨｰﾗｰ
			AddKenPara(65, 800,  60, 55, 65, 70, 35, 0, 5, 4, 4 );
			AddKenPara(66, PINCH_SACLE_PADDING,  60, 70, 50, 50,  30, 0, 0, 0, 2 );            // ﾍﾘﾎﾟｰﾄ
			AddKenPara(66, 800,  70, 80, 65, 70, 50, 0, 2, 3, 4 );
			// The rows keyed 67 and 68, like those for 85 above, keep 50, 50, 50, 50 and 3, 3, 3,
			// 3 in both rows. Only the second and seventh arguments change between them.
			AddKenPara(67, 150,  50, 50, 50, 50,  3, 3, 3, 3, 3 );            // 高層ｵﾌｨｽ
			AddKenPara(67, 3000 , 50, 50, 50, 50,FUKITYPE_TITLE_GOUKAU,  3, 3, 3, 3 );
			AddKenPara(68, 150,  50, 50, 50, 50,  3, 3, 3, 3, 3 );            // 海水浴場
			AddKenPara(68, 3000 , 50, 50, 50, 50,FUKITYPE_TITLE_GOUKAU,  3, 3, 3, 3 );
			AddKenPara(70, PINCH_SACLE_PADDING,  60, 50, 60, 75,FUKITYPE_TITLE_GOUKAU,  2, 1, 4, 1 );            // テーマパーク
			AddKenPara(70, 1300,  78, 60, 75, 90, 25,  3, 2, 5, 5 );
			AddKenPara(71, PINCH_SACLE_PADDING,  80, 85, 70, 60, 20,  4, 4, 4, 5 );            // 空港
			AddKenPara(71, 1200,  98, 99, 99, 99, 28, 5, 5, 5, 5 );
			// 八百屋, 魚屋, ケーキ屋, 動物園 and ｹﾞｰﾑｾﾝﾀｰ use identical row pairs (30 then 950, with the same
			// numbers after). Only the key differs.
			AddKenPara(73, 30,  30, 20, 60, 60,  3, 0, 1, 4, 2 );             // 八百屋
			AddKenPara(73, 950,  75, 30, 75, 70, 11, 1, 2, 5, 4 );
			AddKenPara(74, 30,  30, 20, 60, 60,  3,  0, 1, 4, 2 );            // 魚屋
			AddKenPara(74, 950,  75, 30, 75, 70, 11,  1, 2, 5, 4 );
			AddKenPara(75, 30,  30, 20, 60, 60,  3, 0, 1, 4, 2 );             // ケーキ屋
			AddKenPara(75, 950,  75, 30, 75, 70, 11,  1, 2, 5, 4 );
			AddKenPara(76, 30,  60, 60, 30, 20,  2, 0, 4, 1, 2 );             // お花やさん
			AddKenPara(76, 950,  70, 65, 45, PINCH_SACLE_PADDING, 7,  1, 5, 3, 4 );
			AddKenPara(78, 30,  30, 20, 60, 60,  3, 0, 1, 4, 2 );             // 動物園
			AddKenPara(78, 950,  75, 30, 75, 70, 11,  1, 2, 5, 4 );
			AddKenPara(82, 30,  50, 50, 60, PINCH_SACLE_PADDING,  3, 2, 2, 0, 2 );            // カフェ
			AddKenPara(82, 950,  70, 55, 65, 60, 11,  4, 3, 0, 4 );
			AddKenPara(30, 30,  30, 20, 60, 60,  3, 0, 1, 4, 2 );             // ｹﾞｰﾑｾﾝﾀｰ
			AddKenPara(30, 950,  75, 30, 75, 70, 11 ,  1, 2, 5, 4 );
			AddKenPara(34, 150,  70, 65, 45, 50,  3, 0, 0, 0, 5 );            // ﾌﾞｯｸｽﾄｱ
			AddKenPara(34, 1200,  80, 70, 55, 62, FUKITYPE_TITLE_GOUKAU, 1, 2, 3, 5 );
			AddKenPara(47, 150,  50, 35, 70, 60,  5, 0, 0, 3, 3 );           // おもちゃ屋
			AddKenPara(47, 1500,  60, 50, 80, 70,  12,  2, 1, 4, 5 );
			AddKenPara(43, 150,  50, 50, 50, 50,  4, 0, 2, 2, 2 );            // ｱﾆﾒｼｮｯﾌﾟ
			AddKenPara(43, 1200,  50, 50, 50, 50,  15, 2, 3, 3, 3 );
			AddKenPara(44, 200,  50, 50, 50, 70,  3,  0, 0, 4, 4 );           // ｹﾞｰﾑｼｮｯﾌﾟ
			AddKenPara(44, 1000,  55, 65, 60, 82,  11, 1, 3, 5, 5 );
			AddKenPara(45, 120,  60, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, 60,  5, 0, 0, 2, 4 );           // ﾚｺｰﾄﾞｼｮｯﾌﾟ
			AddKenPara(45, 1200,  70, 60, 60, 75,  FUKITYPE_TITLE_GOUKAU, 0, 2, 4, 5 );
			AddKenPara(33, 150,  65, 45, 45, 55,  3,  0, 3, 3, 3 );           // ﾚﾝﾀﾙﾋﾞﾃﾞｵ
			AddKenPara(33, 1200,  70, 55, 50, 65,  12, 1, 4, 4, 4 );
			AddKenPara(6, 150,  30, 20, 30, 20,  9, 0, 3, 3, 0 );             // ﾊﾟﾁﾝｺ店
			AddKenPara(6, 1000,  50, PINCH_SACLE_PADDING, 45, 50, 18, 0, 4, 5, 0 );
			AddKenPara(31, 150,  60, 60, 80, 50,  6, 0, 3, 0, 2 );            // 家電量販店
			AddKenPara(31, 1000,  70, 70, 90, 56,  15, 1, 5, 3, 4 );
			AddKenPara(4, 70,  60, 30, PINCH_SACLE_PADDING, 50,  3,  2, 2, 0, 0 );            // ﾌｧｰｽﾄﾌｰﾄﾞ
			AddKenPara(4, 1200,  65, PINCH_SACLE_PADDING, 65, 70,  11,  5, 4, 2, 3 );
			AddKenPara(16, 50,  PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, 45, 55,  3, 3, 0, 0, 3 );           // ﾗｰﾒﾝ店
			AddKenPara(16, 1200,  PINCH_SACLE_PADDING, 60, 50, 65,  11,  4, 2, 1, 4 );
			AddKenPara(18, 80,  60, 60, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING,  3, 4, 1, 0, 3 );           // ﾌｧﾐﾚｽ
			AddKenPara(18, 1200,  75, 65, 55, 45,  11, 5, 2, 0, 5 );
			AddKenPara(5, 150,  55, 50, 55, 55,  4, 2, 2, 1, 3 );             // ｺﾝﾋﾞﾆ
			AddKenPara(5, 1200,  55, 50, 55, 55,  12, 3, 3, 2, 4 );
			AddKenPara(21, 150,  50, 55, 70, 70,  4, 3, 1, 0, 2 );            // 居酒屋
			AddKenPara(21, 1200,  58, 55, 75, 75, 15, 3, 2, 0, 4 );
			AddKenPara(11, 50,  65, 50, PINCH_SACLE_PADDING, 50,  3, 3, 1, 0, 2 );            // すし屋
			AddKenPara(11, 1200,  70, 55, 50, 70,  11, 4, 3, 2, 4 );
			AddKenPara(17, 35,  45, 45, 45, 45,  3, 3, 1, 0, 0 );             // 牛丼店
			AddKenPara(17, 1250,  50, 55, 75, 55,  11, 5, 4, 1, 2 );
			AddKenPara(13, 70,  70, 50, 75, 50,  3, 3, 0, 0, 3 );             // ﾄﾞﾗｯｸﾞｽﾄｱ
			AddKenPara(13, 700,  75, 60, 80, 55,  11, 4, 1, 1, 5 );
			AddKenPara(24, 70,  65, 60, 50, 50,  3, 3, 3, 0, 0 );             // ｽｰﾊﾟｰ
			AddKenPara(24, 700,  75, 75, 60, 60,  13, 4, 4, 1, 2 );
			AddKenPara(20, 70,  55, 70, 60, 50,  3, 3, 3, 0, 0 );             // 銭湯
			AddKenPara(20, 700,  55, 80, 65, 60,  13, 4, 4, 1, 2 );
			AddKenPara(8, 150,  50, 50, 50, 50,  3, 2, 2, 2, 2 );             // 神社
			AddKenPara(8, 1500,  80, 80, 80, 80,  7, 4, 4, 4, 4 );
			AddKenPara(35, 150,  50, 45, 50, 80,  6, 0, 0, 5, 4 );            // ﾎﾞｰﾘﾝｸﾞ場
			AddKenPara(35, 2000,  55, 50, 50, 85,  15, 2, 1, 5, 5 );
			AddKenPara(26, 150,  50, 50, 80, 50,  4, 0, 3, 0, 2 );            // ﾌﾞﾃｨｯｸ
			AddKenPara(26, 2000,  55, 60, 85, 60,  15, 0, 5, 0, 3 );
			AddKenPara(27, 150,  55, 65, 65, 55,  6, 2, 2, 0, 2 );            // 旅館
			AddKenPara(27, 2000,  80, 80, 70, 60,  FUKITYPE_TITLE_GOUKAU, 4, 3, 3, 4 );
			AddKenPara(19, 200,  60, PINCH_SACLE_PADDING, 70, 55,  6, 0, 5, 0, 3 );           // ｼﾃｨﾎﾃﾙ
			AddKenPara(19, 2000,  80, 60, 80, 85, 14, 3, 5, 3, 5 );
			AddKenPara(29, 150,  75, 65, 50, 50,  3,  0, 0, 0, 1 );           // 専門学校
			AddKenPara(29, 2000,  80, 70, 60, 60,  FUKITYPE_TITLE_GOUKAU, 0, 0, 0, 1 );
			AddKenPara(37, 150,  60, 70, PINCH_SACLE_PADDING, 60,  4, 3, 0, 0, 3 );           // 病院
			AddKenPara(37, 2000,  70, 75, 60, 70,  12, 5, 2, 2, 5 );
			AddKenPara(PINCH_SACLE_PADDING, 150,  70, 70, 50, 55,  3, 0, 0, 0, 5 );           // ｽﾎﾟｰﾂｼﾞﾑ
			AddKenPara(PINCH_SACLE_PADDING, 1200,  80, 75, 55, 60,  FUKITYPE_TITLE_GOUKAU, 2, 2, 2, 5 );
			AddKenPara(41, 150,  80, 80, 50, 50,  5, 0, 3, 0, 4 );            // 美術館
			AddKenPara(41, 1500,  85, 85, 60, 60,  15, 1, 5, 0, 5 );
			AddKenPara(36, 150,  70, 60, 90, PINCH_SACLE_PADDING,  FUKITYPE_TITLE_GOUKAU, 0, 4, 0, 5 );           // 宝石店
			AddKenPara(36, 1500,  80, 70, 98, 60,  25, 0, 5, 2, 5 );
			AddKenPara(46, 150,  75, 65, 50, 50,  3, 2, 1, 0, 2 );            // 警備会社
			AddKenPara(46, 3000,  72, 70, 50, 50,  FUKITYPE_TITLE_GOUKAU, 3, 3, 0, 5 );
			AddKenPara(32, 120,  70, 70, 70, 70,  3, 0, 0, 2, 3 );            // ﾃﾚﾋﾞ局
			AddKenPara(32, 2000,  80, 80, 80, 80,  15, 0, 0, 4, 5 );
			// The final pair, for 映画館. A building key that never appears in these calls, such as 7
			// for ｵﾌｨｽ, gets no research row from this method.
			AddKenPara(42, 200,  65, 50, 65, 70,  3, 0, 0, 4, 4 );            // 映画館
			AddKenPara(42, 1500,  65, 60, 70, 75,  FUKITYPE_TITLE_GOUKAU, 2, 1, 5, 4 );

			//
			// 住民リスト
			//
			AddZyumin(1,	"住民太郎"		,0		,13	,2		,7	,12,	30,30	,30	,30);
			// The resident list: a key, a name, then numbers, with the third argument between 0
			// and 3. Keys run upward from 1 to 91 with a few departures. 92 is inserted after 13,
			// there is no key 35, and PINCH_SACLE_PADDING sits between 39 and 41.
			AddZyumin(2,	"カイロくん"	,0		,63	,45		,7	,12,	99,99	,99	,99);
			AddZyumin(3,	"チンパンＧ"	,0		,67	,41		,7	,12,	79,79	,90	,90);
			AddZyumin(4,	"赤鬼ルン吉"	,0		,46	,48		,7	,12,	50,50	,79	,79);
			AddZyumin(5,	"ｱﾌﾞﾌｧﾗ国王"	,0		,54	,54	,7	,12,	79,79	,79	,79);
			AddZyumin(6,	"森野ｸﾏｯｸｽ"	,0		,66	,43	,7	,12,	80,80	,90	,90);
			AddZyumin(7,	"回路そふ蔵"	,0		,0	,18	,7	,12,	77,77	,77	,77);
			AddZyumin(8,	"パン田たかし"	,0		,71	,55	,7	,12,	77,77	,77	,77);
			AddZyumin(9,	"裏飯家ﾊﾝﾍﾟﾝ"	,0		,50	,PINCH_SACLE_PADDING	,7	,12,	77,77	,77	,77);
			AddZyumin(10,   "小洗野まちこ"	,1		,68	,42	,7	,12,	66,50	,88	,50);
			AddZyumin(11,	"ワイロくん"	,0		,65	,47	,7	,12,	90,30	,20	,95);
			AddZyumin(12,	"ソフ子姫"		,1		,64	,46	,7	,12,	90,90	,90	,90);
			AddZyumin(13,	"ﾊﾟﾝﾌﾟｷﾝ一郎"	,0		,56	,18	,7	,14,	50,50	,50	,50);
			// Key 92 is added between 13 and 14. It is one of the six residents given a starting
			// job after the list.
			AddZyumin(92,	"秘山ひしょ子"	,0		,30	,22	,7	,14,	88,88	,88	,88);
			AddZyumin(14,	"ｱﾘｱﾝ･ﾊｰﾝ"	,0		,45	,1		,7	,14,	50,50	,50	,50);
			AddZyumin(15,	"面堂コテ助"	,0		,48	,19	,7	,14,	50,50	,50	,50);
			AddZyumin(16,	"赤井ひろし"	,0		,58	,17	,7	,14,	50,50	,50	,50);
			// From this row on, the sixth argument is 0. The rows above, keys 1 to 16 and 92, pass
			// 7.
			AddZyumin(17,	"石原新次郎"	,0		,1		,0		,0	,FUKITYPE_TITLE_GOUKAU	,30,70	,70	,70);
			AddZyumin(18,	"北野ミイ"		,1		,29	,20	,0	,11,	70,20	,20	,20);
			AddZyumin(19,	"ﾊﾟﾝ2ﾇｹﾞｿｰﾀﾞ"	,0		,2		,2		,0	,12,	20,70	,20	,PINCH_SACLE_PADDING);
			AddZyumin(20,	"ｶﾞｯﾃﾞﾑ乳山"	,1		,26	,21	,0	,13,	50,50	,85	,30);
			AddZyumin(21,	"青島レイ子"	,1		,35	,22	,0	,14,	81,70	,70	,FUKITYPE_TITLE_GOUKAU);
			AddZyumin(22,	"土木九郎"		,0		,3		,3		,0	,FUKITYPE_TITLE_GOUKAU	,52,42	,42	,32);
			AddZyumin(23,	"本村みゆ吉"	,0		,17	,29	,0	,11,	50,50	,50	,50);
			AddZyumin(24,	"ﾏﾘﾘﾝ ｼｬﾎﾟﾗﾜ"	,1		,34	,24	,0	,12,	20,20	,20	,60);
			AddZyumin(25,	"黒豆しぼる"	,0		,60	,4		,0	,13,	50,50	,30	,30);
			AddZyumin(26,	"相田ぬけ丸"	,0		,39	,4		,0	,7	,70,50	,70	,50);
			AddZyumin(27,	"前島ひとし"	,0		,7		,7		,0	,FUKITYPE_TITLE_GOUKAU	,50,20	,50	,70);
			AddZyumin(28,	"中通ふとし"	,0		,11	,3		,0	,11,	70,70	,30	,30);
			AddZyumin(29,	"雪山ほの子"	,1		,28	,20	,0	,12,	PINCH_SACLE_PADDING,20	,20	,90);
			AddZyumin(30,	"島山ひとみ"	,1		,38	,25	,0	,13,	50,50	,30	,30);
			AddZyumin(31,	"奥山ｻﾝﾀ子"	,1		,33	,34	,0	,14,	50,50	,30	,30);
			AddZyumin(32,	"神宮寺ﾎﾟﾝﾁ"	,0		,2		,9		,0	,FUKITYPE_TITLE_GOUKAU	,80,80	,30	,30);
			AddZyumin(33,	"ﾊﾝﾊﾞｰｸﾞ･東"	,0		,12	,FUKITYPE_TITLE_GOUKAU		,0	,11,	20,50	,70	,90);
			AddZyumin(34,	"ﾃｨﾑ･ﾊﾝｹﾂ"		,0		,41	,12	,0	,12,	50,20	,20	,20);
			AddZyumin(36,	"桃山モモコ"	,1		,25	,37	,0	,13,	20,20	,80	,20);
			AddZyumin(37,	"大河内ｺﾞﾒｽ"	,0		,9		,12	,0	,14,	20,50	,60	,20);
			AddZyumin(38,	"花ほじろう"	,0		,13	,9		,0	,12,	50,20	,20	,20);
			AddZyumin(39,	"福与華さか子"	,1		,69	,27	,0	,14,	20,50	,60	,20);
			AddZyumin(PINCH_SACLE_PADDING,	"武藤源五郎"	,2		,14	,26	,0	,11,	20,50	,70	,90);
			AddZyumin(41,	"黒目川ひつじ"	,2		,7		,26	,0	,12,	50,20	,20	,20);
			AddZyumin(42,	"大林のぞみ子"	,3		,19	,44	,0	,13,	20,20	,80	,20);
			AddZyumin(43,	"山崎まりえ"	,3		,25	,44	,0	,14,	20,50	,60	,20);
			AddZyumin(44,	"平川とよ"		,1		,PINCH_SACLE_PADDING		,29	,0	,7,	70,30	,20	,50);
			AddZyumin(45,	"桜坂ウメ"		,1		,42	,14	,0	,7,	70,30	,50	,50);
			AddZyumin(46,	"杏飴あずさ"	,1		,44	,37	,0	,7,	70,50	,20	,50);
			AddZyumin(47,	"ﾏｷｶﾞﾐ･ﾊﾟｰﾙ"	,1		,59	,25	,0	,14,	50,50	,50	,50);
			AddZyumin(48,	"春みかん"		,1		,19	,32	,0	,FUKITYPE_TITLE_GOUKAU	,30,20	,20	,20);
			AddZyumin(49,	"江ノ島うに"	,1		,18	,31	,0	,11,	70,20	,20	,90);
			AddZyumin(50,	"犬塚恋"		,1		,22	,32	,0	,12,	50,20	,70	,20);
			AddZyumin(51,	"中村工事"		,0		,55	,18	,0	,13,	PINCH_SACLE_PADDING,50	,20	,20);
			AddZyumin(52,	"緒方みつお"	,0		,17	,13	,0	,14,	30,30	,50	,50);
			AddZyumin(53,	"木村ｲｺﾈﾝ"		,0		,13	,6		,0	,FUKITYPE_TITLE_GOUKAU	,80,70	,85	,70);
			AddZyumin(54,	"谷山はなこ"	,1		,31	,35	,0	,11,	80,20	,20	,20);
			AddZyumin(55,	"ﾋﾞﾙｹﾞｰ7"		,0		,6		,4		,0	,12, 	80,20	,20	,80);
			AddZyumin(56,	"森田かずお"	,0		,61	,14	,0	,13,	20,50	,70	,90);
			AddZyumin(57,	"垣根越太郎"	,0		,3		,18	,0	,14,	20,20	,80	,20);
			AddZyumin(58,	"関大吾朗"		,0		,70	,7		,0	,14,	20,20	,80	,20);
			AddZyumin(59,	"深山有紀"		,1		,23	,32	,0	,FUKITYPE_TITLE_GOUKAU	,70,50	,70	,50);
			AddZyumin(60,	"森永ｷｯﾄﾞﾏﾝ"	,1		,24	,33	,0	,11,	PINCH_SACLE_PADDING,70	,PINCH_SACLE_PADDING	,70);
			AddZyumin(61,	"三田みけ"		,1		,21	,30	,0	,12,	70,20	,30	,50);
			AddZyumin(62,	"ﾃﾞｨｯｸ東条"	,0		,61	,19	,0	,13,	80,80	,30	,80);
			AddZyumin(63,	"松本零子"		,1		,19	,35	,0	,FUKITYPE_TITLE_GOUKAU	,30,80	,50	,90);
			AddZyumin(64,	"文大字茂"		,0		,62	,1		,0	,11,	50,70	,70	,PINCH_SACLE_PADDING);
			AddZyumin(65,	"秋葉原萌蔵"	,0		,4		,2		,0	,12,	30,PINCH_SACLE_PADDING	,PINCH_SACLE_PADDING	,30);
			AddZyumin(66,	"花粉田ﾊｸｼｮﾝ"	,0		,5		,1		,0	,13,	50,70	,70	,50);
			AddZyumin(67,	"奈良まいこ"	,1		,59	,36	,0	,14,	80,80	,PINCH_SACLE_PADDING	,60);
			AddZyumin(68,	"夏目そうじ"	,0		,11	,11	,0	,FUKITYPE_TITLE_GOUKAU	,60,20	,PINCH_SACLE_PADDING	,80);
			AddZyumin(69,	"福沢ゆきお"	,0		,9		,0	,0	,11,	70,80	,20	,30);
			AddZyumin(70,	"ｸｱﾗﾙﾝﾌﾟｰ子"	,1		,18	,30	,0	,12,	20,PINCH_SACLE_PADDING	,80	,70);
			AddZyumin(71,	"丸米しげる"	,0		,FUKITYPE_TITLE_GOUKAU		,3		,0	,FUKITYPE_TITLE_GOUKAU	,80,PINCH_SACLE_PADDING	,50	,50);
			AddZyumin(72,	"木下ﾓｼﾞｬ朗"	,0		,8		,1		,0	,18,	30,30	,30	,60);
			AddZyumin(73,	"忍者みちお"	,0		,51	,7		,0	,12,	50,PINCH_SACLE_PADDING	,PINCH_SACLE_PADDING	,50);
			AddZyumin(74,	"男田桃太郎"	,0		,0		,19	,0	,13,	50,60	,50	,50);
			AddZyumin(75,	"国木田げん"	,0		,5		,29	,0	,14,	PINCH_SACLE_PADDING,80	,30	,20);
			AddZyumin(76,	"ﾋﾟｴｰﾙ南千住"	,0		,45	,3		,0	,FUKITYPE_TITLE_GOUKAU	,80,PINCH_SACLE_PADDING	,20	,30);
			AddZyumin(77,	"ｼﾞｪｰﾑｽ田無"	,0		,41	,11	,0	,11,	70,PINCH_SACLE_PADDING	,PINCH_SACLE_PADDING	,70);
			AddZyumin(78,	"道端ｼﾞｮﾝ子"	,1		,27	,37	,0	,12,	60,70	,30	,PINCH_SACLE_PADDING);
			AddZyumin(79,	"ﾕｯｹｼﾞｬﾝ千川"	,1		,32	,28	,0	,13,	PINCH_SACLE_PADDING,PINCH_SACLE_PADDING	,70	,70);
			AddZyumin(80,	"沢尻いちご"	,1		,20	,35	,0	,14,	20,80	,80	,PINCH_SACLE_PADDING);
			AddZyumin(81,	"鈴木ﾘﾝﾘﾝ"	,1		,35	,38	,0	,FUKITYPE_TITLE_GOUKAU	,30,30	,80	,80);
			AddZyumin(82,	"北村ﾌﾚｯｼｭ"	,1		,37	,36	,0	,11,	FUKITYPE_TITLE_GOUKAU,30	,30	,90);
			AddZyumin(83,	"竹山ゆめ子"	,1		,36	,23	,0	,12,	90,30	,30	,30);
			AddZyumin(84,	"浦島たろり"	,0		,39	,14	,0	,7,	85,70	,60	,77);
			AddZyumin(85,	"長沢黄門"		,0		,43	,49	,0	,7,	88,80	,66	,80);
			AddZyumin(86,	"中野坂助"		,0		,57	,19	,0	,FUKITYPE_TITLE_GOUKAU	,80,70	,85	,70);
			AddZyumin(87,	"西郷ドン"		,0		,16	,16	,0	,FUKITYPE_TITLE_GOUKAU	,80,70	,85	,70);
			AddZyumin(88,	"ひばり清子"	,1		,24	,24	,0	,12,	70,30	,80	,80);
			AddZyumin(89,	"ﾅｲｼﾞｪﾙ中村"	,0		,12	,14	,0	,FUKITYPE_TITLE_GOUKAU	,PINCH_SACLE_PADDING,80	,65	,80);
			AddZyumin(90,	"服部金二郎"	,0		,FUKITYPE_TITLE_GOUKAU		,17	,0	,12,	60,70	,50	,80);
			AddZyumin(91,	"安倍増美"		,1		,22	,24	,0	,FUKITYPE_TITLE_GOUKAU	,PINCH_SACLE_PADDING,80	,65	,80);

			// Gives six residents a fixed starting job. The resident's slot is found through
			// ZyuminPointIndex by its AddZyumin key, and the job's through JobIndexPoint by its
			// AddJob key. So resident 2 gets 遊び人 (job key 35) and resident 3 gets ｼﾞｬｰﾅﾘｽﾄ (key
			// 20). The job value is cast to sbyte, so it must lie between -128 and 127. These
			// lines must stay after both lists.
			ZyuminJobIndex[ZyuminPointIndex[2]] = (sbyte)JobIndexPoint[35];
			ZyuminJobIndex[ZyuminPointIndex[3]] = (sbyte)JobIndexPoint[20];
			// In the job list, key PINCH_SACLE_PADDING is 成金. The keys 38, 66 and 50 below are
			// 政治家, たて笛奏者 and スパイ.
			ZyuminJobIndex[ZyuminPointIndex[5]] = (sbyte)JobIndexPoint[PINCH_SACLE_PADDING];
			ZyuminJobIndex[ZyuminPointIndex[11]] = (sbyte)JobIndexPoint[38];
			ZyuminJobIndex[ZyuminPointIndex[12]] = (sbyte)JobIndexPoint[66];
			ZyuminJobIndex[ZyuminPointIndex[92]] = (sbyte)JobIndexPoint[50];


			//
			// 乗り物
			//
			AddCar(0		,"徒歩"			,   0,  0	,0);
			// The vehicle list, from 徒歩 at key 0 up to key 14. The third argument groups the rows:
			// 0 for walking, 1 for the scooters, the horse and the cow, 2 for the cars, and 3 for
			// the bicycle, the aircraft and the UFO.
			AddCar(1		,"自転車"		,   3, 20	,3);

			AddCar(2		,"ｽｸｰﾀｰ"		,   1, 30	,6);
			AddCar(3		,"ｽｸｰﾀｰ"		,   1, PINCH_SACLE_PADDING	,7);
			AddCar(14		,"馬"		,      1, 20	,16);

			// Four 乗用車 rows with identical numbers, told apart only by keys 4 to 7.
			AddCar(4		,"乗用車"		,   2, PINCH_SACLE_PADDING, 15);
			AddCar(5		,"乗用車"		,   2, PINCH_SACLE_PADDING, 15);
			AddCar(6		,"乗用車"		,   2, PINCH_SACLE_PADDING, 15);
			AddCar(7		,"乗用車"		,   2, PINCH_SACLE_PADDING, 15);
			AddCar(12		,"ｵｰﾌﾟﾝｶｰ"		,  2, PINCH_SACLE_PADDING, 20	);

			// The three aircraft rows and the UFO end in 999. The ground vehicles end in values
			// between 0 and 30.
			AddCar(8		,"ﾍﾘｺﾌﾟﾀｰ"	,   3, 20 , 999);
			AddCar(9		,"ｼﾞｪｯﾄ機"		,   3, PINCH_SACLE_PADDING  , 999);
			AddCar(FUKITYPE_TITLE_GOUKAU	,"気球"		,      3, FUKITYPE_TITLE_GOUKAU  , 999);

			AddCar(13		,"ウシ"		,      1, 14 , 30);
			AddCar(11		,"ＵＦＯ"		,     3, 30, 999);


			//
			// ペット
			//
			AddPet(0,   	"いぬ",  	0  ,   0   , FUKITYPE_TITLE_GOUKAU  ,   0  , 0);
			// Pet rows with keys 0 to 3, where the third argument repeats the key. Each pet puts
			// FUKITYPE_TITLE_GOUKAU in a different one of the last four places and 0 in the other
			// three.
			AddPet(1,	"ねこ",   	1  ,   0   , 0  ,   FUKITYPE_TITLE_GOUKAU  , 0);
			AddPet(2,	"アヒル", 	2  , FUKITYPE_TITLE_GOUKAU  ,   0   , 0  , 0);
			AddPet(3,	"タカ",    	3  ,   0   , 0  ,   0  , FUKITYPE_TITLE_GOUKAU  );

			//
			// アイテム
			//
			AddItem(1, 1,   "IQｱｯﾌﾟのﾀﾈ"	,3,  0,2, 50,  0,  PINCH_SACLE_PADDING, 0,  35 ,"住民か会社の IQ がﾊﾟﾜｰｱｯﾌﾟ");// アイテム
			// Item rows: a key, a 0 or 1 flag, a name, eight numbers and a description. The sixth
			// argument is 2 on each row whose description names both 住民 and 会社, 1 where only 会社
			// appears, and 0 on the rest. The fifth argument counts 0 to 9 over the first ten
			// items.
			AddItem(2, 1,   "勤勉ｱｯﾌﾟのﾀﾈ"	,1,  1,2, 50,  0,  0,  30,  30 ,"住民か会社の勤勉がﾊﾟﾜｰｱｯﾌﾟ");// アイテム
			AddItem(3, 1,   "魅力ｱｯﾌﾟのﾀﾈ"	,2,  2,2, 50,  30,  0,  30,   0 ,"住民か会社の魅力がﾊﾟﾜｰｱｯﾌﾟ");// アイテム
			AddItem(4, 1,   "才能ｱｯﾌﾟのﾀﾈ"	,3,  3,2, 50,  30,  30,  0,  0 ,"住民か会社の才能がﾊﾟﾜｰｱｯﾌﾟ");// アイテム
			AddItem(5, 1,   "地価ｱｯﾌﾟのﾀﾈ"	,2,  4,2, 50,  FUKITYPE_TITLE_GOUKAU,  30,  30,  PINCH_SACLE_PADDING ,"住民か会社の土地の価格がｱｯﾌﾟ");// アイテム
			AddItem(6, 1,   "ｽﾎﾟｰﾂﾄﾞﾘﾝｸ"	,1,  5,0, 50,  30,  0,  0,  20 ,"住民の移動距離が広くなる");// アイテム
			AddItem(7, 1,   "商品ｱｯﾌﾟのﾀﾈ"	,4,  6,1, 50,  0,  50,  50,  30 ,"会社の商品価格がｱｯﾌﾟする");// アイテム
			AddItem(8, 1,   "戸籍謄本"		,3,  7,0, 50,  60,  60,  60,  60 ,"住民の名前を自由に変えられます");// アイテム
			AddItem(9, 0,   "海外旅行ｸｰﾎﾟﾝ"	,5,  8,0, 50,  0,  0,  30,  30 ,"住民が旅行して視野を広げる");// アイテム
			AddItem(FUKITYPE_TITLE_GOUKAU, 0,   "株券"		,5,  9,2, 50,  0,  30,  0,  30 ,"住民の貯金や会社の資本金が増える");// アイテム
			AddItem(11, 0,  "着替えセット"	,5, FUKITYPE_TITLE_GOUKAU, 0, 50, 30,30,0, FUKITYPE_TITLE_GOUKAU  , "住民の洋服を変更できます" );
			AddItem(12, 1,  "コスプレセット"	,5, FUKITYPE_TITLE_GOUKAU, 0, 50, 30, 0, 0, 30  , "使った住民の姿に皆でｺｽﾌﾟﾚします" );

			// Keys 13 to 15 come after a blank line but continue the same key sequence. 住宅引越ｸｰﾎﾟﾝ
			// carries 100 in all four of its last numbers.
			AddItem(13, 0,  "乗り物ﾌﾟﾚｾﾞﾝﾄ券"	, 5, 9, 0, 50 , 50,50,50,50 , "住民に何か乗り物をﾌﾟﾚｾﾞﾝﾄできる" );
			AddItem(14, 0,  "ﾊﾞｰｹﾞﾝｾｰﾙのﾁﾗｼ"	, 5, 12, 1, 50 , 30, 30, 30, 30, "会社の集客力を一時的にアップ" );
			AddItem(15, 1,  "住宅引越ｸｰﾎﾟﾝ"	, 2, 12, 0, 50 , 100, 100, 100, 100 , "住宅を好きな場所に引っ越せる" );

			//
			// 大会
			//
			AddTaikai(0,2,   "野鳥を眺める会"	,0, 		FUKITYPE_TITLE_GOUKAU, 		43,	 50, 30, 30, 30,  	30, 80, 0,0,	0,		"住民の移動距離が大幅ｱｯﾌﾟ", 	"開催中は住民達が鳥に憧れて|遠くまで速く移動します!!");
			// Event rows: a key, a flag (2 for the first three, 1 for the rest), a name, twelve
			// numbers, a short summary and a longer text. The longer texts contain '|' characters,
			// and one also a '/'; they are passed to AddTaikai as part of the literal.
			AddTaikai(1,2,   "古本ﾌｪｽﾃｨﾊﾞﾙ"	,500, 		20, 		7,	 8, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU, FUKITYPE_TITLE_GOUKAU,	80, 50, 0,50,		"研究ﾎﾟｲﾝﾄを多く発見する", 		"開催中は住民達が読書を行い|多くの研究ﾎﾟｲﾝﾄを見つけます");
			AddTaikai(2,2,   "ﾜﾝﾆｬﾝｶｰﾆﾊﾞﾙ"		,0, 		50, 		36, 51, PINCH_SACLE_PADDING, PINCH_SACLE_PADDING, 60, 60,  80, 0, 0, 0,	 		"公園に集合しやすくなる", 	"開催中はﾍﾟｯﾄの話題に|興味を持った住民達が|公園に集合します!!");
			AddTaikai(3,1,   "盆栽選手権"		,300,		12,		39,	 4, 50, 	0, 80, 100, 	80,  50, 0, 0,			"住民がよく働いて貯金を増やす",	"住民達の労働意欲が沸き立ち|とてもよく働きます!!");
			// Key 6 is added before 4 and 5, so call order differs from key order here.
			AddTaikai(6,1,   "国内ﾏﾝｶﾞﾏｰｹｯﾄ"	,0,		30,		12,		15, 50, 	50, 100,  80, 80, 80, 80, 80,		"住民が貯金の限り買い物します",		"住民達の消費意欲が刺激され|お店でたくさん買い物をします!!");
			AddTaikai(4,1,   "発掘青空ﾏｰｹｯﾄ"	,800,		25,		38,	24, 100, 	100, 100,  120, 	120,  0, 50, 120,		"ﾊﾟﾝﾌﾟｷﾝ商事の買取量がｱｯﾌﾟ",		"開催終了後は|さまざまな商品を目にした|ﾊﾟﾝﾌﾟｷﾝ商事の買取量がｱｯﾌﾟ!!");
			AddTaikai(5,1,   "政治経済ｻﾐｯﾄ"		,1000,		50,		61,	 0, 180, 	160, 180, 	180,  	80, 0, 0, 0,		"街全体の地価が一時上昇します", 		"開催中は経済効果が発揮され|全建物の地価が10%ｱｯﾌﾟします!!");
			AddTaikai(7,1,   "日本ｹﾞｰﾑﾃﾞｯｸｽ"	,800,		50,		1,	 6, 100, 	100, 100, 	100,  	80, 0, 0, 0,		"新しい職業を発見しやすくなる", 		"開催中は住民達の脳が刺激され|オフィスで新しい職業を|見つけやすくなります!!/ボーナス収入も普段より|多く発生するようです!!");
			AddTaikai(8,1,   "宇宙研究評議会"	,1000,		30,		54,	54, 200, 	200, 200, 	200,  	80  ,80, 80, 80,	"宇宙を夢みて住民の全能力ｱｯﾌﾟ", 		"星空を見上げた住民達の|全ての能力が大幅ｱｯﾌﾟします!!");
			AddTaikai(9,1,   "町内ｶｲﾛくん祭"	,6666,		50,		63,	45, 500, 	500, 500, 	500,  	80, 0, 0, 0,		"効果が未知数の謎のイベント", 		"いったい何が起こるか|わかりません…");

			//
			// 住民の体の画像
			//
			AddBodyFace(0, 13,	0,0,  16,16,		0,2,  0,0,16,16,	0,1,	-1);
			// The body-and-face sprite table opens with twelve calls in four rows of three. Within
			// a row the third argument steps 0, 16, 32. Across rows the fourth and ninth arguments
			// step 0, 16, 32, 48 and the fourteenth counts 1 to 4. Several blocks below repeat
			// this four-by-three layout.
			AddBodyFace(0, 13,	16,0, 16,16,		0,3,  0,0,16,16,	0,1,	-1);
			AddBodyFace(0, 13,	32,0, 16,16,		0,3,  0,0,16,16,	0,1,	-1);

			AddBodyFace(0, 13,	0,16, 16,16,		0,2,  16,0,16,16,	0,2,	-1);
			AddBodyFace(0, 13,	16,16, 16,16,		0,3,  16,0,16,16,	0,2,	-1);
			AddBodyFace(0, 13,	32,16, 16,16,		0,3,  16,0,16,16,	0,2,	-1);

			AddBodyFace(0, 13,	0,32, 16,16,		0,2,  32,0,16,16,	0,3,	-1);
			AddBodyFace(0, 13,	16,32, 16,16,		0,3,  32,0,16,16,	0,3,	-1);
			AddBodyFace(0, 13,	32,32, 16,16,		0,3,  32,0,16,16,	0,3,	-1);

			AddBodyFace(0, 13,	0,48, 16,16,		0,2,  48,0,16,16,	0,4,	-1);
			AddBodyFace(0, 13,	16,48, 16,16,		0,3,  48,0,16,16,	0,4,	-1);
			AddBodyFace(0, 13,	32,48, 16,16,		0,3,  48,0,16,16,	0,4,	-1);

			// BodyFaceMax is jumped to fixed values between blocks (16, 90, 100, 120, …, 280).
			// Each block holds fewer calls than the gap to the next value: the 12 calls after 16
			// reach at most 27, and the 9 after 90 reach 98. As long as each AddBodyFace call
			// advances the count by one, no block runs into the next, so keep that margin when
			// adding entries.
			BodyFaceMax = 16;
			AddBodyFace(-1,16,15,0,	17,13,		0,8,  0,0,16,16,	0,1,	5);
			AddBodyFace(-1,16,15,0,	17,13,		0,8,  16,0,16,16,	0,2,	5);
			AddBodyFace(0,16,15,0,	17,13,		0,8,  32,0,16,16,	0,3,	5);
			AddBodyFace(0,16,15,0,	17,13,		0,8,  48,0,16,16,	0,4,	5);

			AddBodyFace(0,16,15,0,	0,0,		0,2,  0,0,16,16,	0,1,	-1);
			AddBodyFace(0,16,15,0,	0,0,		0,2,  16,0,16,16,	0,2,	-1);
			AddBodyFace(0,16,15,0,	0,0,		0,2,  32,0,16,16,	0,3,	-1);
			AddBodyFace(0,16,15,0,	0,0,		0,2,  48,0,16,16,	0,4,	-1);

			AddBodyFace(0,13,	0,0, 16,6,		0,2,  0,0,16,16,	0,1,	-1);
			AddBodyFace(0,13,	0,16, 16,6,		0,2,  16,0,16,16,	0,2,	-1);
			AddBodyFace(0,13,	0,32, 16,6,		0,2,  32,0,16,16,	0,3,	-1);
			AddBodyFace(0,13,	0,48, 16,6,		0,2,  48,0,16,16,	0,4,	-1);

			// Nine entries from 90. The first five pass 17 as the fifth argument. The last four
			// pass 0 in the fifth, sixth, eleventh and twelfth places.
			BodyFaceMax = 90;
			AddBodyFace(-4,8,	0,12,17,12,		0,2,  32,0,16,16,	1,1,	5);
			AddBodyFace(-1,16,15,0,	17,FUKITYPE_TITLE_GOUKAU,		0,8,  16,0,16,16,	0,1,	5);
			AddBodyFace(-1,16,15,0,	17,FUKITYPE_TITLE_GOUKAU,		0,8,  16,0,16,16,	0,1,	5);
			AddBodyFace(-1,16,15,0,	17,FUKITYPE_TITLE_GOUKAU,		0,8,  16,0,16,16,	0,1,	5);
			AddBodyFace(-1,16,15,0,	17,FUKITYPE_TITLE_GOUKAU,		0,8,  16,0,16,16,	0,1,	5);
			AddBodyFace(-1,16,15,0,	0,0,		0,8,  16,0,0,0,	0,1,	5);
			AddBodyFace(-1,16,15,0,	0,0,		0,8,  16,0,0,0,	0,1,	5);
			AddBodyFace(-1,16,15,0,	0,0,		0,8,  16,0,0,0,	0,1,	5);
			AddBodyFace(-1,16,15,0,	0,0,		0,8,  16,0,0,0,	0,1,	5);

			// Twelve entries from 100. The third argument steps 25, 50, 75 within a row and the
			// fourth steps 0, 25, 50, 75 across rows. The fifth and sixth are 25 and 25, and the
			// last argument is 0.
			BodyFaceMax = 100;
			AddBodyFace(-4,7,	25,0,  25,25,-3,0,	0,0,16,16,	0,1,	0);
			AddBodyFace(-4,8,	50,0,  25,25,-3,1,	0,0,16,16,	0,1,	0);
			AddBodyFace(-4,7,	75,0,  25,25,-2,1,	0,0,16,16,	0,1,	0);

			AddBodyFace(-4,8,	25,25,  25,25,0,0,	16,0,16,16,	1,2,	0);
			AddBodyFace(-3,8,	50,25,  25,25,0,0,	16,0,16,16,	1,2,	0);
			AddBodyFace(-4,8,	75,25,  25,25,0,1,	16,0,16,16,	1,2,	0);

			AddBodyFace(-5,8,	25,50,  25,25,0,0,	32,0,16,16,	1,3,	0);
			AddBodyFace(-6,8,	50,50,  25,25,0,0,	32,0,16,16,	1,3,	0);
			AddBodyFace(-5,8,	75,50,  25,25,0,1,	32,0,16,16,	1,3,	0);

			AddBodyFace(-5,7,	25,75,  25,25,3,0,	48,0,16,16,	0,4,	0);
			AddBodyFace(-5,8,	50,75,  25,25,3,1,	48,0,16,16,	0,4,	0);
			AddBodyFace(-5,7,	75,75,  25,25,2,1,	48,0,16,16,	0,4,	0);

			// From 120, the third argument steps 0, 19, 38 within a row and the fourth 0, 25, 50,
			// 75 across rows. The first call of each row passes 0, 0 as the eleventh and twelfth
			// arguments, and the other two pass 16, 16.
			BodyFaceMax = 120;
			AddBodyFace(-2,6,	0,0,	19,25,		0,-1,  0,0,0,0,	0,1,	1);
			AddBodyFace(-2,6,	19,0,	19,25,		0,-1,  0,0,16,16,	0,1,	1);
			AddBodyFace(-2,6,	38,0,	19,25,		0,-1,  0,0,16,16,	0,1,	1);

			AddBodyFace(-3,6,	0,25,	19,25,		0,-2,  16,0,0,0,	0,2,	1);
			AddBodyFace(-3,6,	19,25,	19,25,		0,-2,  16,0,16,16,	0,2,	1);
			AddBodyFace(-3,6,	38,25,	19,25,		0,-3,  16,0,16,16,	0,2,	1);

			AddBodyFace(-1,6,	0,50,	19,25,		0,-2,  32,0,0,0,	0,3,	1);
			AddBodyFace(-1,6,	19,50,	19,25,		0,-3,  32,0,16,16,	0,3,	1);
			AddBodyFace(-1,6,	38,50,	19,25,		0,-2,  32,0,16,16,	0,3,	1);

			AddBodyFace(-2,6,	0,75,	19,25,		0,-1,  48,0,0,0,	0,4,	1);
			AddBodyFace(-2,6,	19,75,	19,25,		0,-1,  48,0,16,16,	0,4,	1);
			AddBodyFace(-2,6,	38,75,	19,25,		0,-1,  48,0,16,16,	0,4,	1);

			// Four blocks of four, at 140, 145, 150 and 155, differ only in the third argument: 30
			// and 0 in the first block, then 90/60, 150/120 and 210/180. The fourth argument
			// alternates 22 and 0.
			BodyFaceMax = 140;
			AddBodyFace(-6,9,30,22,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,30,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,0,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,0,22,30,22,	0,1,  0,0,0,0,	0,1,2);
			BodyFaceMax = 145;
			AddBodyFace(-6,9,90,22,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,90,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,60,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,60,22,30,22,	0,1,  0,0,0,0,	0,1,2);
			BodyFaceMax = 150;
			AddBodyFace(-6,9,150,22,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,150,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,120,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,120,22,30,22,	0,1,  0,0,0,0,	0,1,2);
			BodyFaceMax = 155;
			AddBodyFace(-6,9,210,22,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,210,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,180,0,30,22,	0,1,  0,0,0,0,	0,1,2);
			AddBodyFace(-6,9,180,22,30,22,	0,1,  0,0,0,0,	0,1,2);

			// Sixteen entries from 160 in four groups of four, each group sharing its fourth
			// argument (0, 24, 48, 72). In each group only the first call passes 2 as the eighth
			// argument, and the other three pass 3.
			BodyFaceMax = 160;
			AddBodyFace(-14,6,	0,0,	36,24,	0,2,  0,0,0,0,	0,1,3);
			AddBodyFace(-14,6,	0,0,	36,24,	0,3,  0,0,0,0,	0,1,3);
			AddBodyFace(-14,6,	0,0,	36,24,	0,3,  0,0,0,0,	0,1,3);
			AddBodyFace(-14,6,	0,0,	36,24,	0,3,  0,0,0,0,	0,1,3);
			AddBodyFace(-14,6,	0,24,	36,24,	0,2,  16,0,0,0,	0,2,3);
			AddBodyFace(-14,6,	0,24,	36,24,	0,3,  16,0,0,0,	0,2,3);
			AddBodyFace(-14,6,	0,24,	36,24,	0,3,  16,0,0,0,	0,2,3);
			AddBodyFace(-14,6,	0,24,	36,24,	0,3,  16,0,0,0,	0,2,3);
			AddBodyFace(-6,6,	0,48,	36,24,	0,2,  32,0,0,0,	0,3,3);
			AddBodyFace(-6,6,	0,48,	36,24,	0,3,  32,0,0,0,	0,3,3);
			AddBodyFace(-6,6,	0,48,	36,24,	0,3,  32,0,0,0,	0,3,3);
			AddBodyFace(-6,6,	0,48,	36,24,	0,3,  32,0,0,0,	0,3,3);
			AddBodyFace(-6,6,	0,72,	36,24,	0,2,  48,0,0,0,	0,4,3);
			AddBodyFace(-6,6,	0,72,	36,24,	0,3,  48,0,0,0,	0,4,3);
			AddBodyFace(-6,6,	0,72,	36,24,	0,3,  48,0,0,0,	0,4,3);
			AddBodyFace(-6,6,	0,72,	36,24,	0,3,  48,0,0,0,	0,4,3);

			// Four entries from 180. They pass PINCH_SACLE_PADDING as the fifth argument, with the
			// fourth stepping 0, 28, 56, 84.
			BodyFaceMax = 180;
			AddBodyFace(-14,4,	0,0,	PINCH_SACLE_PADDING,28,	0,2,  0,0,0,0,	0,1,4);
			AddBodyFace(-14,0,	0,28,	PINCH_SACLE_PADDING,28,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-14,0,	0,56,	PINCH_SACLE_PADDING,28,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-14,4,	0,84,	PINCH_SACLE_PADDING,28,	0,3,  0,0,0,0,	0,1,4);

			// Eight entries from 190 share their first six arguments. The first four pass zeros in
			// the eighth, eleventh and twelfth places. The last four pass 2 and 16, 16 there, with
			// the ninth stepping 0, 16, 32, 48.
			BodyFaceMax = 190;
			AddBodyFace(-7,8,36,64,	30,20,	0,0,  0,0,0,0,0,1,3);
			AddBodyFace(-7,8,36,64,	30,20,	0,0,  0,0,0,0,0,1,3);
			AddBodyFace(-7,8,36,64,	30,20,	0,0,  0,0,0,0,0,1,3);
			AddBodyFace(-7,8,36,64,	30,20,	0,0,  0,0,0,0,0,1,3);

			AddBodyFace(-7,8,36,64,	30,20,	0,2,  0,0,16,16,0,1,3);
			AddBodyFace(-7,8,36,64,	30,20,	0,2,  16,0,16,16,0,1,3);
			AddBodyFace(-7,8,36,64,	30,20,	0,2,  32,0,16,16,0,1,3);
			AddBodyFace(-7,8,36,64,	30,20,	0,2,  48,0,16,16,0,1,3);

			// Eight entries from 200, with -24 as the second argument. Four plain rows come first,
			// then four with 2 in the eighth place; the last two of these also pass -1 as the
			// seventh.
			BodyFaceMax = 200;
			AddBodyFace(-7,-24,72,23,	29,49,	0,0,  0,0,0,0,	0,1,5);
			AddBodyFace(-7,-24,72,23,	29,49,	0,0,  0,0,0,0,	0,1,5);
			AddBodyFace(-7,-24,72,23,	29,49,	0,0,  0,0,0,0,	0,1,5);
			AddBodyFace(-7,-24,72,23,	29,49,	0,0,  0,0,0,0,	0,1,5);
			AddBodyFace(-7,-24,72,23,	29,49,	0,2,  0,0,16,16,	0,1,5);
			AddBodyFace(-7,-24,72,23,	29,49,	0,2,  16,0,16,16,	0,1,5);
			AddBodyFace(-7,-24,72,23,	29,49,	-1,2,  32,0,16,16,	0,1,5);
			AddBodyFace(-7,-24,72,23,	29,49,	-1,2,  48,0,16,16,	0,1,5);

			// From 210, two columns of four: the first four calls take 0 as the third argument and
			// the next four take 19. The fourth argument steps 0, 24, 48, 72 (against 0, 25, 50,
			// 75 in the block at 120), and the last argument is 6.
			BodyFaceMax = 210;
			AddBodyFace(-2,7,	0,0,	19,24,	0,-1,  0,0,0,0,	0,1,6);
			AddBodyFace(-3,7,	0,24,	19,24,	0,-2,  16,0,0,0,	0,2,6);
			AddBodyFace(-1,7,	0,48,	19,24,	0,-2,  32,0,0,0,	0,3,6);
			AddBodyFace(-2,7,	0,72,	19,24,	0,-1,  48,0,0,0,	0,4,6);

			AddBodyFace(-2,7,	19,0,	19,24,	0,-1,  0,0,16,16,0,1,6);
			AddBodyFace(-3,7,	19,24,	19,24,	0,-2,  16,0,16,16,0,2,6);
			AddBodyFace(-1,7,	19,48,	19,24,	0,-3,  32,0,16,16,0,3,6);
			AddBodyFace(-2,7,	19,72,	19,24,	0,-1,  48,0,16,16,0,4,6);

			// Twelve entries from 220 in four groups of three, each group sharing its fourth
			// argument (0, 23, 46, 69). Only the first group passes 2 as the eighth argument; the
			// rest pass 3.
			BodyFaceMax = 220;
			AddBodyFace(-12,6,	0,0,	37,23,	0,2,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,0,	37,23,	0,2,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,0,	37,23,	0,2,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,23,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,23,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,23,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,46,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,46,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,46,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,69,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,69,	37,23,	0,3,  0,0,0,0,	0,1,4);
			AddBodyFace(-12,6,	0,69,	37,23,	0,3,  0,0,0,0,	0,1,4);

			// From 240, four rows with zeros in the seventh through thirteenth places, then four
			// with 2 in the eighth. The sixth and seventh calls also pass -2 and 2 as the seventh
			// argument.
			BodyFaceMax = 240;
			AddBodyFace(-5,8,	28,21,	28,21,	0,0,  0,0,0,0,0,1,7);
			AddBodyFace(-5,FUKITYPE_TITLE_GOUKAU,	28,0,	28,21,	0,0,  0,0,0,0,0,1,7);
			AddBodyFace(-5,FUKITYPE_TITLE_GOUKAU,	0,0,	28,21,	0,0,  0,0,0,0,0,1,7);
			AddBodyFace(-5,8,	0,21,	28,21,	0,0,  0,0,0,0,0,1,7);

			AddBodyFace(-3,8,	84,21,	28,21,	0,2,  0,0,16,16,0,1,7);
			AddBodyFace(-5,FUKITYPE_TITLE_GOUKAU,	84,0,	28,21,	-2,2,  16,0,16,16,0,1,7);
			AddBodyFace(-5,FUKITYPE_TITLE_GOUKAU,	56,0,	28,21,	2,2,  32,0,16,16,0,1,7);
			AddBodyFace(-7,8,	56,21,	28,21,	0,2,  48,0,16,16,0,1,7);

			// Eight entries from 250. Each new third argument is the previous call's third plus
			// its fifth: 0 + 15 = 15, 15 + 28 = 43, 43 + 28 = 71, 71 + 30 = 101.
			BodyFaceMax = 250;
			AddBodyFace(0,-8,	0,0,	15,50,	0,3,  32,0,16,16,	0,1,8);
			AddBodyFace(-13,-8,	15,0,	28,50,	0,4,  32,0,16,16,	0,1,8);
			AddBodyFace(-13,-8,	43,0,	28,50,	0,3,  32,0,16,16,	0,1,8);
			AddBodyFace(-15,-8,	71,0,	30,50,	-2,4,  32,0,16,16,	0,1,8);
			AddBodyFace(-15,-8,	71,0,	30,50,	-2,5,  32,0,16,16,	0,1,8);
			AddBodyFace(-8,-8,	101,0,	24,50,	1,3,  32,0,16,16,	1,1,8);
			AddBodyFace(-8,-8,	101,0,	24,50,	1,3,  32,0,16,16,	1,1,8);
			AddBodyFace(-8,-8,	101,0,	24,50,	1,3,  32,0,16,16,	1,1,8);

			// From 260, the twelve rows of the block at 100 are repeated with the same numbers.
			// Only the last argument changes, to FUKITYPE_TITLE_GOUKAU.
			BodyFaceMax = 260;
			AddBodyFace(-4,7,	25,0,	25,25,	-3,0,	0,0,16,16,		0,1,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-4,8,	50,0,	25,25,	-3,1,	0,0,16,16,		0,1,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-4,7,	75,0,	25,25,	-2,1,	0,0,16,16,		0,1,FUKITYPE_TITLE_GOUKAU);

			AddBodyFace(-4,8,	25,25,	25,25,	0,0,	16,0,16,16,		1,2,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-3,8,	50,25,	25,25,	0,0,	16,0,16,16,		1,2,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-4,8,	75,25,	25,25,	0,1,	16,0,16,16,		1,2,FUKITYPE_TITLE_GOUKAU);

			AddBodyFace(-5,8,	25,50,	25,25,	0,0,	32,0,16,16,		1,3,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-6,8,	50,50,	25,25,	0,0,	32,0,16,16,		1,3,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-5,8,	75,50,	25,25,	0,1,	32,0,16,16,		1,3,FUKITYPE_TITLE_GOUKAU);

			AddBodyFace(-5,7,	25,75,	25,25,	3,0,	48,0,16,16,		0,4,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-5,8,	50,75,	25,25,	3,1,	48,0,16,16,		0,4,FUKITYPE_TITLE_GOUKAU);
			AddBodyFace(-5,7,	75,75,	25,25,	2,1,	48,0,16,16,		0,4,FUKITYPE_TITLE_GOUKAU);

			// The last sprite block, six entries from 280: three identical calls with third
			// argument 0, then three with 25.
			BodyFaceMax = 280;
			AddBodyFace(-4,-16,	0,0,	24,50,   0,0,  0,0,0,0,		0,1,9);
			AddBodyFace(-4,-16,	0,0,	24,50,	 0,0,  0,0,0,0,		0,1,9);
			AddBodyFace(-4,-16,	0,0,	24,50,   0,0,  0,0,0,0,		0,1,9);

			AddBodyFace(-4,-16,	25,0,	24,50,	 0,0,  0,0,0,0,		0,1,9);
			AddBodyFace(-4,-16,	25,0,	24,50,	 0,0,  0,0,0,0,		0,1,9);
			AddBodyFace(-4,-16,	25,0,	24,50,   0,0,  0,0,0,0,		0,1,9);

			//
			// マップ一覧
			//
			MapListMax = 0;
			// Each map writes its name and note at index MapListMax and then increments it. After
			// the five entries MapListMax is 5, so MapName and MapMemo need at least five slots.
			// Because the count is zeroed first, running this method again overwrites slots 0 to 4
			// instead of writing past them.
			MapName[MapListMax] = "ほがらかシティ";
			MapMemo[MapListMax] = "バランスの良い標準的なマップ";
			MapListMax++;

			MapName[MapListMax] = "リバーシティ";
			MapMemo[MapListMax] = "大運河沿いのリゾートマップ";
			MapListMax++;

			MapName[MapListMax] = "かるでらシティ";
			MapMemo[MapListMax] = "マグマ爆発で出来たクボ地農村";
			MapListMax++;

			MapName[MapListMax] = "じゃんぐる村";
			MapMemo[MapListMax] = "山間の密林 主な移動はﾍﾘｺﾌﾟﾀｰ";
			MapListMax++;

			MapName[MapListMax] = "ばいしこシティ";
			MapMemo[MapListMax] = "バイクが駆ける自然豊かな盆地";
			MapListMax++;

			// Only when MainMode is 1 does table setup lead straight into NewGameStart(0). For any
			// other value the method returns with the tables filled and nothing started. The call
			// sits last, so every table above is built before it runs.
			if(MainMode == 1){
				NewGameStart(0);
			}
			return;
		}
	}
}
