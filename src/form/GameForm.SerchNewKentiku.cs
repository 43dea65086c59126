
//==========================================================================
// ゲーム本体関数
// (MapCanvasで使用されている可変数があります。)
//==========================================================================

namespace form {
    public partial class GameForm : MyFormBase {

        // ------------------------------------------------------------
        // センモンを新しく探す
        // ------------------------------------------------------------
        //
        public static void SerchNewKentiku() {
            // Recomputes which building types can be researched, and which specialties each
            // finished building block holds. SerchNewKentiku first counts living people per job
            // point, explored buildings, specialties that have holders and staffed industries. It
            // then tests a fixed list of building ids against those counts and against town scale,
            // funds, research points and the day. Entries that pass are marked 2, or 3 for a later
            // group, and the ones marked 2 are flagged new and announced. SerchSenmon2 snapshots
            // BillSenmon and replaces it, scans 3x3 neighbourhoods around enabled bills for
            // specialty templates and calls SubInputSenmon on matching cells, then rebuilds
            // SenmonPointList, sets SenmonEnabled and raises notices. SerchNewKentiku reads
            // SenmonPointList, so its specialty thresholds reflect the last SerchSenmon2 run.
            int cnt;
            int i = 0;
            int i2 = 0;
            int count;      // 産業の有無を条件に入れてるセンモン数

            // A fresh int array is made on each call, so the head counts below start from zero and
            // never build up across calls. It is indexed by job point, not by job index.
            JobPointMax = new int[JobMem];
            //
            for (cnt = 0; cnt < HumanMax; cnt++) {
                // Only humans whose enabled flag is exactly 1 are counted. Each adds 1 to the job
                // point reached through its resident's job index, so two humans whose jobs share
                // one point give that point a count of 2.
                if (HumanEnabled[cnt] == 1) {
                    JobPointMax[JobPoint[ZyuminJobIndex[HumanZyumin[cnt]]]]++;
                }
            }
            // これまでに開拓確認した件数集計
            count = 0;
            // Counts buildings in mode 2 whose point has a positive KaishaPListMax. For example,
            // five such buildings give count = 5, which then feeds thresholds such as count >= 8
            // further down.
            for (cnt = 0; cnt < KentikuMax; cnt++) {
                if (KaishaPListMax[KentikuPoint[cnt]] > 0
                && KentikuMode[cnt] == 2) {
                    count++;
                }
            }
            //
            i = 0;      // 発見式
            i2 = 0;     // 発見された高校数
            // i2 becomes the number of specialties with a nonzero tally in SenmonPointList as last
            // built by SerchSenmon2. With 10 such specialties, the i2 >= 9 test below passes and
            // the i2 >= 14 test fails.
            for (cnt = 0; cnt < SenmonMax; cnt++) {
                if (SenmonPointList[cnt] > 0) {
                    i2++;
                }
            }
            int j = 0;      // 産業数
            // j counts job entries whose point is 5 or higher and has at least one counted human.
            // Jobs that share one point are each counted, so j can exceed the number of distinct
            // staffed points.
            for (cnt = 0; cnt < JobMax; cnt++) {
                if (JobPointMax[JobPoint[cnt]] > 0
                    && JobPoint[cnt] >= 5
                    ) {
                    j++;
                }
            }
            int w = 0;
            // newIndex records, in test order, the ids that passed with value 2. w is both its
            // fill count and the number used to choose the closing message.
            int[] newIndex = new int[KentikuEnabled.Length];
            sbyte enableValue;
            // Value 2 marks entries passed by the first group of tests. The later group writes 3
            // directly and never touches newIndex or w.
            enableValue = 2;
            i = 85;
            // Every test has the same shape: KenEnb(i) must return 1 and all extra thresholds must
            // hold. On success, the entry reached through KentikuPointIndex is set and the id
            // appended to newIndex. A failing test writes nothing, so a value set by an earlier
            // call is kept.
            if (KenEnb(i) == 1 && TownScale >= 3 && KaishaPListMax[67] >= 2) {
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 116;
            // All five conditions must hold together. The JobPointMax comparisons are strict, so a
            // count equal to the bound is not enough; for example, JobPointMax[17] must be 3 or
            // more.
            if (KenEnb(i) == 1 && TownScale >= 4
            && KaishaPListMax[71] >= 2
            && JobPointMax[21] > FUKITYPE_TITLE_GOUKAU                          // 料理人 x 10
            && JobPointMax[17] > 2                                              // factory worker x 3
            && JobPointMax[56] > 2) {                                           // 古紙回収 x 3
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 117;
            if (KenEnb(i) == 1 && TownScale >= 3 && JobPointMax[59] > 0) {      // 助産師
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 118;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // リンゴ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 103;
            // Uses j, the count of staffed job entries at point 5 or above, alongside town scale.
            // With j = 4 and TownScale = 2 this passes, and with j = 3 it fails.
            if (KenEnb(i) == 1 && TownScale >= 2 && j >= 4) {                   // 消防署
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 104;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // パン
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 83;
            if (KenEnb(i) == 1 && JobPointMax[15] > 0 && TownScale >= 3) {      // Laboratory
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 84;
            // i2 >= 29 needs at least 29 distinct specialties with holders, the highest
            // specialty-count threshold in the list.
            if (KenEnb(i) == 1 && TownScale >= 4 && i2 >= 29) {                 // 大学
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 86;
            // TownScale >= 5 is the only extra condition here, and it is the highest scale
            // threshold in the list.
            if (KenEnb(i) == 1 && TownScale >= 5) {                             // 商品工場
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 87;
            if (KenEnb(i) == 1 && TownScale >= 3 && i2 >= 9) {                  // 高校共学校
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 105;
            // KenkyuPoint[0] must reach 120 here, while the same slot gates id 73 further down at
            // only 50.
            if (KenEnb(i) == 1 && TownScale >= 1 && KenkyuPoint[0] >= 120) {    // 農家
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 107;
            if (KenEnb(i) == 1 && JobPointMax[16] > 0 && TownScale >= 2) {
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 109;
            if (KenEnb(i) == 1 && TownScale >= 2 && i2 >= 14) {                 // 小学校
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 108;
            if (KenEnb(i) == 1 && TownScale >= 4 && i2 >= 26) {                 // 総合病院
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 111;
            // This test and the next two use the explored-building count from the start of the
            // method, at thresholds 8, 4 and 6.
            if (KenEnb(i) == 1 && TownScale >= 1 && count >= 8) {               // 繁華街
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 112;
            // TownScale >= 0 holds for any non-negative scale, so the real gates here are count >=
            // 4 and TimeDay >= 21.
            if (KenEnb(i) == 1 && TownScale >= 0 && count >= 4 && TimeDay >= 21) {  // 古本屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 113;
            if (KenEnb(i) == 1 && TownScale >= 1 && count >= 6) {               // 飲み屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 114;
            if (KenEnb(i) == 1 && j >= 5 && TownScale >= 1) {                   // 飲み屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 102;
            // j >= 15 and, in the next test, j >= 25 are the largest staffed-industry thresholds.
            // With j = 20 the first passes and the second fails.
            if (KenEnb(i) == 1 && j >= 15 && TownScale >= 3) {                  // 商業地域
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 115;
            if (KenEnb(i) == 1 && j >= 25 && TownScale >= 3) {                  // 住宅地域
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 5;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // デカ電器屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 4;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // 電器屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 20;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // たばこ屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 18;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // 文房具店
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 34;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // 工房
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 44;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // 服屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 30;
            // Shikin is only compared here, never deducted; funds just have to be at least 1500
            // when this runs.
            if (KenEnb(i) == 1 && TownScale >= 1 && Shikin >= 1500) {           // 楽器店
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 24;
            // The bracketed group needs any one of its three job points staffed. JobPointMax[13]
            // and SenmonPointList[14] must both also be positive.
            if (KenEnb(i) == 1 && TownScale >= 2
            && (JobPointMax[43] > 0 || JobPointMax[14] > 0 || JobPointMax[11] > 0) // police officer / soldier / Engineer
            && JobPointMax[13] > 0  // police officer
            && SenmonPointList[14] > 0) {
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 29;
            if (KenEnb(i) == 1 && TownScale >= 3) {                             // 測量所
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 8;
            // There is no town-scale test here: once KenEnb(i) returns 1, any staffed job among
            // the three listed points is enough.
            if (KenEnb(i) == 1
            && (JobPointMax[15] > 0 || JobPointMax[21] > 0 || JobPointMax[38] > 0)) {
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 47;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // パチンコ店
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 43;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // ボルケ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 44;
            if (KenEnb(i) == 1 && TownScale >= 1 && Shikin >= 200) {            // ドル
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 45;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // アナグマ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 33;
            if (KenEnb(i) == 1 && TownScale >= 3 && Shikin >= 500) {            // ドズ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 6;
            // j >= 1 requires at least one staffed job entry at point 5 or above, in addition to
            // the scale and fund tests.
            if (KenEnb(i) == 1 && TownScale >= 1
            && j >= 1
            && Shikin >= 800
                ) {                                                             // 工場
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 31;
            if (KenEnb(i) == 1
            && (JobPointMax[17] > 0 || JobPointMax[16] > 0)) {
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 16;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // OXガソリンスタンド
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 21;
            // The bracketed condition is met when any one of the five job counts is positive. One
            // of those indexes is the constant FUKITYPE_TITLE_GOUKAU.
            if (KenEnb(i) == 1 && TownScale >= 2
            && (JobPointMax[12] > 0
                || JobPointMax[FUKITYPE_TITLE_GOUKAU] > 0
                || JobPointMax[11] > 0
                || JobPointMax[13] > 0
                || JobPointMax[18] > 0)) {                                      // EZイングデパート
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 11;
            // The brackets require j >= 2 together with job point 13 or 15 staffed. There is no
            // town-scale test.
            if (KenEnb(i) == 1 && ((JobPointMax[13] > 0 || JobPointMax[15] > 0) && j >= 2)) {   // gas station
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 17;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // 古本屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 13;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // ボランティア屋
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 35;
            if (KenEnb(i) == 1 && TownScale >= 2 && Shikin >= 400) {            // 自動販売機
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 26;
            if (KenEnb(i) == 1 && TownScale >= 2 && Shikin >= 400) {            // スーパー
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 27;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // コンビニ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 19;
            if (KenEnb(i) == 1 && Shikin >= 500 && TownScale >= 2
                && (JobPointMax[13] > 0		// 市民
                || JobPointMax[15] > 0		// １ねん
                || JobPointMax[11] > 0		// ２ねん
                || JobPointMax[12] > 0		// ３ねん
                )) {                                                             // レストラン
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 29;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // コインランドリー
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 37;
            if (KenEnb(i) == 1 && TownScale >= 3
            && (JobPointMax[18] > 0 || JobPointMax[21] > 0 || JobPointMax[22] > 0)) {
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            // The id comes from the constant PINCH_SACLE_PADDING rather than a literal, so
            // changing that constant moves this test to another building. The same constant is
            // also used as a job point in the id 48 test.
            i = PINCH_SACLE_PADDING;
            if (KenEnb(i) == 1 && TownScale >= 3
            && j >= 3
            && Shikin >= 700) {                        // デパート
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 41;
            // Needs any of job points 5 to 8 staffed, plus j >= 2, on top of TownScale >= 3.
            if (KenEnb(i) == 1 && TownScale >= 3
            && (JobPointMax[5] > 0
                    || JobPointMax[6] > 0
                    || JobPointMax[7] > 0
                    || JobPointMax[8] > 0)
                    && j >= 2) {                                                   // 牧場
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 36;
            if (KenEnb(i) == 1 && TownScale >= 3
            && j >= 4
            && Shikin >= 700) {                        // 美容院
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 46;
            if (KenEnb(i) == 1 && TownScale >= 3
            && j >= 7) {                        // オオ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 32;
            if (KenEnb(i) == 1 && TownScale >= 2
                && j >= 4
                && (JobPointMax[27] > 0
                || JobPointMax[28] > 0
                || JobPointMax[25] > 0
                || JobPointMax[26] > 0)
                && Shikin >= 800) {                 // 遊園地
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 42;
            if (KenEnb(i) == 1 && TownScale >= 2
            && j >= 6) {                                        // 動物園
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 64;
            // These sports tests combine three counts from the start of the method: town scale,
            // staffed job entries j and explored buildings count. For example, TownScale 1, j = 3
            // and count = 5 is the minimum that passes this one.
            if (KenEnb(i) == 1 && TownScale >= 1
            && j >= 3
            && count >= 5) {                                        // 野球場
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 65;
            if (KenEnb(i) == 1 && TownScale >= 2
            && j >= 5
            && count >= 7) {                                        // サッカーざ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 66;
            // Five conditions must all hold, including i2 >= 7 and a staffed job point 32. The
            // count threshold reuses the constant FUKITYPE_TITLE_GOUKAU.
            if (KenEnb(i) == 1 && TownScale >= 3
            && j >= 9
            && count >= FUKITYPE_TITLE_GOUKAU
            && i2 >= 7
            && JobPointMax[32] > 0                          // テニスコーチ
            ) {                                        // テニスコート
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 71;
            // The strictest test in this group: JobPointMax[32] > 4 needs five or more people at
            // that point, and JobPointMax[34] > 1 needs two or more.
            if (KenEnb(i) == 1 && TownScale >= 4
            && j >= 12
            && count >= 15
            && i2 >= 17
            && JobPointMax[32] > 4                          // テニスコーチ
            && JobPointMax[34] > 1                          // バスケコーチ
            && JobPointMax[38] > 0                          // 車フレーム技師
            ) {                                        // アイドルイベント
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 62;
            if (KenEnb(i) == 1 && TownScale >= 1
            && j >= 2
            && count >= 7) {                                        // 公園
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 78;
            if (KenEnb(i) == 1 && TownScale >= 2
            && j >= 5
            && count >= FUKITYPE_TITLE_GOUKAU) {                                        // 芸術館
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 48;
            // Besides the job and specialty checks, KenkyuPoint[0], [1] and [2] must each be at
            // least 150. A single slot at 149 blocks this entry.
            if (KenEnb(i) == 1 && TownScale >= 2
            && j >= 5
            && count >= 15
            && JobPointMax[PINCH_SACLE_PADDING] > 0                         // 器官学教授
            && JobPointMax[35] > 0                          // 心臓外科医
            && SenmonPointList[4] > 0                           // 獣銀
            && SenmonPointList[7] > 0                           // 車工学
            && KenkyuPoint[0] >= 150
            && KenkyuPoint[1] >= 150
            && KenkyuPoint[2] >= 150
            ) {                                        // 人造人間工場
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 49;
            if (KenEnb(i) == 1 && TownScale >= 2
            && j >= 5
            && count >= FUKITYPE_TITLE_GOUKAU
            && (JobPointMax[29] > 0 || JobPointMax[44] > 0)             // 法学教授 / 賀区
                ) {                                        // 弁護士
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 50;
            // Both SenmonPointList entries must be positive, and the index of the first is the
            // constant FUKITYPE_TITLE_GOUKAU.
            if (KenEnb(i) == 1 && TownScale >= 2
            && j >= 5
            && count >= FUKITYPE_TITLE_GOUKAU
            && (SenmonPointList[FUKITYPE_TITLE_GOUKAU] > 0 && SenmonPointList[6] > 0)
                ) {                                        // 行政知暗殺
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 63;
            if (KenEnb(i) == 1 && TownScale >= 3
            && j >= 5
            && count >= FUKITYPE_TITLE_GOUKAU
            && SenmonPointList[1] > 0               // 経済学
            && (JobPointMax[29] > 0 || JobPointMax[45] > 0)) {          // 法学教授 / ストリートアーチスト
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 70;
            if (KenEnb(i) == 1 && TownScale >= 1
            && j >= 5
            && count >= FUKITYPE_TITLE_GOUKAU
            && SenmonPointList[13] > 0              // 料理学
            && (JobPointMax[35] > 0 || JobPointMax[42] > 0)) {          // 心外 / レストランシェフ
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 73;
            if (KenEnb(i) == 1 && TownScale >= 0
            && KenkyuPoint[0] >= 50                          // 農産物
                ) {                                        // 醤油
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 74;
            if (KenEnb(i) == 1 && TownScale >= 0
            && KenkyuPoint[3] >= 50                          // 石油
                ) {                                        // 廃油
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 75;
            // With only TownScale >= 0 added, KenEnb(i) alone decides this entry and the next one.
            if (KenEnb(i) == 1 && TownScale >= 0
                ) {                                        // ボランティア
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 76;
            if (KenEnb(i) == 1 && TownScale >= 0
                ) {                                        // 防火研究
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            i = 82;
            // Any one of job points 11, 12 or 14 staffed is enough, with TownScale >= 1.
            if (KenEnb(i) == 1 && TownScale >= 1
            && (JobPointMax[11] > 0		// ２ねん
                || JobPointMax[12] > 0		// ３ねん
                || JobPointMax[14] > 0		// 軍
                )) {                                        // 兵器研究
                KentikuEnabled[KentikuPointIndex[i]] = enableValue;
                newIndex[w++] = i;
            }
            //
            // ここから横長の建物おけるようにするため、特た設定
            //
            i = 120;
            // From here on, results are written as 3 and not added to newIndex. These entries are
            // therefore neither flagged new nor counted in the closing message.
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // 体育館
                KentikuEnabled[KentikuPointIndex[i]] = 3;
            }
            i = 122;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // 学生寮
                KentikuEnabled[KentikuPointIndex[i]] = 3;
            }
            i = 123;
            if (KenEnb(i) == 1 && TownScale >= 3) {                             // 学生寮
                KentikuEnabled[KentikuPointIndex[i]] = 3;
            }
            i = 10;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // プール
                KentikuEnabled[KentikuPointIndex[i]] = 3;
            }
            i = 61;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // サーキット
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                // Some entries in this group also set KentikuBillMax to 5 alongside the value 3.
                KentikuBillMax[KentikuPointIndex[i]] = 5;
                Print("花咲く");
            }
            i = 12;
            if (KenEnb(i) == 1 && TownScale >= 4) {                             // トリム ?
                KentikuEnabled[KentikuPointIndex[i]] = 3;
            }
            i = 81;
            if (KenEnb(i) == 1 && TownScale >= 3) {                             // マラソン
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 61;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // サーキット
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 88;
            if (KenEnb(i) == 1 && TownScale >= 1) {                             // ゴミ処理場
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 89;
            if (KenEnb(i) == 1 && TownScale >= 2) {                             // ゴミ処理場
            }
            i = 90; // ドッグラン
            if (KenEnb(i) == 1 && TownScale >= 3) {
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 91; // スポーツ広場
            if (KenEnb(i) == 1 && TownScale >= 4) {
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 92; // 自由の広場
            if (KenEnb(i) == 1 && TownScale >= 2) {
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 93; // 憩いの公園
            if (KenEnb(i) == 1 && TownScale >= 1) {
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 94; // 国際空港
            if (KenEnb(i) == 1 && TownScale >= 3) {
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            i = 95; // 国際空港
            if (KenEnb(i) == 1 && TownScale >= 4) {
                KentikuEnabled[KentikuPointIndex[i]] = 3;
                KentikuBillMax[KentikuPointIndex[i]] = 5;
            }
            // Walks only the w ids that passed with value 2 in this call. Each one still holding 2
            // gets its KentikuHakkutuNew flag set to 1; flags set by earlier calls are not cleared
            // here.
            for (cnt = 0; cnt < w; cnt++) {
                if (KentikuEnabled[KentikuPointIndex[newIndex[cnt]]] == 2) {
                    KentikuHakkutuNew[KentikuPointIndex[newIndex[cnt]]] = 1;
                }
            }
            // w == 1 names the single building through LT, w >= 2 posts one generic message, and w
            // == 0 posts nothing. For example, three passing ids in one call give one generic
            // message, not three.
            if (w == 1) {
                AddMessage(0, -1, LT("<0>が研究可能になりました", LT(KentikuName[KentikuPointIndex[newIndex[0]]])));
            }
            else if (w >= 2) {
                AddMessage(0, -1, "研究可能な産業が増えました");
            }
        }

        // ------------------------------------------------------------
        // provide display about university
        // ------------------------------------------------------------
        public static void SerchSenmon2() {
            int cnt = 0;
            int cnt1 = 0;
            int sx;
            int sy;

            // bufSenmon keeps the pre-search BillSenmon rows, so the tally at the end can tell
            // which bill slots went from zero to set during this call.
            sbyte[][] bufSenmon;

            //中身全消去
            DebugCode = 40000;
            bufSenmon = java.util.JTool.MakeArray<sbyte[][]>(new int[] { BillMem, SenmonMem });
            // Only rows of bills whose BillEnabled is 1 are copied; rows of other bills stay as
            // created. The final tally skips those bills as well.
            for (cnt = 0; cnt < BillMax; cnt++) {
                // ビルが揃いきった
                if (BillEnabled[cnt] == 1) {
                    // Every row is copied using the length of BillSenmon[0] as its column count.
                    for (cnt1 = 0; cnt1 < BillSenmon[0].Length; cnt1++) {
                        bufSenmon[cnt][cnt1] = BillSenmon[cnt][cnt1];
                    }
                }
            }
            // BillSenmon is replaced only after the snapshot is taken. Swapping these two steps
            // would lose the previous values that the final comparison needs.
            BillSenmon = java.util.JTool.MakeArray<sbyte[][]>(new int[] { BillMem, SenmonMem });

            // サーチ
            DebugCode = 40010;
            // mapCheck marks cells already used as a search centre. A cell next to several enabled
            // bills is therefore evaluated only once per call.
            int[][] mapCheck = java.util.JTool.MakeArray<int[][]>(new int[] { MapMaxX, MapMaxY });
            DebugCode = 40020;
            // The bill loop uses its own counter cnt2, because cnt is reused by the slot loops
            // inside it.
            for (var cnt2 = 0; cnt2 < BillMax; cnt2++) {
                // ビルが揃いきった
                if (BillEnabled[cnt2] == 1) {
                    //
                    // サーチ開始点決定
                    //
                    DebugCode = 40030;
                    // Candidate centres are the bill's own cell and its eight neighbours. For
                    // example, a bill at (10,7) yields centres from (9,6) to (11,8).
                    for (int i = 0; i < 3; i++) {
                        for (int j = 0; j < 3; j++) {
                            sx = BillPointX[cnt2] - 1 + i;
                            sy = BillPointY[cnt2] - 1 + j;
                            DebugCode = 40040;
                            // A centre must lie at least two cells inside every map edge. This
                            // keeps the 3x3 window around it within indexes 1 to MapMax-2.
                            if (sx >= 2
                            && sy >= 2
                            && sx < MapMaxX - 2
                            && sy < MapMaxY - 2) {
                                if (mapCheck[sx][sy] == 0) { // わけわからんけど、オリジナル上チェックしてるからそうしておく
                                    mapCheck[sx][sy] = 1;
                                    //
                                    // 会社が揃いきってるビルを近くで取得
                                    //
                                    int[] bind = new int[KentikuMem];
                                    int ethicalCount = 0;
                                    int slopeCount = 0; // 凹凸
                                    int restaurantCount = 0; // レストラン
                                    int shopCount = 0;
                                    DebugCode = 40050;
                                    for (int k = 0; k < 3; k++) {
                                        for (int l = 0; l < 3; l++) {
                                            int zx = sx - 1 + k;
                                            int zy = sy - 1 + l;
                                            if (zx >= 2
                                            && zy >= 2
                                            && zx < MapMaxX - 2
                                            && zy < MapMaxY - 2) {
                                                // A height that is not a multiple of 20 counts as
                                                // uneven ground; for example, 40 is flat and 45
                                                // counts.
                                                if (MapTakasa[zx][zy] % 20 != 0) {
                                                    slopeCount++;
                                                }
                                                // MapIndex 2 cells add to restaurantCount. MapIndex
                                                // 3 cells hold in MapData an index into the bill
                                                // arrays.
                                                if (MapIndex[zx][zy] == 2) {
                                                    restaurantCount++;
                                                }
                                                else if (MapIndex[zx][zy] == 3) {
                                                    // Only buildings whose BillKouzi is 0 are counted.
                                                    // Any other value leaves the cell out of bind,
                                                    // ethicalCount and shopCount.
                                                    if (BillKouzi[MapData[zx][zy]] == 0) {
                                                        bind[KentikuPoint[BillKentiku[MapData[zx][zy]]]]++;
                                                        // ethicalCount counts mode-5 buildings and is shared
                                                        // by every mode-5 slot below, whichever building
                                                        // that slot names.
                                                        if (KentikuMode[BillKentiku[MapData[zx][zy]]] == 5) {
                                                            ethicalCount++;
                                                        }
                                                        shopCount++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    //
                                    // テンプレートチェック
                                    //
                                    DebugCode = 40080;
                                    // At least two counted buildings must stand in the window
                                    // before any template is tried. With only one, the specialty
                                    // loop is skipped for this centre.
                                    if (shopCount >= 2) {
                                        for (int i2 = 0; i2 < SenmonMax; i2++) {
                                            // requireSlot holds one flag per template slot,
                                            // starting at 0. A slot counts as met only when a
                                            // branch below sets its flag to 1.
                                            int[] requireSlot = new int[4];
                                            // The template index i2 and its specialty id
                                            // SenmonPoint[i2] differ. The special cases below,
                                            // such as 28 and 8, compare the specialty id.
                                            var SenmonPoint_local_2 = SenmonPoint[i2];
                                            //
                                            // スロット充足チェック
                                            //
                                            for (cnt = 0; cnt < 4; cnt++) {
                                                // A slot id of 0 means the template names no
                                                // building there, so that slot stays unmet. As a
                                                // result, a template whose slots 2 and 3 are both 0
                                                // can never pass the check further down.
                                                if (SenmonKentikuP[i2][cnt] == 0) {
                                                    // 産業無し
                                                    requireSlot[cnt] = 0;
                                                    continue;
                                                }
                                                // The branches test the slot building's mode first
                                                // and its point only afterwards. A mode-2 or mode-5
                                                // slot therefore always uses the mode rule, even
                                                // when its point matches a later branch.
                                                var KentikuPointIndex_data_itemMode = KentikuMode[KentikuPointIndex[SenmonKentikuP[i2][cnt]]];
                                                var kentikuPoint_data_index = KentikuPoint[KentikuPointIndex[SenmonKentikuP[i2][cnt]]];
                                                var bind_index = bind[SenmonKentikuP[i2][cnt]];
                                                //
                                                // Residential area
                                                //
                                                if (KentikuPointIndex_data_itemMode == 2) {
                                                    // Specialty 28 needs at least two point-108
                                                    // buildings and at least three from points 108 and
                                                    // 109 together: 2+1 or 3+0 pass, while 1+2 fails.
                                                    if (SenmonPoint_local_2 == 28) {
                                                        // 文明国土学
                                                        if (bind[108] >= 2
                                                        && bind[108] + bind[109] >= 3) {	// オアゾ 2つと、、
                                                            requireSlot[cnt] = 1;
                                                        }
                                                    }
                                                    else {
                                                        // Any other specialty needs at least one building of
                                                        // the slot's own point in the window.
                                                        if (bind_index > 0) {
                                                            requireSlot[cnt] = 1;
                                                        }
                                                    }
                                                    //
                                                    // shop
                                                    //
                                                }
                                                else if (KentikuPointIndex_data_itemMode == 5) {
                                                    if (ethicalCount > 0) {
                                                        requireSlot[cnt] = 1;
                                                    }
                                                    //
                                                    // restaurant
                                                    //
                                                }
                                                else if (kentikuPoint_data_index == 12) {
                                                    // A point-12 slot is met by any MapIndex 2 cell in
                                                    // the window, not through bind.
                                                    if (restaurantCount > 0) {
                                                        requireSlot[cnt] = 1;
                                                    }
                                                    //
                                                    // Mechanical
                                                    //
                                                }
                                                else if (kentikuPoint_data_index == 7) {
                                                    //
                                                    // 車工学
                                                    //
                                                    if (SenmonPoint_local_2 == 8) {
                                                        // Specialty 8 needs two buildings across points 7
                                                        // and 67, for example one of each or two of point 7.
                                                        // Other specialties accept one of either.
                                                        if (bind[7] + bind[67] >= 2) {
                                                            requireSlot[cnt] = 1;
                                                        }
                                                    }
                                                    else {
                                                        if (bind[7] > 0 || bind[67] > 0) {
                                                            requireSlot[cnt] = 1;
                                                        }
                                                    }
                                                    //
                                                    // Culture
                                                    //
                                                }
                                                else if (kentikuPoint_data_index == 38) {
                                                    // A point-38 slot accepts a building of point 38, 72
                                                    // or 110.
                                                    if (bind[38] > 0
                                                    || bind[72] > 0
                                                    || bind[110] > 0) {
                                                        requireSlot[cnt] = 1;
                                                    }
                                                    //
                                                    // food
                                                    //
                                                }
                                                else if (kentikuPoint_data_index == 14) {
                                                    // A point-14 slot depends only on uneven ground in
                                                    // the window, not on any building.
                                                    if (slopeCount > 0) {
                                                        requireSlot[cnt] = 1;
                                                    }
                                                    //
                                                    // Medical
                                                    //
                                                }
                                                else if (kentikuPoint_data_index == 9) {
                                                    if (bind[9] > 0) {
                                                        requireSlot[cnt] = 1;
                                                    }
                                                    //
                                                    // food production
                                                    //
                                                }
                                                else if (kentikuPoint_data_index == 67) {
                                                    if (bind[67] > 0) {
                                                        requireSlot[cnt] = 1;
                                                    }
                                                    //
                                                    // facory（自動車会等）
                                                    //
                                                }
                                                else {
                                                    // Remaining slots are met only when their mode is 1
                                                    // and the window holds a building of that point. Any
                                                    // other mode leaves the slot unmet.
                                                    if (KentikuPointIndex_data_itemMode == 1) {
                                                        if (bind_index > 0) {
                                                            requireSlot[cnt] = 1;
                                                        }
                                                    }
                                                }
                                            }
                                            //
                                            // 第2から4が揃ってますでok?
                                            //
                                            DebugCode = 40090;
                                            // Slots 0 and 1 are both required, while slots 2 and 3
                                            // are alternatives. For example, flags 1,1,0,1 pass
                                            // and 1,0,1,1 fail.
                                            if (requireSlot[0] == 1
                                            && requireSlot[1] == 1
                                            && (requireSlot[2] == 1 || requireSlot[3] == 1)) {
                                                // On a match, the same 3x3 window is walked again.
                                                // It stays within 1 to MapMax-2 for the same reason
                                                // as the search window.
                                                for (int k = 0; k < 3; k++) {
                                                    for (int l = 0; l < 3; l++) {
                                                        int zx = sx - 1 + k;
                                                        int zy = sy - 1 + l;
                                                        for (cnt = 0; cnt < 4; cnt++) {
                                                            // Each non-empty slot is tried against each cell, so
                                                            // a cell matching more than one slot receives
                                                            // SubInputSenmon once per matching slot.
                                                            if (SenmonKentikuP[i2][cnt] > 0) {
                                                                if (MapIndex[zx][zy] == 3) {
                                                                    var KentikuPointIndex_local = KentikuPointIndex[SenmonKentikuP[i2][cnt]];
                                                                    // Only slots whose building mode is 2 or 3 mark
                                                                    // cells. Slots of any other mode only help the
                                                                    // template pass.
                                                                    if (KentikuMode[KentikuPointIndex_local] == 2 || KentikuMode[KentikuPointIndex_local] == 3) {
                                                                        // A slot naming point 7 marks every mode-3 building
                                                                        // in the window, whatever its point; other slots
                                                                        // mark only buildings whose point equals the slot
                                                                        // id. Unlike the counting pass, BillKouzi is not
                                                                        // checked here.
                                                                        if (SenmonKentikuP[i2][cnt] == 7) {
                                                                            if (KentikuMode[BillKentiku[MapData[zx][zy]]] == 3) {
                                                                                SubInputSenmon(zx, zy, SenmonPoint_local_2);
                                                                            }
                                                                        }
                                                                        else if (SenmonKentikuP[i2][cnt] == KentikuPoint[BillKentiku[MapData[zx][zy]]]) {
                                                                            SubInputSenmon(zx, zy, SenmonPoint_local_2);
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            //
            // 高校実績集計
            //
            DebugCode = 40100;
            // SenmonPointList is rebuilt from zero on each call. SerchNewKentiku reads it through
            // i2 and through direct index lookups.
            SenmonPointList = new int[SenmonMem];
            for (cnt = 0; cnt < BillMax; cnt++) {
                // 高校全体に対する実績なので、実績がついた建物に対して見落とし別途チェック
                if (BillEnabled[cnt] == 1) {
                    for (cnt1 = 0; cnt1 < BillSenmon[0].Length; cnt1++) {
                        // True only when the snapshot held 0 and the rebuilt value is positive,
                        // meaning the bill gained this entry during this call. Entries the bill
                        // already had raise nothing.
                        if (bufSenmon[cnt][cnt1] == 0 && bufSenmon[cnt][cnt1] < BillSenmon[cnt][cnt1]) {	// まだない時
                            // HelpTalk[3] limits AddEvent(11, 0, 0) to the first such gain, since
                            // the flag is set to 1 here and never cleared in this code.
                            if (HelpTalk[3] == 0) {
                                HelpTalk[3] = 1;
                                AddEvent(11, 0, 0);
                            }
                            // A positive first timer on the bill's object is reset to 0 before
                            // CallFuki is called for that object.
                            if (ObjecFukidasiTime[BillObjec[cnt]][0] > 0) {
                                ObjecFukidasiTime[BillObjec[cnt]][0] = 0;
                            }
                            CallFuki(3, 1, 1, 50, BillObjec[cnt]);
                        }
                        // Each enabled bill holding an entry adds 1 to that specialty's tally. For
                        // example, three bills with column cnt1 set give
                        // SenmonPointList[SenmonPoint[cnt1]] = 3.
                        if (BillSenmon[cnt][cnt1] > 0) {
                            SenmonPointList[SenmonPoint[cnt1]]++;
                            // SenmonEnabled is only ever set to 1 here, so a specialty stays
                            // enabled even after its last holder loses it.
                            SenmonEnabled[SenmonIndexPoint[SenmonPoint[cnt1]]] = 1;
                        }
                    }
                }
            }
            DebugCode = 40200;
        }
    }
}
