/*
 * Draws the content of a sub-window, branching on type_. The cloth branch draws a paged grid of
 * Cloth cells with a detail panel for the selected one; in coordinate mode that panel shows four
 * stat gauges against a target. The other branches draw a clerk's details (a stats page, then
 * talent pages), a clerk with a single action button, a dismissal prompt with two buttons, and a
 * per-floor clerk list with three column pages; any other type_ goes to Draw3. Each branch draws
 * its window and box first, then its content, and calls GameView.AddTouch in the same pass, so
 * touch areas match this frame's layout. Larger fonts set for headings are put back with
 * apdat_.SetFontSizeToSmall.
 */
using System;
using java.lang;
using java.util;
using kairo.unity.ui;
using kairo.unity.util;
using kairo.unity.surface;
using kairo.unity;
using fukuya.data;
using fukuya.main;
using game;
using surface;
namespace form {
	public partial class SubForm : MyFormBase {
		/// <summary>
		/// Paints one frame for the current type_ and does not change any state except errLine_ and
		/// the Graphics font, colour and clip. errLine_ is set before each step, so after a failure
		/// its last value shows how far the cloth grid got. Branches read page_, select_, select2_,
		/// selHuman_, floor_ and the frame_ and frame2_ counters, and they expect these to be in
		/// range for the lists they index.
		/// </summary>
		private void Draw2(Graphics g){
			Font font=g.GetFont(null);
			// The five cloth-related types share one grid layout; only the title and the detail
			// panel differ between them.
			if (type_==12||type_==TYPE_COORDINATE_CLOTH
				||type_==TYPE_CLOTH_ITEM||type_==TYPE_CLOTH_LIST
				||type_==TYPE_CHANGE_CLOTH){
				errLine_=20000;
				string title;
				if (type_==12||type_==TYPE_CHANGE_CLOTH){
					errLine_=20010;
					// With no selected chip, or a chip without a model, the method returns before
					// the window is drawn, so nothing is drawn for this type in that frame.
					if (apdat_.selChip_==null){
						return;
					}
					if (apdat_.selChip_.model_==null){
						return;
					}
					title=StringUtil.Replace(LT("<0>に置く洋服"),apdat_.selChip_.model_.name_);
					errLine_=20020;
				}
				else if (type_==TYPE_CLOTH_ITEM){
					title=StringUtil.Replace(LT("<0>を使う洋服"),item_.name_);
				}
				else if (type_==TYPE_CLOTH_LIST){
					title=LT("洋服一覧");
				}
				else {
					title=LT("衣類の選択");
				}
				errLine_=20030;
				// A page counter is added only when there is more than one page. For example,
				// page_ 1 of 3 pages adds " 2/3" to the title.
				if (clothes_.Length>1){
					title=title+" "+(page_+1)+"/"+clothes_.Length;
				}
				errLine_=20040;
				apdat_.DrawWindow(g,220,180,25,title,120,11);
				apdat_.DrawBox(g,19,TYPE_NEW_CONTRACT,221,219);
				errLine_=20050;
				// The arrows drift by frame_%20/5, a step from 0 to 3 that repeats every 20
				// frames. The left arrow moves left as the step grows and the right arrow moves
				// right. The English layout uses different positions.
				if (clothes_.Length>1){
					if (Language.Japanese()){
						GameView.AddTouch(g,1,TYPE_MAKER_RANKING-frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],3,16);
						GameView.AddTouch(g,1,193+frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],1,18);
					}
					else {
						GameView.AddTouch(g,1,23-frame_%20/5,TYPE_TALENT_LITT_ITEM,apdat_.resCom_.seb[4],3,16);
						GameView.AddTouch(g,1,214+frame_%20/5,TYPE_TALENT_LITT_ITEM,apdat_.resCom_.seb[4],1,18);
					}
				}
				errLine_=20060;
				int grayColor=Graphics.GetColorOfRGB(232,232,232);
				int blueColor=Graphics.GetColorOfRGB(243,249,255);
				int yellowColor=Graphics.GetColorOfRGB(255,241,216);
				int whiteBlueColor=Graphics.GetColorOfRGB(217,224,255);
				int color3_=Graphics.GetColorOfRGB(104,255,TYPE_CHANGE_JOB);
				int color4_=Graphics.GetColorOfRGB(TYPE_RANKING_CONFIRM,189,0);
				errLine_=20070;
				// Coordinate mode draws its own parameter background. The other modes draw four
				// labelled cells, each with a coloured value area beside it, in two rows of two.
				if (type_==TYPE_COORDINATE_CLOTH){
					DrawParametersBack(g,24,179);
				}
				else {
					g.SetColor(yellowColor);
					g.FillRect(23,180+1,37,16);
					g.FillRect(23,196+1,37,16);
					g.FillRect(120,180+1,37,16);
					g.FillRect(120,196+1,37,16);
					g.SetColor(whiteBlueColor);
					g.FillRect(61,180+1,59,16);
					g.FillRect(61,196+1,59,16);
					g.FillRect(158,180+1,57,16);
					g.FillRect(158,196+1,57,16);
					g.FillRect(22,160+1,195,1);
					g.SetColor(blueColor);
					g.DrawRect(23,181,37,16);
					g.DrawRect(23,197,37,16);
					g.DrawRect(120,181,37,16);
					g.DrawRect(120,197,37,16);
					g.SetColor(grayColor);
					g.DrawRect(61,181,57,16);
					g.DrawRect(61,197,57,16);
					g.DrawRect(158,181,57,16);
					g.DrawRect(158,197,57,16);
					// The smaller font is pushed only in the non-Japanese style and popped under
					// the same condition, so each push is matched by one pop.
					bool jp=AppData.IsJapaneseStyle();
					if (!jp){
						g.PushFont(9);
					}
					TextLayout.Draw(g,"単価",24,181,36,16,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
					TextLayout.Draw(g,"集客",24,197,36,16,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
					TextLayout.Draw(g,"仕入",121,181,36,16,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
					TextLayout.Draw(g,"売行",121,197,36,16,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
					if (!jp){
						g.PopFont();
					}
				}
				errLine_=20080;
				int x2=0;
				int y2=0;
				errLine_=20090;
				// Rows and columns come from the current page of clothes_. The index formula
				// assumes 7 cells per row and 21 per page: page_ 1, row 2, column 3 gives
				// 21+14+3=38.
				for (int yi=0;yi<clothes_[page_].Length;yi++){
					errLine_=20100;
					for (int xi=0;xi<clothes_[page_][yi].Length;xi++){
						errLine_=20110;
						int index=page_*21+yi*7+xi;
						// Once index reaches the length of apdat_.clothes_, the rest of that row
						// is skipped. The outer loop still moves on to the next row.
						if (!(index<apdat_.clothes_.Length)){
							break;
						}
						errLine_=20120;
						// Cells sit on a 26-pixel grid. The named constants here are used only as
						// the pixel origin of the grid.
						y2=TYPE_CLOTH_MENU+26*yi;
						x2=TYPE_BUILD_RACK+26*xi;
						Cloth cloth=clothes_[page_][yi][xi];
						// Empty slots draw nothing and get no touch area.
						if (cloth==null){
							continue;
						}
						errLine_=20130;
						// Only the selected cell fills the detail panel. A cell counts as
						// available when its refCount_ is positive in coordinate mode, or when it
						// is visible_ in the other modes.
						if (yi==selectYi_&&xi==selectXi_){
							errLine_=20140;
							if ((type_==TYPE_COORDINATE_CLOTH&&cloth.refCount_>0)
								||(type_!=TYPE_COORDINATE_CLOTH&&cloth.visible_)){
								errLine_=20150;
								apdat_.resCom_.seb[TYPE_FORECAST].DrawFrame(g,x2-1,y2,apdat_.resCom_.img,0,-1);
								errLine_=20160;
								g.SetColor(AppData.COLOR_TEXT_BLACK);
								if (cloth!=null){
									errLine_=20170;
									// Outside Japanese, the cloth name is drawn at size 11.
									// SetFontSizeToSmall then puts the small font back for the
									// rows that follow.
									if (!Language.Japanese()){
										font=g.GetFont(null);
										font.SetSize(11,true);
										g.SetFont(font);
									}
									g.DrawString(cloth.name_,120,146+0+1,2);
									apdat_.SetFontSizeToSmall(g);
									errLine_=20180;
									// The badge is shown when either the cloth's own state_ or its
									// maker's state_ is 1.
									if (cloth.state_==1||cloth.maker_.state_==1){
										apdat_.resCom_.seb[0].DrawFrame(g,0+30,146+0,apdat_.resCom_.img,0,-1);
									}
									errLine_=20190;
									apdat_.resCom_.seb[TYPE_TROPHY_LIST].DrawFrame(g,0+173,146+0,apdat_.resCom_.img,0,-1);
									// Levels of 5 or more show a single sprite instead of the
									// number.
									if (cloth.lv_>=5){
										apdat_.resCom_.seb[TYPE_REINFORCEMENT_RACK].DrawFrame(g,0+191,146+1,apdat_.resCom_.img,0,-1);
									}
									else {
										AppData.DrawNumImage(g,apdat_.resNum_,8,int.MaxValue,cloth.lv_,int.MaxValue,0+205,146+0,0,4);
									}
									errLine_=20200;
									if (type_==TYPE_COORDINATE_CLOTH){
										errLine_=20210;
										// The four stats are computed for this cloth, adjusted by
										// gender and by cloth_, and clamped at zero before they
										// are drawn as bars.
										int casual=cloth.GetCasual(true);
										int smart=cloth.GetGrade(true);
										int cool=cloth.GetDandy(true);
										int cute=cloth.GetSexy(true);
										bool flag=false;
										// idx picks the other of the two coordinate slots:
										// select2_ 0 gives 3%2=1, and select2_ 1 gives 4%2=0.
										int idx=(select2_+1+2)%2;
										if (coordinateClothes_[idx]!=null){
											if (coordinateClothes_[idx].coordinateType_==cloth.coordinateType_){
												flag=true;
											}
										}
										// Gender 2 fits any character. A cloth of the other gender
										// turns its stats negative. For example, casual 4 becomes
										// -4.
										if (cloth.gender_!=2&&chara_.gender_!=cloth.gender_){
											casual*=-1;
											smart*=-1;
											cool*=-1;
											cute*=-1;
										}
										// cloth_'s stats are subtracted when cloth_ is of the
										// other gender, or when the other slot already holds the
										// same coordinateType_ as this cloth. Otherwise they are
										// added. Continuing the example, -4 plus cloth_'s casual 3
										// gives -1.
										if (cloth_!=null){
											if ((cloth_.gender_!=2&&chara_.gender_!=cloth_.gender_)||flag){
												casual-=cloth_.GetCasual(true);
												smart-=cloth_.GetGrade(true);
												cool-=cloth_.GetDandy(true);
												cute-=cloth_.GetSexy(true);
											}
											else {
												casual+=cloth_.GetCasual(true);
												smart+=cloth_.GetGrade(true);
												cool+=cloth_.GetDandy(true);
												cute+=cloth_.GetSexy(true);
											}
										}
										// Negative totals are clamped to 0 so that no bar is drawn
										// with negative length. The -1 from the example is drawn
										// as 0.
										if (casual<0){
											casual=0;
										}
										if (smart<0){
											smart=0;
										}
										if (cool<0){
											cool=0;
										}
										if (cute<0){
											cute=0;
										}
										DrawParametersBack(g,24,179);
										apdat_.resCom_.DrawSeb(g,82,181,122,0);
										apdat_.resCom_.DrawSeb(g,178,181,122,0);
										apdat_.resCom_.DrawSeb(g,82,200,122,0);
										apdat_.resCom_.DrawSeb(g,178,200,122,0);
										// Frame 2 marks a stat below the coordinate_ target and
										// frame 1 marks a stat at or above it. The bar fills
										// value*1000/20 per mille, so a value of 5 fills 250 of
										// 1000.
										int img=1;
										if (casual<coordinate_.casual_){
											img=2;
										}
										apdat_.DrawSeb(g,82,181,apdat_.resCom_.seb[122],apdat_.resCom_.img,img,casual*1000/20,1000);
										// The thin marker shows the target's position. The target
										// is scaled to per mille, clamped to 0..1000, and mapped
										// across the bar width from x 84. A target of 10 gives
										// 500, which puts the marker halfway along the bar.
										int mx=AppData.Clamp(coordinate_.casual_*1000/20,0,1000);
										mx=84+TYPE_BUILD_RACK*mx/1000;
										g.SetColor(color4_);
										g.FillRect(mx,183,1,10);
										img=1;
										if (smart<coordinate_.grade_){
											img=2;
										}
										apdat_.DrawSeb(g,178,181,apdat_.resCom_.seb[122],apdat_.resCom_.img,img,smart*1000/20,1000);
										mx=AppData.Clamp(coordinate_.grade_*1000/20,0,1000);
										mx=180+TYPE_BUILD_RACK*mx/1000;
										g.SetColor(color4_);
										g.FillRect(mx,183,1,10);
										img=1;
										if (cool<coordinate_.dandy_){
											img=2;
										}
										apdat_.DrawSeb(g,82,200,apdat_.resCom_.seb[122],apdat_.resCom_.img,img,cool*1000/20,1000);
										mx=AppData.Clamp(coordinate_.dandy_*1000/20,0,1000);
										mx=84+TYPE_BUILD_RACK*mx/1000;
										g.SetColor(color4_);
										g.FillRect(mx,202,1,10);
										img=1;
										if (cute<coordinate_.sexy_){
											img=2;
										}
										apdat_.DrawSeb(g,178,200,apdat_.resCom_.seb[122],apdat_.resCom_.img,img,cute*1000/20,1000);
										mx=AppData.Clamp(coordinate_.sexy_*1000/20,0,1000);
										mx=180+TYPE_BUILD_RACK*mx/1000;
										g.SetColor(color4_);
										g.FillRect(mx,202,1,10);
										errLine_=20220;
									}
									else {
										errLine_=20230;
										// The gauges use each cloth's minimum price, popularity
										// and appeal. Each gauge's width is scaled against its own
										// cap: 15000 for price, 4000 for prime cost, 200 for the
										// other two.
										int pri=cloth.GetPriceMin();
										int rank=apdat_.GetClothPriceRank(pri);
										int w2=0;
										w2=apdat_.GetRankGaugeWidth(pri,15000,TYPE_CHANGE_JOB);
										g.SetColor(color3_);
										g.FillRect(61,182,w2,15);
										errLine_=20240;
										apdat_.resCom_.seb[109].DrawFrame(g,82,184,apdat_.resCom_.img,rank,-1);
										errLine_=20250;
										// The prime-cost gauge uses the reversed width helper. Its
										// rank picks a text label, while the other three ranks
										// pick a sprite frame.
										rank=apdat_.GetClothPrimeCostRank(cloth.GetPrimeCost());
										w2=apdat_.GetRankGaugeWidthRev(cloth.GetPrimeCost(),4000,TYPE_CHANGE_JOB);
										g.SetColor(color3_);
										g.FillRect(61+98,182,w2,15);
										errLine_=20260;
										g.SetColor(AppData.COLOR_TEXT_BLACK);
										g.DrawString(AppData.RANK_GRADE_PRIMECOST_TEXT[rank],140+48,182+2,2);
										errLine_=20270;
										int c=cloth.GetPopularityMin();
										rank=apdat_.GetClothRank(c);
										w2=apdat_.GetRankGaugeWidth(c,200,TYPE_CHANGE_JOB);
										g.SetColor(color3_);
										g.FillRect(61,198,w2,15);
										errLine_=20280;
										apdat_.resCom_.seb[109].DrawFrame(g,82,200,apdat_.resCom_.img,rank,-1);
										errLine_=20290;
										int a=cloth.GetAppealMin();
										rank=apdat_.GetClothRank(a);
										w2=apdat_.GetRankGaugeWidth(a,200,TYPE_CHANGE_JOB);
										g.SetColor(color3_);
										g.FillRect(61+98,198,w2,15);
										errLine_=20300;
										apdat_.resCom_.seb[109].DrawFrame(g,180,200,apdat_.resCom_.img,rank,-1);
										errLine_=20310;
									}
								}
								errLine_=20320;
								// The maker icon, the maker name and a gender label are drawn for
								// any available selected cloth. The label is chosen by gender_ 0,
								// gender_ 1, or any other value.
								apdat_.resCom_.seb[104].DrawFrame(g,26,163,apdat_.resCom_.img,cloth.maker_.icon_,-1);
								errLine_=20330;
								string s;
								if (cloth.gender_==0){
									s="男性専用";
								}
								else if (cloth.gender_==1){
									s="女性専用";
								}
								else {
									s="男女共用";
								}
								errLine_=20340;
								g.SetColor(AppData.COLOR_TEXT_BLACK);
								g.DrawString(cloth.maker_.name_,44,163+2,1);
								if (Language.Japanese()){
									g.DrawString(s,163,163+2,1);
								}
								else {
									g.DrawString(s,160,163+2,1);
								}
								errLine_=20350;
								if (type_!=TYPE_COORDINATE_CLOTH){
									if (!cloth.IsManufacturing()){
										g.SetColor(AppData.COLOR_TEXT_RED);
									}
								}
								errLine_=20360;
							}
							else {
								errLine_=20370;
								// A selected cloth that is not available uses frame 2 and skips
								// the detail panel. It still gets the cursor below.
								apdat_.resCom_.seb[TYPE_FORECAST].DrawFrame(g,x2-1,y2,apdat_.resCom_.img,2,-1);
								errLine_=20380;
							}
							errLine_=20390;
							// The cursor sprite is drawn below and to the left of the selected
							// cell, whether or not the cloth is available.
							apdat_.resCom_.seb[7].Draw(g,x2-5,y2+12+1,apdat_.resCom_.img,-1);
							errLine_=20400;
						}
						else {
							errLine_=20410;
							// Cells that are not selected use frame 1 when available and frame 2
							// when not, which matches the test used for the selected cell.
							if ((type_==TYPE_COORDINATE_CLOTH&&cloth.refCount_>0)
								||(type_!=TYPE_COORDINATE_CLOTH&&cloth.visible_)){
								apdat_.resCom_.seb[TYPE_FORECAST].DrawFrame(g,x2,y2,apdat_.resCom_.img,1,-1);
							}
							else {
								apdat_.resCom_.seb[TYPE_FORECAST].DrawFrame(g,x2-1,y2,apdat_.resCom_.img,2,-1);
							}
							errLine_=20420;
						}
						errLine_=20430;
						// The cloth icon needs visible_, and in coordinate mode also a positive
						// refCount_. Outside coordinate mode, a refCount_ of zero adds an overlay
						// frame.
						if (cloth.visible_){
							errLine_=20440;
							if ((type_==TYPE_COORDINATE_CLOTH&&cloth.refCount_>0)
								||(type_!=TYPE_COORDINATE_CLOTH&&cloth.visible_)){
								apdat_.resCom_.seb[23].DrawFrame(g,x2+4,y2+6,apdat_.resCom_.img,cloth.icon_,-1);
							}
							errLine_=20450;
							if (type_!=TYPE_COORDINATE_CLOTH&&cloth.refCount_==0){
								apdat_.resCom_.seb[TYPE_CHANGE_CLOTH].DrawFrame(g,x2+1,y2,apdat_.resCom_.img,0,-1);
							}
							errLine_=20460;
						}
						// Each cell's touch area carries the cloth's id_ in the low bits under
						// 0x20000, not its position in the grid.
						GameView.AddTouch(g,3,x2,y2,26,26,0x20000|cloth.id_,TouchOption.Create(16));
						errLine_=20470;
					}
					errLine_=20480;
				}
				errLine_=20490;
			}
			else if (type_==14){
				string title;
				// The page counter here is the selected clerk's position in humans_ plus one, out
				// of the size of humans_. The arrows use the same animation as the cloth grid.
				int clerkIndex=humans_.IndexOf(selHuman_);
				title=LT("店員情報");
				if (humans_.Size()>1){
					title=title+" "+(clerkIndex+1)+"/"+humans_.Size();
				}
				apdat_.DrawWindow(g,220,180,25,title);
				apdat_.DrawBox(g,18,78,220,199);
				if (humans_.Size()>1){
					GameView.AddTouch(g,1,TYPE_MAKER_RANKING-frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],3,16);
					GameView.AddTouch(g,1,193+frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],1,18);
				}
				// The touch option gets 3 when the clerk has more than ten talents and 2
				// otherwise. This matches the talent pages below, which hold ten entries each.
				int attachI=selHuman_.chara_.talents_.Size()>10?3:2;
				GameView.AddTouch(g,12,223,77,3,123,0xC0000,TouchOption.Create(new int[]{attachI,1}));
				Human clerk=selHuman_;
				Character cr=clerk.chara_;
				// The full-size figure is clipped to a 52-pixel band from y 25, so only its upper
				// part shows behind the name.
				g.ClipRect(0,25,GameForm.VIEW_W,52,true);
				clerk.DrawWait(g,TYPE_NEW_CLOTH,88,clerk.bodyLower_,clerk.bodyUpper_,clerk.head_,-1,1,1,0);
				g.PopClip();
				font=g.GetFont(null);
				font.SetSize(12,true);
				g.SetFont(font);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(cr.GetFullName(),95,63+1+0,2);
				apdat_.SetFontSizeToSmall(g);
				apdat_.resCom_.seb[TYPE_TROPHY_LIST].DrawFrame(g,164,65,apdat_.resCom_.img,0,-1);
				AppData.DrawNumImage(g,apdat_.resNum_,1,int.MaxValue,cr.GetLevel(),int.MaxValue,198,TYPE_CLOTH_LIST,0,4);
				// Page 0 shows salary, floor, talent count, four stat gauges, affection hearts and
				// three action rows. Pages 1 and up list talents.
				if (page_==0){
					int cl=Graphics.GetColorOfRGB(213,175,125);
					g.SetColor(cl);
					g.FillRect(25,82,80,40);
					g.ClipRect(25+1,82+1,78,37,true);
					apdat_.resCom_.seb[TYPE_CLOTH_MENU].DrawFrame(g,25+1,72,apdat_.resCom_.img,0,-1);
					g.PopClip();
					selHuman_.DrawWait(g,TYPE_CLOTH_LIST,117,clerk.bodyLower_,clerk.bodyUpper_,clerk.head_,-1,1,1,0);
					font=g.GetFont(null);
					font.SetSize(12,true);
					g.SetFont(font);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					g.DrawString("月給",119,90,1);
					g.DrawString("担当",119,108,1);
					g.DrawString("才能",119,126,1);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString(MyFormBase.YEN("円",cr.salary_),205,90,4);
					g.DrawString(Map.FLOOR_NAME[clerk.chargeFloor_],205,108,4);
					g.DrawString(StringUtil.Replace(LT("<0>種"),""+cr.talents_.Size()),205,126,4);
					apdat_.SetFontSizeToSmall(g);
					int bc=Graphics.GetColorOfRGB(164,181,204);
					int wc=Graphics.GetColorOfRGB(234,244,255);
					int wc_=Graphics.GetColorOfRGB(192,221,255);
					int c=Graphics.GetColorOfRGB(212,221,234);
					int wc2=Graphics.GetColorOfRGB(245,245,241);
					int color3=Graphics.GetColorOfRGB(104,255,TYPE_CHANGE_JOB);
					g.SetColor(bc);
					g.FillRect(22,123,94,18);
					g.FillRect(22,141,94,18);
					g.FillRect(22,159,94,18);
					g.FillRect(22,177,94,18);
					g.SetColor(wc);
					g.FillRect(23,124,42,16);
					g.FillRect(23,142,42,16);
					g.FillRect(23,160,42,16);
					g.FillRect(23,178,42,16);
					g.SetColor(wc_);
					g.FillRect(24,125,40,14);
					g.FillRect(24,143,40,14);
					g.FillRect(24,161,40,14);
					g.FillRect(24,179,40,14);
					g.SetColor(c);
					g.FillRect(65,124,50,16);
					g.FillRect(65,142,50,16);
					g.FillRect(65,160,50,16);
					g.FillRect(65,178,50,16);
					g.SetColor(wc2);
					g.FillRect(66,125,48,14);
					g.FillRect(66,143,48,14);
					g.FillRect(66,161,48,14);
					g.FillRect(66,179,48,14);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					if (Language.Japanese()){
						g.DrawString("ｾﾝｽ",31,126+0,1);
						g.DrawString("ｶﾘｽﾏ",31,144+0,1);
						g.DrawString("補充",31,162+0,1);
						g.DrawString("速さ",31,180+0,1);
					}
					else {
						g.DrawString2(LF("9, ,+1"),"ｾﾝｽ",44,126+0,2);
						g.DrawString2(LF("9, ,+1"),"ｶﾘｽﾏ",44,144+0,2);
						g.DrawString2(LF("9, ,+1"),"補充",44,162+0,2);
						g.DrawString2(LF("9, ,+1"),"速さ",44,180+0,2);
					}
					g.SetColor(color3);
					// Each gauge's width comes from the stat scaled against 400. The number is
					// drawn centred over the gauge.
					int wd=apdat_.GetRankGaugeClerkWidth(cr.GetSense(),400);
					g.FillRect(66,125,wd,14);
					wd=apdat_.GetRankGaugeClerkWidth(cr.GetCharisma(),400);
					g.FillRect(66,143,wd,14);
					wd=apdat_.GetRankGaugeClerkWidth(cr.GetRepair(),400);
					g.FillRect(66,161,wd,14);
					wd=apdat_.GetRankGaugeClerkWidth(cr.GetSpeed(),400);
					g.FillRect(66,179,wd,14);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString(""+cr.GetSense(),65+26,126+0,2);
					g.DrawString(""+cr.GetCharisma(),65+26,144+0,2);
					g.DrawString(""+cr.GetRepair(),65+26,162+0,2);
					g.DrawString(""+cr.GetSpeed(),65+26,180+0,2);
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					if (Language.Japanese()){
						g.DrawString("店への愛情",35,204+1,1);
					}
					else {
						g.DrawString("店への愛情",25,204+1,1);
					}
					int maxLove=10;
					int love=cr.love_;
					int px=Language.Japanese()?102:112;
					// Ten heart slots are drawn. Frame 0 is used below love_ and frame 1 for the
					// rest, so love_ 3 draws 3 filled and 7 empty; a value above 10 still draws
					// only ten.
					for (int i=0;i<maxLove;i++){
						if (i<love){
							apdat_.resCom_.seb[16].DrawFrame(g,px+10*i,207,apdat_.resCom_.img,0,-1);
						}
						else {
							apdat_.resCom_.seb[16].DrawFrame(g,px+10*i,207,apdat_.resCom_.img,1,-1);
						}
					}
					g.SetColor(AppData.COLOR_SELECT_FILL);
					// The highlight steps 18 pixels for each select_: 0 gives y 140, 1 gives 158,
					// 2 gives 176. The three touch rows return 0x20000 to 0x20002.
					int y=140+18*select_;
					g.FillRect(136,y,60,16);
					font=g.GetFont(null);
					font.SetSize(12,true);
					g.SetFont(font);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString("ﾚﾍﾞﾙｱｯﾌﾟ",142,143,1);
					g.DrawString("入れ替え",142,161,1);
					g.DrawString("解雇する",142,179,1);
					apdat_.SetFontSizeToSmall(g);
					GameView.AddTouch(g,3,120,135,90,TYPE_BUILD_RACK,0x20000);
					GameView.AddTouch(g,3,120,152,90,TYPE_BUILD_RACK,0x20001);
					GameView.AddTouch(g,3,120,171,90,TYPE_BUILD_RACK,0x20002);
				}
				else {
					g.SetColor(AppData.COLOR_TEXT_BLUE);
					font=g.GetFont(null);
					font.SetSize(12,true);
					g.SetFont(font);
					g.DrawString("習得した才能",120,84,2);
					apdat_.SetFontSizeToSmall(g);
					int bc2=Graphics.GetColorOfRGB(235,240,246);
					int wc3=Graphics.GetColorOfRGB(238,224,239);
					int ln=5;
					int lnlen=2;
					int w2=96;
					int h2=16;
					// Page 1 starts at talent 0 and page 2 at talent 10. Each page shows 5 rows of
					// 2, and drawing stops at the end of talents_.
					int tli=(page_-1)*10;
					int y2=79+21;
					for (int i2=0;i2<ln;i2++){
						int x2=19+3;
						for (int j=0;j<lnlen;j++){
							if (tli>=cr.talents_.Size()){
								break;
							}
							Talent tf=(Talent)cr.talents_.ElementAt(tli);
							TalentData talentData=tf.talentData_;
							int tlv=tf.lv_;
							g.SetColor(bc2);
							g.FillRect(x2,y2,w2,h2);
							g.SetColor(wc3);
							g.DrawRect(x2,y2,w2-1,h2-1);
							g.SetColor(AppData.COLOR_TEXT_BLACK);
							g.DrawString(talentData.name_,x2+2,y2+2,1);
							// A level beyond the number of level-up steps draws a sprite instead
							// of a number.
							if (tlv>talentData.lvUpPoints_.Length){
								apdat_.resCom_.seb[TYPE_REINFORCEMENT_RACK].DrawFrame(g,x2+TYPE_COMBINATION,y2+4,apdat_.resCom_.img,0,-1);
							}
							else {
								AppData.DrawNumImage(g,apdat_.resNum_,8,int.MaxValue,tlv,int.MaxValue,x2+80,y2+3,0,1);
							}
							x2+=97;
							tli++;
						}
						y2+=18;
					}
				}
			}
			else if (type_==15){
				string title;
				title=LT("店員の雇用");
				if (humans_.Size()>1){
					// This screen takes the clerk at select_ in humans_, so select_ must be a
					// valid index. The counter shows select_+1.
					title=title+" "+(select_+1)+"/"+humans_.Size();
				}
				apdat_.DrawWindow(g,220,180,25,title);
				apdat_.DrawBox(g,18,78,220,199);
				if (humans_.Size()>1){
					GameView.AddTouch(g,1,TYPE_MAKER_RANKING-frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],3,16);
					GameView.AddTouch(g,1,193+frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],1,18);
				}
				Human clerk=(Human)humans_.ElementAt(select_);
				Character cr=clerk.chara_;
				if (cr.new_){
					// The badge for a new_ clerk switches between frames 0 and 1 every 8 ticks of
					// frame2_.
					apdat_.resCom_.seb[120].DrawFrame(g,17,63,apdat_.resCom_.img,frame2_/8%2,-1);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString2(LF("11, ,"),StringUtil.Replace(LT("<0>さん"),cr.GetFullName()),95,63+1+0,2);
				apdat_.resCom_.seb[TYPE_TROPHY_LIST].DrawFrame(g,164,65,apdat_.resCom_.img,0,-1);
				AppData.DrawNumImage(g,apdat_.resNum_,1,int.MaxValue,cr.GetLevel(),int.MaxValue,198,TYPE_CLOTH_LIST,0,4);
				int cl=Graphics.GetColorOfRGB(213,175,125);
				g.SetColor(cl);
				g.FillRect(23,82,50,50);
				apdat_.resCom_.seb[TYPE_CLOTH_MENU].DrawFrame(g,23,82,apdat_.resCom_.img,1,-1);
				clerk.DrawWait(g,TYPE_CLERK_LIST_ITEM,127,clerk.bodyLower_,clerk.bodyUpper_,clerk.head_,-1,1,0,0);
				// The speech bubble shows only while frame_ is below the named limit and the
				// clerk's bubble index is not negative. It bobs by one pixel every 8 frames.
				if (frame_<TYPE_CLOTH_INFO){
					if (clerk.chara_.employmentFukidashi_>=0){
						apdat_.DrawFukidashi01(g,TYPE_CLERK_LIST_ITEM,102-frame_/8%2,clerk.chara_.employmentFukidashi_,false);
					}
				}
				apdat_.DrawFukidashiBase(g,TYPE_ITEM_MAKE,84,141,TYPE_SALARY_UP,3);
				TextLayout.Draw(g,cr.commentExplain_,84,84+9+0,120,44,AppData.COLOR_TEXT_BLACK,4,17);
				int bc=Graphics.GetColorOfRGB(164,181,204);
				int wc=Graphics.GetColorOfRGB(234,244,255);
				int wc_=Graphics.GetColorOfRGB(192,221,255);
				int c=Graphics.GetColorOfRGB(212,221,234);
				int wc2=Graphics.GetColorOfRGB(245,245,241);
				int color3=Graphics.GetColorOfRGB(104,255,TYPE_CHANGE_JOB);
				g.SetColor(bc);
				g.FillRect(24,137,94,18);
				g.FillRect(24,155,94,18);
				g.FillRect(119,137,94,18);
				g.FillRect(119,155,94,18);
				g.SetColor(wc);
				g.FillRect(25,138,42,16);
				g.FillRect(25,156,42,16);
				g.FillRect(120,138,42,16);
				g.FillRect(120,156,42,16);
				g.SetColor(wc_);
				g.FillRect(26,139,40,14);
				g.FillRect(26,157,40,14);
				g.FillRect(121,139,40,14);
				g.FillRect(121,157,40,14);
				g.SetColor(c);
				g.FillRect(67,138,50,16);
				g.FillRect(67,156,50,16);
				g.FillRect(162,138,50,16);
				g.FillRect(162,156,50,16);
				g.SetColor(wc2);
				g.FillRect(68,139,48,14);
				g.FillRect(68,157,48,14);
				g.FillRect(163,139,48,14);
				g.FillRect(163,157,48,14);
				TextLayout.Draw(g,"ｶﾘｽﾏ",26,139,40,14,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
				TextLayout.Draw(g,"補充",26,157,40,14,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
				TextLayout.Draw(g,"ｾﾝｽ",121,139,40,14,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
				TextLayout.Draw(g,"速さ",121,157,40,14,AppData.COLOR_TEXT_BLUE,0,TYPE_REQUEST_DETAIL);
				g.SetColor(color3);
				int w2=apdat_.GetRankGaugeClerkWidth(cr.GetCharisma(),400);
				g.FillRect(68,139,w2,14);
				w2=apdat_.GetRankGaugeClerkWidth(cr.GetSense(),400);
				g.FillRect(163,139,w2,14);
				w2=apdat_.GetRankGaugeClerkWidth(cr.GetRepair(),400);
				g.FillRect(68,157,w2,14);
				w2=apdat_.GetRankGaugeClerkWidth(cr.GetSpeed(),400);
				g.FillRect(163,157,w2,14);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(""+cr.GetCharisma(),93,140+0,2);
				g.DrawString(""+cr.GetRepair(),93,158+0,2);
				g.DrawString(""+cr.GetSense(),189,140+0,2);
				g.DrawString(""+cr.GetSpeed(),189,158+0,2);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString2(LF("12, ,"),"月給",79,180-1,1);
				g.DrawString2(LF("12, ,"),MyFormBase.YEN("円",cr.salary_),166,180-1,4);
				g.SetColor(AppData.COLOR_SELECT_FILL);
				g.FillRect(90,202,60,16);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString2(LF("12, ,"),"雇用する",120,205+0,2);
				GameView.AddTouch(g,2,TYPE_LEARN_TALENT,190,100,TYPE_BUILD_CONFIRM,0);
			}
			else if (type_==16){
				apdat_.DrawWindow(g,220,180,25,"店員の解雇");
				apdat_.DrawBox(g,18,78,220,199);
				Human clerk=selHuman_;
				Character cr=clerk.chara_;
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(StringUtil.Replace(LT("<0>さん"),cr.GetFullName()),95,63+1+0,2);
				apdat_.resCom_.seb[TYPE_TROPHY_LIST].DrawFrame(g,164,65,apdat_.resCom_.img,0,-1);
				AppData.DrawNumImage(g,apdat_.resNum_,1,int.MaxValue,cr.GetLevel(),int.MaxValue,198,TYPE_CLOTH_LIST,0,4);
				int cl=Graphics.GetColorOfRGB(213,175,125);
				g.SetColor(cl);
				g.FillRect(23,82,50,50);
				apdat_.resCom_.seb[TYPE_CLOTH_MENU].DrawFrame(g,23,82,apdat_.resCom_.img,1,-1);
				clerk.DrawWait(g,TYPE_CLERK_LIST_ITEM,127,clerk.bodyLower_,clerk.bodyUpper_,clerk.head_,-1,1,1,0);
				apdat_.DrawFukidashiBase(g,TYPE_ITEM_MAKE,84,141,TYPE_SALARY_UP,3);
				TextLayout.Draw(g,cr.commentDismissal_,84,84,120,44,AppData.COLOR_TEXT_GRAY,4,TYPE_NEW_CLOTH);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(StringUtil.Replace(LT("<0>さんを解雇しますか？"),cr.GetFullName()),120,159,2);
				// The sprite is drawn through a 16 by 21 clip, which ClearClip then removes before
				// the buttons are drawn.
				g.SetClip(0+194,0+174,16,21);
				apdat_.resCom_.seb[3].DrawFrame(g,168+24,204,apdat_.resCom_.img,0,0);
				g.ClearClip();
				g.SetColor(AppData.COLOR_SELECT_FILL);
				// select_ 0 highlights the left button and any other value highlights the right
				// one. Their touch areas return 0x20000 and 0x20001.
				if (select_==0){
					g.FillRect(64,202,51,16);
				}
				else {
					g.FillRect(124,202,51,16);
				}
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				if (Language.Japanese()){
					g.DrawString("解雇",77,205+0,1);
					g.DrawString("もどる",131,205+0,1);
				}
				else {
					g.DrawString("解雇",70,205+0,1);
					g.DrawString("もどる",138,205+0,1);
				}
				GameView.AddTouch(g,3,TYPE_BUILD_CONFIRM,180,80,TYPE_TALENT_LITT_ITEM,0x20000);
				GameView.AddTouch(g,3,120,180,80,TYPE_TALENT_LITT_ITEM,0x20001);
			}
			else if (type_==13||type_==TYPE_CLERK_LIST_ITEM
				||type_==TYPE_CLERK_CHANGE){
				int tc=0;
				int lineMax;
				// tc counts the enabled floors. More than one adds the floor count to the title,
				// and tc2 in the next loop decides whether page arrows are shown.
				for (lineMax=0;lineMax<apdat_.map_.Length;lineMax++){
					if (apdat_.map_[lineMax].enable_){
						tc++;
					}
				}
				string title;
				if (tc>1){
					title=LT("店員一覧 ")+Map.FLOOR_NAME[floor_]+"/"+tc;
				}
				else {
					title=LT("店員一覧 ")+Map.FLOOR_NAME[floor_];
				}
				apdat_.DrawWindow(g,220,180,25,title);
				apdat_.DrawBox(g,18,78,220,199);
				// The number of rows comes from the floor data for the current floor's floorType_.
				// The loops below stop at clerkLength_ or at the clerk count, whichever is
				// smaller.
				int ft=apdat_.map_[floor_].floorType_;
				FloorData floorData=apdat_.floorData_[ft];
				int tc2=0;
				for (lineMax=0;lineMax<apdat_.map_.Length;lineMax++){
					if (apdat_.map_[lineMax].enable_){
						tc2++;
					}
				}
				if (tc2>1){
					GameView.AddTouch(g,1,TYPE_MAKER_RANKING-frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],3,16);
					GameView.AddTouch(g,1,193+frame_%20/5,TYPE_CLOTH_ITEM,apdat_.resCom_.seb[4],1,18);
				}
				// Floor 0 is drawn with different number-image arguments from the other floors,
				// which show floor_ itself.
				if (floor_==0){
					AppData.DrawNumImage(g,apdat_.resNum_,23,20,1,21,TYPE_COORDINATE,TYPE_NEW_CONTRACT,0,4);
				}
				else {
					AppData.DrawNumImage(g,apdat_.resNum_,23,int.MaxValue,floor_,21,TYPE_REQUEST_DETAIL,TYPE_NEW_CONTRACT,0,4);
				}
				int y1=82;
				if (page_==0){
					font=g.GetFont(null);
					font.SetSize(12,true);
					g.SetFont(font);
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString("名前",68,64,1);
					g.DrawString("Lv",134,64,1);
					g.DrawString("月給",171,64,1);
					apdat_.SetFontSizeToSmall(g);
					if (type_==TYPE_CLERK_LIST_ITEM){
						g.SetColor(AppData.COLOR_TEXT_RED);
						g.DrawString("店員を選択してください",120,205,2);
					}
					else if (type_==TYPE_CLERK_CHANGE){
						g.SetColor(AppData.COLOR_TEXT_RED);
						font=g.GetFont(null);
						font.SetSize(12,true);
						g.SetFont(font);
						g.DrawString("入れ替え先を選択してください",120,205,2);
						apdat_.SetFontSizeToSmall(g);
					}
					else {
						if (!Language.Japanese()){
							font=g.GetFont(null);
							font.SetSize(11,true);
							g.SetFont(font);
						}
						g.SetColor(AppData.COLOR_TEXT_BLUE);
						g.DrawString("現在",28,205,1);
						g.SetColor(AppData.COLOR_TEXT_BLACK);
						g.DrawString(StringUtil.Replace(LT("<0>名"),""+clerks_[floor_].Size()),80,205,4);
						g.SetColor(AppData.COLOR_TEXT_BLUE);
						g.DrawString("計",136,205,1);
						g.SetColor(AppData.COLOR_TEXT_BLACK);
						// The total salary for the current floor is the sum of salary_ over every
						// clerk in clerks_[floor_].
						int pc=0;
						for (int li=0;li<clerks_[floor_].Size();li++){
							Human lk=(Human)clerks_[floor_].ElementAt(li);
							Character lc=lk.chara_;
							pc+=lc.salary_;
						}
						g.DrawString(MyFormBase.YEN("円",pc),212,205,4);
						apdat_.SetFontSizeToSmall(g);
					}
					g.SetColor(AppData.COLOR_SELECT_FILL);
					// Rows are spaced 19 pixels apart from y1. The highlight and the pointer
					// sprite follow select_.
					g.FillRect(40,y1+19*select_,171,16);
					apdat_.resCom_.seb[6].Draw(g,220,y1+19*select_+11,apdat_.resCom_.img,-1);
					for (lineMax=0;lineMax<floorData.clerkLength_;lineMax++){
						if (lineMax>=clerks_[floor_].Size()){
							break;
						}
						Human clerk2=(Human)clerks_[floor_].ElementAt(lineMax);
						// In change mode, the clerk being moved is skipped on frames where
						// frame_/8%2 is 0. This makes that row blink every 8 frames.
						if (type_==TYPE_CLERK_CHANGE&&clerk2==selHuman_&&frame_/8%2==0){
							continue;
						}
						Character cr=clerk2.chara_;
						g.SetColor(AppData.COLOR_TEXT_BLACK);
						// The figure's clip height grows by 19 with each row, so each row's figure
						// is cut off at that row. Each row's touch area returns 0x20000 with the
						// row number in the low bits.
						g.ClipRect(0,25,GameForm.VIEW_W,y1+19*lineMax-10,true);
						clerk2.DrawWait(g,TYPE_BUILD_RACK,y1+19*lineMax+26,clerk2.bodyLower_,clerk2.bodyUpper_,clerk2.head_,-1,1,1,0);
						g.PopClip();
						g.DrawString(cr.GetFullName(),44,y1+19*lineMax+2,1);
						AppData.DrawNumImage(g,apdat_.resNum_,8,int.MaxValue,cr.GetLevel(),int.MaxValue,147,y1+19*lineMax+3,0,4);
						g.DrawString(MyFormBase.YEN("円",cr.salary_),210,y1+19*lineMax+2,4);
						GameView.AddTouch(g,11,18,y1+19*lineMax,202,16,0x20000|lineMax,TouchOption.Create(16));
					}
				}
				else if (page_==1){
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					if (Language.Japanese()){
						g.DrawString("名前",50,64,1);
						g.DrawString("ｶﾘｽﾏ ",92,64,1);
						g.DrawString("ｾﾝｽ ",121,64,1);
						g.DrawString("速さ ",152,64,1);
						g.DrawString("補充 ",182,64,1);
					}
					else {
						g.DrawString2(LF("9, , +1"),"名前",45,64,1);
						g.DrawString2(LF("9, , +1"),"ｶﾘｽﾏ ",79,64,1);
						g.DrawString2(LF("9, , +1"),"ｾﾝｽ ",123,64,1);
						g.DrawString2(LF("9, , +1"),"速さ ",151,64,1);
						g.DrawString2(LF("9, , +1"),"補充 ",181,64,1);
					}
					if (type_==TYPE_CLERK_LIST_ITEM){
						g.SetColor(AppData.COLOR_TEXT_RED);
						g.DrawString("店員を選択してください",120,205,2);
					}
					else if (type_==TYPE_CLERK_CHANGE){
						g.SetColor(AppData.COLOR_TEXT_RED);
						font=g.GetFont(null);
						font.SetSize(12,true);
						g.SetFont(font);
						g.DrawString("入れ替え先を選択してください",120,205,2);
						apdat_.SetFontSizeToSmall(g);
					}
					else {
						g.DrawString("決定ｷｰで店員情報をみます",120,205,2);
					}
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(40,y1+19*select_,171,16);
					apdat_.resCom_.seb[6].Draw(g,220,y1+19*select_+11,apdat_.resCom_.img,-1);
					for (lineMax=0;lineMax<floorData.clerkLength_;lineMax++){
						if (lineMax>=clerks_[floor_].Size()){
							break;
						}
						Human clerk3=(Human)clerks_[floor_].ElementAt(lineMax);
						if (type_==TYPE_CLERK_CHANGE&&clerk3==selHuman_&&frame_/8%2==0){
							continue;
						}
						Character cr=clerk3.chara_;
						g.SetColor(AppData.COLOR_TEXT_BLACK);
						g.ClipRect(0,25,GameForm.VIEW_W,y1+19*lineMax-10,true);
						clerk3.DrawWait(g,TYPE_BUILD_RACK,y1+19*lineMax+26,clerk3.bodyLower_,clerk3.bodyUpper_,clerk3.head_,-1,1,1,0);
						g.PopClip();
						g.DrawString(cr.lastName_,44,y1+19*lineMax+2,1);
						AppData.DrawNumImage(g,apdat_.resNum_,8,int.MaxValue,cr.GetCharisma(),int.MaxValue,116,y1+19*lineMax+3,0,4);
						AppData.DrawNumImage(g,apdat_.resNum_,8,int.MaxValue,cr.GetSense(),int.MaxValue,146,y1+19*lineMax+3,0,4);
						AppData.DrawNumImage(g,apdat_.resNum_,8,int.MaxValue,cr.GetSpeed(),int.MaxValue,176,y1+19*lineMax+3,0,4);
						AppData.DrawNumImage(g,apdat_.resNum_,8,int.MaxValue,cr.GetRepair(),int.MaxValue,206,y1+19*lineMax+3,0,4);
						GameView.AddTouch(g,11,18,y1+19*lineMax,202,16,0x20000|lineMax,TouchOption.Create(16));
					}
				}
				else if (page_==2){
					g.SetColor(AppData.COLOR_TEXT_BLACK);
					g.DrawString("名前",50,64,1);
					g.DrawString("店への愛情",116,64,1);
					if (type_==TYPE_CLERK_LIST_ITEM){
						g.SetColor(AppData.COLOR_TEXT_RED);
						g.DrawString("店員を選択してください",120,205,2);
					}
					else if (type_==TYPE_CLERK_CHANGE){
						g.SetColor(AppData.COLOR_TEXT_RED);
						font=g.GetFont(null);
						font.SetSize(12,true);
						g.SetFont(font);
						g.DrawString("入れ替え先を選択してください",120,205,2);
						apdat_.SetFontSizeToSmall(g);
					}
					else {
						g.DrawString("決定ｷｰで店員情報をみます",120,205,2);
					}
					g.SetColor(AppData.COLOR_SELECT_FILL);
					g.FillRect(40,y1+19*select_,171,16);
					apdat_.resCom_.seb[6].Draw(g,220,y1+19*select_+11,apdat_.resCom_.img,-1);
					for (lineMax=0;lineMax<floorData.clerkLength_;lineMax++){
						if (lineMax>=clerks_[floor_].Size()){
							break;
						}
						Human clerk4=(Human)clerks_[floor_].ElementAt(lineMax);
						if (type_==TYPE_CLERK_CHANGE&&clerk4==selHuman_&&frame_/8%2==0){
							continue;
						}
						Character cr=clerk4.chara_;
						g.SetColor(AppData.COLOR_TEXT_BLACK);
						g.ClipRect(0,25,GameForm.VIEW_W,y1+19*lineMax-10,true);
						clerk4.DrawWait(g,TYPE_BUILD_RACK,y1+19*lineMax+26,clerk4.bodyLower_,clerk4.bodyUpper_,clerk4.head_,-1,1,1,0);
						g.PopClip();
						g.DrawString(cr.lastName_,44,y1+19*lineMax+2,1);
						int maxLove=10;
						int love=cr.love_;
						for (int i2=0;i2<maxLove;i2++){
							if (i2<love){
								apdat_.resCom_.seb[16].DrawFrame(g,101+10*i2,y1+19*lineMax+4,apdat_.resCom_.img,0,-1);
							}
							else {
								apdat_.resCom_.seb[16].DrawFrame(g,101+10*i2,y1+19*lineMax+4,apdat_.resCom_.img,1,-1);
							}
						}
						GameView.AddTouch(g,11,18,y1+19*lineMax,202,16,0x20000|lineMax,TouchOption.Create(16));
					}
				}
				int neet=Graphics.GetColorOfRGB(228,228,228);
				g.SetColor(AppData.COLOR_TEXT_GRAY);
				// Rows from the clerk count up to clerkLength_ are empty seats. They are greyed
				// out unless selected, but each one still gets a touch area, so an empty seat can
				// be chosen.
				for (int lineMax2=clerks_[floor_].Size();lineMax2<floorData.clerkLength_;lineMax2++){
					if (select_!=lineMax2){
						g.SetColor(neet);
						g.FillRect(40,y1+19*lineMax2,171,16);
					}
					apdat_.resCom_.seb[14].DrawFrame(g,23,y1+19*lineMax2+1,apdat_.resCom_.img,0,-1);
					g.SetColor(AppData.COLOR_TEXT_GRAY);
					g.DrawString("空席",127,y1+19*lineMax2+2,2);
					GameView.AddTouch(g,11,18,y1+19*lineMax2,202,16,0x20000|lineMax2,TouchOption.Create(16));
				}
			}
			else {
				// Any other type_ is drawn by Draw3.
				Draw3(g);
			}
		}
	}
}
