/*
 * Menu handling for SubForm. Menu rows are kept as {menuId, state} pairs and drawn as touchable
 * rows. FrameMenu runs once per frame: it moves select_ with the keys and returns the chosen row.
 * GetTouchValue and SetTouchValue link touch components to select_, scrollValue_ and GameForm's
 * static cursor fields. OnTouchEvent switches between three tabs, and OnTouchCamera turns map
 * touches into GameForm.PointerX/Y.
 */
using System;

using java.lang;
using kairo.unity.ui;
using kairo.unity.form;
using kairo.unity.surface;
using kairo.unity.util;

using fukuya.main;
using kairo.unity.m3d4.util3d;
using surface;
using kairo.unity.math;

namespace form
{
	public partial class SubForm : MyFormBase
	{
		/// <summary>
		/// The footer sits 4 pixels below the box, so a box bottom of 100 gives 104.
		/// </summary>
		public static int GetBoxFooterY(int boxBottom){
			return boxBottom + 4;
		}

		/// <summary>
		/// Each call appends one row by copying into an array one longer. A null menus_ counts as
		/// empty, and rows keep the order of the calls.
		/// </summary>
		private void AddMenu( int menuId , int state ){
			if ( menus_ == null ) menus_ = new int[0][];
			int[][] ms = new int[menus_.Length+1][];
			if ( menus_.Length > 0 ) JSystem.Arraycopy( menus_ , 0 , ms , 0 , menus_.Length );
			ms[ ms.Length - 1 ] = new int[]{ menuId , state };
			menus_ = ms;
		}
		private void DrawMenu(Graphics g,int type){
			// One row an entry of menus_, the selected one filled: type 0 is the main menu (its
			// rows are main tabs), 1 a menu of its own (rows are sub tabs).
			if (menus_ == null) return;
			for (int i = 0; i < menus_.Length; i++) {
				// Rows are 25 apart but filled only 24 high, which leaves a 1-pixel gap; row 2
				// starts at y_ + 51.
				int y = y_ + 1 + 25 * i;
				g.SetColor(i == select_ ? AppData.COLOR_SELECT_FILL : AppData.COLOR_TEXT_WHITE);
				g.FillRect(x_ + 4, y, 96, 24);
				g.SetColor(AppData.COLOR_TEXT_BLACK);
				g.DrawString(LT(MENU_NAMES[menus_[i][0]]), x_ + 10, y + 6, 1);
				if (menuNewInfoTrophy_ && (menus_[i][0] == 7 || menus_[i][0] == 17)) apdat_.resCom_.seb[TYPE_CHANGE_CLOTH].DrawFrame(g, x_ + 80, y + 1, apdat_.resCom_.img, 0, -1);
				// The row index is carried in the touch value, so tapping a row can set the
				// selection.
				GameView.AddTouch(g, type == 0 ? GameView.ID_MAINMENU : GameView.ID_SUBMENU, x_ + 4, y, 96, 24, GameView.VALUE_SELECT | i);
			}
		}

		/// <summary>
		/// Draws an image-based list that reveals itself over three calls. The origin is reset to
		/// 0,0 and the linear filter is turned off, and both are restored before returning.
		/// </summary>
		public void DrawMenu(Graphics g,String[] T_Menu, int tx, int ty, int TStatusY) {
			int i182;
			const int w = 130;
		    int mtempX282 = g.GetOriginX();
		    int mtempY282 = g.GetOriginY();
		    g.SetOrigin(0, 0);
		    bool k = canvas_.IsLinearFilterEnable();
		    canvas_.SetLinearFilterEnable(false);
		
		    tx -= 4;
		    ty += 1;
		    // MenuSubTime climbs to 3 and then stays there. SetTouchValue's 0x000c0000 case resets
		    // it to 0, which replays the reveal.
		    GameForm.MenuSubTime++;
		    if (GameForm.MenuSubTime > 3) {
		        GameForm.MenuSubTime = 3;
		    }
		
		    for (i182 = 0; i182 < T_Menu.Length; i182++) {
		        // With w = 130 the full clip is 98×33; on the first call (MenuSubTime 1) it is
		        // 32×11, so rows grow in from the top-left corner.
		        g.SetClip(tx + 1, ty - 1 + i182 * 27, 76 * w / 100 * GameForm.MenuSubTime / 3, 26 * w / 100 * GameForm.MenuSubTime / 3);
		        // The first row uses the 24-high top slice. The last row also draws a 3-high
		        // closing strip one row below, and middle rows use the 21-high slice. Destination
		        // heights are scaled by 130%.
		        if (i182 == 0) {
		            g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i182, 76, 24 * w / 100, 106, 65, 66, 24);
		        } else if (i182 == T_Menu.Length - 1) {
		            g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i182 + 2, 76, 22 * w / 100, 106, 67, 66, 22);
		            g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i182 + 2 + 27, 76, 3 * w / 100, 106, 116, 66, 3);
		        } else {
		            g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * i182 + 2, 76, 21 * w / 100, 106, 67, 66, 21);
		        }
		        g.ClearClip();
				// The touch value uses 0x00020000 | row, which GetTouchValue and SetTouchValue map
				// to select_.
				GameView.AddTouch(g, 9, tx + 1,ty - 1 + 27 * i182 + 2, 76, 21 * w /100, 0x00020000 | i182 );
		    }
			// Drawn after all backgrounds so the highlight slice on row TStatusY lies on top of
			// them.
			g.DrawScaledImage(GameForm.imgInterface[0], tx + 1, ty - 1 + 27 * TStatusY + 2, 76, 21 * w /100, 106, 92, 66, 21);
		    g.SetColor(023, 040, 091);
		
		    for (i182 = 0; i182 < T_Menu.Length; i182++) {
		        if (TStatusY == i182) {
		            g.SetColor(242, 241, 239);
		        } else {
		            g.SetColor(060, 040, 10);
		        }
		        g.DrawString(LF("11,-2,+1"), LT(T_Menu[i182]), tx + 10, ty + 9 + 27 * i182);
		    }
		    canvas_.SetLinearFilterEnable(k);
		    // The cursor sits at tx + 68 and moves right by one pixel for 7 ticks out of every 14
		    // (KeyAnimeT / 7 % 2).
		    g.DrawImage(GameForm.imgMain, tx -  52 + 120 + GameForm.KeyAnimeT / 7 % 2, ty + 1 + TStatusY * 27 + 4, 66, 0, 16, 10);
		    g.SetOrigin(mtempX282, mtempY282);
		}

		/// <summary>
		/// Returns the selected row of menus_ (the stored array itself) on confirm, and null
		/// otherwise. menus_ must hold at least one row because the wrap divides by menus_.Length.
		/// </summary>
		private int[] FrameMenu(){
			int MAXFRAME=3;
			frame_ ++;
			if ( frame_ > MAXFRAME ) frame_ = MAXFRAME;

			formMan_.DrawAllForms();

			// Adding Length-1 instead of subtracting 1 avoids a negative remainder: with 4 rows,
			// going up from 0 gives 3.
			if (canvas_.CheckKeyRepeat(1<<17)) select_ = (select_ + menus_.Length-1) % menus_.Length;
			if (canvas_.CheckKeyRepeat(1<<19)) select_ = (select_ + 1) % menus_.Length;

			// goMain is set when this form, or the form directly below it, is a type 3 SubForm.
			// Key 1<<18 then also confirms and key 1<<16 also goes back.
			bool goMain = false;
			if ( type_ == 3 ){//セーブ画面への移動の場合は左押下でスルー
				goMain = true;
			}else{
				int fi = formMan_.GetFormIndex(this);
				if ( fi > 0 ){
					FormBase pre = formMan_.GetForm( fi - 1 );
					// A form with id 4 is cast to SubForm here, so that id must only belong to
					// SubForms.
					if ( pre.GetId() == 4 &&
							((SubForm)pre).type_ == 3 ) goMain = true;
				}
			}

			if (canvas_.CheckKeyPulse(1 << 20) || 
					( goMain && canvas_.CheckKeyPulse(1<<18) ) ){
				// Forces the frame counter to its cap and redraws so the finished state shows
				// before the caller acts on the row.
				frame_ = MAXFRAME;
				formMan_.DrawAllForms();
				return menus_[ select_ ];
			}

			if (apdat_.IsPushSoftLabel(SoftKey.INDEX_BACK) || 
					( goMain && canvas_.CheckKeyPulse(1<<16) ) ){
				// Back sets result_ to -1 and pops this form; null is still returned.
				result_ = -1;
				Pop();
			}
			return null;
		}

		/// <summary>
		/// A null name only resets the panel state. Otherwise the name is stored in slot
		/// ZyuminIndex, and the reply quotes the name at HumanZyumin[HumanIndex], which can be a
		/// different slot.
		/// </summary>
		private void OnDateChange2(string name)
		{
			GameForm.ModeFormZenkai=-1;
			formMan_.DrawAllForms();
			GameForm.PanelMode=0;
			if(name==null)return;

			GameForm.ZyuminName[GameForm.ZyuminIndex] = name;
			string T_S = LT("<0>ですか…/",GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]);
			// At most 40 picks the first line, 41–80 the second, and anything higher the third.
			int T_Rnd = GameForm.Rndm(100);
			if(T_Rnd <= 40)
			{
				T_S += LT("いい名前ですね!!"+"|"+"今後もよろしくお願いします。");
			}
			else if(T_Rnd <= 80)
			{
				T_S += LT("実にすばらしい名前ですね!!"+"|"+"今後もよろしくお願いします。");
			}
			else
			{
				T_S += LT("音の響きがとてもよい名前ですね!!"+"|"+"今後もよろしくお願いします。");
			}
			GameForm.AddKaiwa(T_S,0,1,14,4,LT("<0>さん",GameForm.ZyuminName[GameForm.HumanZyumin[GameForm.HumanIndex]]),GameForm.HumanFace(GameForm.HumanIndex),GameForm.HumanBody(GameForm.HumanIndex));
			GameForm.AddMessage(0, -1, "改名が成功しました");
			GameForm.ZenkaiFormTime = TYPE_TEST;
		}

		/// <summary>
		/// The bounds checks make an out-of-range type_ or a short config row return false instead
		/// of throwing.
		/// </summary>
		public bool IsMenu(){
			return type_ < configData_.Length && configData_[ type_ ] != null && configData_[ type_ ].Length > 3 && configData_[ type_ ][ 3 ] == 1;
		}

		public override bool CheckMainWindow(){
			return false;
		}

		/// <summary>
		/// Only the high 16 bits choose the field; the low half (a row index, say) is dropped, so
		/// 0x00020003 reads select_. Unmatched high halves are looked up in CONFIG_VALUES, whose
		/// index is the settings row.
		/// </summary>
		public override int GetTouchValue(int type, int index) {
		    type = (int)(type & 0xffff0000);
		    switch (type) {
		    case 0x00010000:
		        return 0;
		    case 0x00020000:
		        return select_;
		    case 0x000c0000:
		        return GameForm.MenuSubY;
		    case 0x000d0000:
		        return GameForm.YesNoX;
		    case 0x000e0000:
		        return GameForm.EventYesNo;
		    case 0x000f0000:
		        return GameForm.StatusX;
		    case 0x00030000:
		        return scrollValue_;
		    case 0x00050000:
		        return GameForm.FormX;
		    }
		    int row = ArrayUtil.IndexOf(CONFIG_VALUES, type);
		    if (row != -1) return GetConfig(row);
		    return base.GetTouchValue(type, index);
		}

		// A settings row's value: the speed row's first value (快適) is double speed
		// (save_.ints[2]); the others are kept in the settings, sysSave_.ints[14 + row] (the
		// money unit, row 3, at 17 where the game reads it).
		private int GetConfig(int row) {
		    if (row == CONFIG_SPEED) return apdat_.save_.ints[2] == 1 ? 0 : 1;
		    return apdat_.sysSave_.ints[AppData.SYSSAVEI_CONFIG + row];
		}

		/// <summary>
		/// The inverse of GetConfig: speed value 0 stores 1 in save_.ints[2], and any other value
		/// stores 0.
		/// </summary>
		private void SetConfig(int row, int value) {
		    if (row == CONFIG_SPEED) apdat_.save_.ints[2] = value == 0 ? 1 : 0;
		    else apdat_.sysSave_.ints[AppData.SYSSAVEI_CONFIG + row] = value;
		}

		public override void SetTouchValue(int type, int value) {
		    type = (int)(type & 0xffff0000);
		    switch (type) {
		    case 0x00010000:
		        // The value is a key bit number, so 20 clicks key 1<<20.
		        canvas_.KeyClick(1 << value);
		        break;
		    case 0x00020000:
				select_=value;
		        // For type_ 1 only select_ changes. Otherwise the selection is turned into
		        // GameForm's cursor: a two-column grid in ModeForm 1, where select 5 with scroll 1
		        // gives StatusX 1, StatusY 1, page 1; or a plain list, where StatusY is the offset
		        // from the scroll.
		        if (type_ == 1) {
		        } else {
					if( GameForm.ModeForm==1){
						GameForm.FormY=1;
						GameForm.StatusX = (select_ - scrollValue_ * 2) % 2;
						GameForm.StatusY = (select_ - scrollValue_ * 2) / 2;
						GameForm.FormPageNow=scrollValue_;
					}else{
						GameForm.StatusY = select_ - scrollValue_;
						GameForm.FormY = scrollValue_;
					}
		        }
		        break;
		    case 0x000c0000:
		        GameForm.MenuSubY = value;
		        GameForm.MenuSubTime = 0;
		        GameForm.ModeForm = 0;
		        break;
		    case 0x000d0000:
		        GameForm.YesNoX = value;
		        break;
		    case 0x000e0000:
		        GameForm.EventYesNo = value;
		        break;
		    case 0x000f0000:
		        GameForm.StatusX = value;
		        break;
		    case 0x00030000:
		        scrollValue_ = value;

		        // Repeats the cursor mapping used for selection, so scrolling keeps
		        // StatusX/StatusY relative to the new page.
		        if (GameForm.ModeForm==1) {
		            GameForm.FormY = 1;
		            GameForm.StatusX = (select_ - scrollValue_ * 2) % 2;
		            GameForm.StatusY = (select_ - scrollValue_ * 2) / 2;
		            GameForm.FormPageNow = scrollValue_;
		        } else {
		            GameForm.StatusY = select_ - scrollValue_;
		            GameForm.FormY = scrollValue_;
		        }
		        break;
		    case 0x00050000:
		        GameForm.FormX = value;
		        break;
		    default:
		        int row = ArrayUtil.IndexOf(CONFIG_VALUES, type);
		        if (row != -1) SetConfig(row, value);
		        else base.SetTouchValue(type, value);
		        break;
		    }
		}

		/// <summary>
		/// Returns false for events handled here and true otherwise. Component 17 always goes to
		/// the camera handler.
		/// </summary>
		public override bool OnTouchEvent(TouchEvent e){
			TouchComponent c = e.component;
			if ( e.component.id == 17 ){
				OnTouchCamera( e.type, e.component.value , e );
				return false;
			}

			if (GameForm.ModeForm==1) {
				bool tf_bug=true;
				int Tseigen=0;
				switch(c.id){
				case 3:
					if((c.value & 0xffff0000)==0x00050000 )
					{
						if( e.type==1 || e.type==2 ){
							// A tab touch gives the signed distance from the current tab, FormX.
							Tseigen=(c.value & 0x0000ffff) - GameForm.FormX;
						}
						tf_bug=false;
					}
					break;
				case 18:
					if(e.type==TouchEvent.TYPE_CLICK )
					{
						// Component 18 value 16 steps one tab left and any other value steps
						// right. The effect slides in the same direction.
						TouchEffect effect = view_.AddEffect( 0 ,c.paintX , c.paintY ,  c.value == 16 ? 2 : 3 , c );
						if ( c.value == 16 ){
							effect.vx_ = -10;
							Tseigen=-1;
						} else {
							effect.vx_ = 10;
							Tseigen=1;
						}		
						tf_bug=false;
					}
					break;
				}
				if( Tseigen!=0){
					// Adding 3 keeps the sum non-negative for steps down to -3; FormX 0 stepped by
					// -1 becomes 2. Switching tabs resets the cursor, page, scroll and selection.
					GameForm.FormX = (GameForm.FormX + Tseigen+3) % 3;
					GameForm.StatusX = 0;
					GameForm.StatusY = 0;
	
					GameForm.FormPageNow=0;
					scrollValue_ = 0;
					select_ = 0;
				
					TouchComponent tc = view_.GetComponent( 3 , 0x00050000 | GameForm.FormX );
					if ( tc != null ){
						view_.AddEffect( 1 , tc.paintX , tc.paintY , -1 , tc );
					}
				}
				return tf_bug;
			
			} else {
				return true;
			}
		}

		public void OnTouchCamera( int type , int v , TouchEvent e ){
			// rel coordinates put the screen centre at (120,120), the frame that the pointer
			// formulas below use.
			int relX = e.x - view_.GetGameWidth()/2 + 120;
			int relY = e.y - view_.GetGameHeight()/2 + 120;
			int absX = e.x;
			int absY = e.y;
			float speedX = e.dx;
			float speedY = e.dy;

			switch ( type ){
			case TouchEvent.TYPE_DOWN:
				TDragOn=0;
				TDragStart=0;

				Log.Info( "TYPE_DOWN " + relX + "," + relY, null);
				touchCameraPoint_.RemoveAllElements();
				touchCameraSpeed_.Set( 0 , 0 , 0 );
				touchDragCamera_ = true;
				touchBuildDrag_ = false;

				// The map's left offset in absolute x. The hit box is the screen scaled by 1/7 and
				// shifted by Camera/7, which matches the ×7 used when setting the pointer.
				int mtempX2 = view_.GetGameWidth()/2 + GameForm.MapMaxY*4 - (GameForm.MapMaxX*4+GameForm.MapMaxY*4)/2 - 2;
				if ( KairoMath.CheckHitPointRect( absX , absY , 
						mtempX2 + (GameForm.CameraX/7) , view_.GetGameHeight()/2 - 60 + (GameForm.CameraY/7) ,
						view_.GetGameWidth()/7 , view_.GetGameHeight()/7 ) ){
					touchBuildDrag_ = true;
				}
				break;
			case TouchEvent.TYPE_CLICK:
				Log.Info( "TYPE_CLICK " + relX + "," + relY + " " + touchCameraPoint_.Size() + " dx=" + speedX + "," + speedY , null );
				// A click acts only if no drag has started. Inside the box it presses key 1<<20,
				// the key FrameMenu treats as confirm. Elsewhere it moves the pointer: with
				// MapMaxX = MapMaxY = 10 the offset is 118, so relX 128 gives PointerX 70.
				if(TDragStart==0){
					if ( touchBuildDrag_ ){
						canvas_.KeyClick(1 << 20 );
					} else {
						GameForm.PointerX = (relX - (120 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2)) * 7;
						GameForm.PointerY = (relY - 60) * 7;
					}
				}
				break;
			case TouchEvent.TYPE_UP:
				Log.Info( "TYPE_UP " + relX + "," + relY + "    " + touchCameraPoint_.Size() + "  dx=" + speedX + "," + speedY , null );
				touchBuildDrag_ = false;
				TDragStart=0;
				break;
			case TouchEvent.TYPE_GRID_DRAG:
				Log.Info( "TYPE_GRID_DRAG " + relX + "," + relY + " " + speedX + ","+ speedY , null);
				if ( touchBuildDrag_ ){
					// A move of 2 or more on either axis starts the drag. TDragStart then stays 1
					// until UP or DOWN, and it also suppresses the click.
					if( speedX>=2 || speedX<=-2 || speedY>=2 || speedY<=-2){
						TDragStart=1;
					}
					if(TDragStart==1){
						if( speedX!=0 || speedY!=0 ){
							GameForm.PointerX = (relX - (120 + GameForm.MapMaxY * 4 - (GameForm.MapMaxX * 4 + GameForm.MapMaxY * 4) / 2 - 2)) * 7;
							GameForm.PointerY = (relY - 60) * 7;
						}
					}
				}
				break;
			case TouchEvent.TYPE_PINCH:
				Log.Info( "TYPE_PINCH " + relX + "," + relY , null);
				break;
			}
		}

		/// <summary>
		/// Keeps the base hash.
		/// </summary>
		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
