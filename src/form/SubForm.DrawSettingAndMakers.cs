/*
 * Draws three screens of the sub form: a three-page shop settings window, a scrollable list of
 * makers, and a detail or negotiation view for one maker. Each method paints with the Graphics
 * object and registers its hit areas through GameView.AddTouch in the same pass, so the touch
 * regions follow whatever was drawn that frame. Shared form state drives all three: page_ and
 * select_ pick the page and highlighted row, scrollValue_ and scrollMaximum_ handle scrolling,
 * frame_ animates the arrows, and makers_, maker_ and clothList_ provide the maker data. Most row
 * touches carry 0x20000 plus a row index.
 */
using kairo.unity.ui;
using kairo.unity.surface;
using kairo.unity.util;
using java.lang;
using java.util;
using GameView = surface.GameView;

namespace form {
    public partial class SubForm : MyFormBase {

        /// <summary>
        /// Paints one of three settings pages chosen by page_ (0, 1 or 2), then the common parts:
        /// page arrows, a help text box and the bottom strip. On every page, select_ equal to the
        /// length of that page's option array means the header button is selected rather than an
        /// option row.
        /// </summary>
        private void DrawShopSetting(Graphics g) {

            // Vertical shift applied to the header and list. At 0, every "-addY" and "+addY" below
            // leaves the coordinate as written.
            int addY = 0;
            // The title shows the page as page_+1 out of 3, so page_ 1 renders as "2/3".
            apdat_.DrawWindow(g, 222, 181, 25, LT("店舗の設定")+" "+(page_+1)+"/3");
            apdat_.DrawBox(g, 15, 78-addY, 221, 220+addY);

            int colCoverInside = Graphics.GetColorOfRGB(207,207,239);
            int colCover = Graphics.GetColorOfRGB(244,199,184);
            int col = Graphics.GetColorOfRGB(255, 255, 255);
            int col2 = Graphics.GetColorOfRGB(218,242,255);

            if(page_ == 0){
                // With the header selected, it gets a filled bar and the seb[6] marker. Otherwise
                // it only gets a touch area whose value is 0x20000 plus the option count, one past
                // the last row's value.
                if(select_ == fukuya.main.AppData.SHOP_SETTING_PRICE_TEXT.Length){
                    g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                    g.FillRect(70,61-addY,100,16);
                    apdat_.resCom_.seb[6].Draw(g, 176, 68-addY, apdat_.resCom_.img, -1);
                }else{
                    GameView.AddTouch(g,27,TYPE_BUILD_CONFIRM,61-addY,160,20,0x20000+fukuya.main.AppData.SHOP_SETTING_PRICE_TEXT.Length);
                }
                Font font = g.GetFont();
                font.SetSize(12, true);
                g.SetFont(font);
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                g.DrawString("商品の価格設定", 120, 62 - addY, 2);
                apdat_.SetFontSizeToSmall(g);

                int x = 47;
                int y = 85-addY;
                for(int i=0; i<fukuya.main.AppData.SHOP_SETTING_PRICE_TEXT.Length; ++i){
                    // The stored price choice is read from save_.ints at index TYPE_BUILD_CONFIRM.
                    // Only that row is highlighted, with colCover while the header is selected and
                    // COLOR_SELECT_FILL otherwise.
                    if(i == apdat_.save_.ints[TYPE_BUILD_CONFIRM]){
                        if(select_ == fukuya.main.AppData.SHOP_SETTING_PRICE_TEXT.Length){
                            g.SetColor(colCover);
                        }else{
                            g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                        }
                        g.FillRect(x,y-2,143,16);
                        // The two seb[23] frames mark the highlighted row at both ends of the
                        // 143-wide bar.
                        apdat_.resCom_.seb[23].DrawFrame(g, 50,y-2,apdat_.resCom_.img,2,-1);
                        apdat_.resCom_.seb[23].DrawFrame(g, 172,y-2,apdat_.resCom_.img,2,-1);
                    }

                    // Rows are 18 px apart from y=85, so row 2 gets its touch area at y 119 and
                    // its text at y 121, with value 0x20002.
                    GameView.AddTouch(g,27,TYPE_BUILD_CONFIRM,y-2,160,20,0x20000+i);
                   
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                    g.DrawString(fukuya.main.AppData.SHOP_SETTING_PRICE_TEXT[i], 120, y, 2);
                    y += 18;
                }
            }else if(page_ == 1){
                // Same layout as the price page, but for the cleaning options.
                if(select_ == fukuya.main.AppData.SHOP_SETTING_CLEANING_TEXT.Length){
                    g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                    g.FillRect(70,61-addY,100,16);
                    apdat_.resCom_.seb[6].Draw(g, 176, 68-addY, apdat_.resCom_.img, -1);
                }else{
                    GameView.AddTouch(g,27,TYPE_BUILD_CONFIRM,61-addY,160,20,0x20000+fukuya.main.AppData.SHOP_SETTING_CLEANING_TEXT.Length);
                }
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                Font font = g.GetFont();
                font.SetSize(12, true);
                g.SetFont(font);
                g.DrawString("清掃業者の設定", 120, 62 - addY, 2);
                apdat_.SetFontSizeToSmall(g);

                int x = 47;
                int y = 85-addY;
                for(int i=0; i<fukuya.main.AppData.SHOP_SETTING_CLEANING_TEXT.Length; ++i){
                    // On this page the stored choice comes from save_.ints[TYPE_FORECAST] instead.
                    if(i == apdat_.save_.ints[TYPE_FORECAST]){
                        if(select_ == fukuya.main.AppData.SHOP_SETTING_CLEANING_TEXT.Length){
                            g.SetColor(colCover);
                        }else{
                            g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                        }
                        g.FillRect(x,y-2,143,16);
                        apdat_.resCom_.seb[23].DrawFrame(g, 38,y-2,apdat_.resCom_.img,2,-1);
                        apdat_.resCom_.seb[23].DrawFrame(g, 184,y-2,apdat_.resCom_.img,2,-1);
                    }

                    GameView.AddTouch(g,27,TYPE_BUILD_CONFIRM,y,160,20,0x20000+i);
                    
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                    g.DrawString(fukuya.main.AppData.SHOP_SETTING_CLEANING_TEXT[i], 120, y, 2);
                    y += 18;
                }
            }else if(page_ == 2){
                // On the priority page the header touch is added after the title, whatever select_
                // is, rather than only when the header is unselected.
                if(select_ == fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT.Length){
                    g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                    g.FillRect(70,61-addY,100,16);
                    apdat_.resCom_.seb[6].Draw(g, 176, 68-addY, apdat_.resCom_.img, -1);
                    
                }
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                Font font = g.GetFont();
                font.SetSize(12, true);
                g.SetFont(font);
                g.DrawString("店員の方針", 120, 62 - addY, 2);
                apdat_.SetFontSizeToSmall(g);

                GameView.AddTouch(g,27,TYPE_BUILD_CONFIRM,61-addY,160,20,0x20000+fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT.Length);
                
                int y = 85-addY;
                // Each row is a label followed by a horizontal set of Character.PRIORITY_TEXT
                // choices. The stored choice for row i sits in save_.ints[TYPE_COORDINATE + i].
                for(int i=0; i<fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT.Length; ++i){
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLUE);
                    g.DrawString(fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT[i], 36, y, 1);
                    if(select_ != fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT.Length && select_ == i){
                        // frame_%20/5 steps through 0,1,2,3 and repeats every 20 frames. For
                        // example, frame_ 37 gives 3, which puts the arrows at x 97 and 208, so
                        // they move apart and snap back.
                        apdat_.resCom_.seb[15].DrawFrame(g, 100-frame_%20/5, y, apdat_.resCom_.img, 0, -1);
                        apdat_.resCom_.seb[15].DrawFrame(g, 205+frame_%20/5, y, apdat_.resCom_.img, 1, -1);
                    }
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                    int x2 = 124;
                    // Choices are laid out TYPE_ITEM_USE pixels apart, starting at x 124.
                    for(int j=0; j<fukuya.data.Character.PRIORITY_TEXT.Length; ++j){
                        if(apdat_.save_.ints[TYPE_COORDINATE + i] == j){
                            if(select_ == fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT.Length){
                                g.SetColor(colCover);
                            }else{
                                g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                            }
                            // The highlight behind the chosen option is 18 px wide for Japanese
                            // text and 28 px for other languages.
                            if(Language.Japanese()){
                                g.FillRect(x2-3,y-3,18,16);
                            }else{
                                g.FillRect(x2-3,y-3,28,16);
                            }
                            
                        }
                        // Only the focused row exposes touches for its individual choices, valued
                        // 0xD0000 plus the choice index.
                        if(select_ != fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT.Length && select_ == i){
                            GameView.AddTouch(g,28,x2-16,y-5,TYPE_BUILD_CONFIRM,20,0xD0000+j,TouchOption.Create(4));
                        }

                        g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                        
                        g.DrawString(fukuya.data.Character.PRIORITY_TEXT[j], x2, y, 1);
                        x2 += TYPE_ITEM_USE;
                    }
                    // Rows that are not focused, and every row while the header is selected, get
                    // one whole-row touch valued 0x20000 plus the row index instead.
                    if(select_ == fukuya.main.AppData.SHOP_SETTING_PRIORITY_TEXT.Length || select_ != i){
                        GameView.AddTouch(g,27,TYPE_BUILD_RACK,y-3,180,16,0x20000+i);
                    }
                    
                    y += 18;
                }
            }


            // Left and right page arrows from seb[4], offset by the same 0 to 3 step as the
            // priority arrows so they pulse outward.
            GameView.AddTouch(g, 1, TYPE_MAKER_RANKING - frame_%20/5, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 3, 16);
            GameView.AddTouch(g, 1, 193 + frame_%20/5, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 1, 18);

            g.SetColor(col);
            g.FillRect(29,177,176,37);
            g.SetColor(col2);
            g.FillRect(30,178,174,35);
            g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
            // Help text texts_[0] is laid out inside a white-framed light-blue box at (29,177),
            // 176 by 37.
            TextLayout.Draw(g, texts_[0], 29, 177, 176, 37, fukuya.main.AppData.COLOR_TEXT_BLACK, 4, TYPE_REQUEST_DETAIL);

            g.SetColor(colCoverInside);
            g.FillRect(18,174-addY,199,1);

            // The clip allows only 21 rows starting at y 195, so the two frames drawn at y 225
            // fall mostly outside it and are cut down to the part inside that band. ClearClip
            // follows so later drawing is not clipped.
            g.SetClip(0,195+addY,GameForm.VIEW_W,21);
            apdat_.resCom_.seb[TYPE_COORDINATE_CONFIRM].DrawFrame(g, 19,225+addY,apdat_.resCom_.img,0,1);
            apdat_.resCom_.seb[3].DrawFrame(g, 199,225+addY,apdat_.resCom_.img,0,0);
            g.ClearClip();

            
        }

        /// <summary>
        /// Shows up to four makers from makers_, starting at scrollValue_, in 33-pixel rows. Slots
        /// past the end of the list get only their background.
        /// </summary>
        private void DrawMakerList(Graphics g) {

            apdat_.DrawWindow(g, 222, 180, 25, "メーカー情報");
            apdat_.DrawBox(g, 14, 78, 222, 220);

            g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
          
            g.DrawString("ﾒｰｶｰ名", 65, 64, 1);
            if(Language.Japanese()){
                g.DrawString("提供数", 174, 64, 1);
            }else{
                g.DrawString2(LF("9, , +1"),"提供数", 170, 64, 1);
            }


            int col = Graphics.GetColorOfRGB(218,223,182);
            int col2 = Graphics.GetColorOfRGB(235,255,219);
            int col3 = Graphics.GetColorOfRGB(255,229,157);
            int colSelect = Graphics.GetColorOfRGB(36,255,41);
            int colSelect2 = Graphics.GetColorOfRGB(187,255,190);

            int x = 23;
            int y = 82;
            int w = 189;
            int h = 133;

            // Four rows of 33 px take 132 of the 133-pixel panel height set in h.
            int height = 33;
            int num = 4;
            g.SetColor(col);
            g.FillRect(x,y,w,h);
            
            int yy = y;
            for(int i=0; i<num; ++i){
                g.SetColor(col2);
                // Each row has a two-tone background: a light upper half and a 15-pixel band
                // starting 16 px down for the status line.
                g.FillRect(x+1,yy+1,w-2,32);
                g.SetColor(col3);
                g.FillRect(x+1,yy+1+16,w-2,15);

                // Called with null for every slot, so each of the four rows gets its panel frame
                // even when no maker fills it.
                DrawMakerPanel(g, null, x+4,yy+1);

                // The row index is offset by scrollValue_. For example, scrollValue_ 2 puts
                // makers_[3] in row i=1, with touch value 0x20003.
                int index = i + scrollValue_;
                if(index < makers_.Size()){
                    fukuya.data.Maker m = (fukuya.data.Maker)makers_.ElementAt(index);
                    // The count shown is the size of the list returned for this maker,
                    // right-aligned at x 207.
                    Vector list = apdat_.GetMakerSuuplyClothes(m);
                    
                    
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                    g.DrawString(m.name_, 65, yy+4, 1);
                    g.DrawString(StringUtil.Replace(LT("<0>品"), JString.ValueOf(list.Size())), 207, yy+4, 4);
                    apdat_.resCom_.seb[104].DrawFrame(g, 35, yy+9, apdat_.resCom_.img, m.icon_,-1);
                    
                    // Contracted makers show a friendship gauge, placed 5 px further left outside
                    // Japanese. Other makers show a red "not contracted" label.
                    if(m.contract_){
                        g.SetColor(fukuya.main.AppData.COLOR_TEXT_AQUA);
                        g.DrawString("親密", 65, yy+19, 1);

                        if(Language.Japanese()){
                            DrawMakerFriendship(g, m.friendship_, 123,yy+17);
                        }else{
                            DrawMakerFriendship(g, m.friendship_, 118,yy+17);
                        }

                    }else{
                        g.SetColor(fukuya.main.AppData.COLOR_TEXT_RED);
                        g.DrawString("契約してません", 65, yy+19, 1);
                    }

                    // select_ holds an index into makers_, not a row index. The highlight
                    // therefore follows the maker as the list scrolls and disappears when it
                    // scrolls out of view.
                    if(index == select_){

                        g.SetColor(colSelect);
                        g.DrawRect(x,yy,w,height);
                        g.SetColor(colSelect2);
                        g.DrawRect(x+1,yy+1,w-2,height-2);
                        g.SetColor(colSelect);
                        g.DrawRect(x+2,yy+2,w-4,height-4);

                        apdat_.resCom_.seb[7].Draw(g,  18, yy+20, apdat_.resCom_.img, -1);
                    }
                    GameView.AddTouch(g, 11,x,yy,w,height,0x20000+(scrollValue_ + i));
                }
                yy += height;
            }

            // Scrollbar touch along the right edge, given scrollMaximum_, the four visible rows
            // and the base value 0x20000.
            GameView.AddTouch(g, 12, 224,79,3,139,0x40000, TouchOption.Create(new int[]{scrollMaximum_, num, 0x20000}));
        }

        /// <summary>
        /// Draws the maker in maker_ in one of two layouts. Contracted makers get friendship
        /// progress, a scrollable grid of supplied clothes and a purchase button. Other makers get
        /// a preview of up to four of their clothes, the negotiation price and a negotiate button.
        /// </summary>
        private void DrawMakerDetail(Graphics g) {

            string title = "";
            if(maker_.contract_){
                title = LT("メーカー詳細");
            }else{
                title = LT("ﾒｰｶｰと交渉");
            }
            // With more than one maker, the title gets a position counter and page arrows. select_
            // is the maker's index, so select_ 0 out of 5 makers shows "1/5".
            if(makers_.Size() > 1){
                title = title + " " + (select_+1) + "/" + makers_.Size();
            }


            apdat_.DrawWindow(g, 222, 180, 25, title);
             if(makers_.Size() > 1){
                GameView.AddTouch(g, 1, TYPE_MAKER_RANKING - frame_%20/5, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 3, 16);
                GameView.AddTouch(g, 1, 193 + frame_%20/5, TYPE_CLOTH_ITEM, apdat_.resCom_.seb[4], 1, 18);
            }

            int colWhite = Graphics.GetColorOfRGB(255,255,255);
            int colMaker = Graphics.GetColorOfRGB(197,219,255);
            int colMakerFill = Graphics.GetColorOfRGB(255,233,159);
            int colMakerText = Graphics.GetColorOfRGB(156,109,7);

            if(maker_.contract_){
                apdat_.DrawBox(g, 14, 78, 222, 141);
                apdat_.DrawBox(g, 14, 142, 222, 200);

                // Both the supply count in the header and the grid below come from this one list.
                Vector list = apdat_.GetMakerSuuplyClothes(maker_);

                apdat_.resCom_.seb[104].DrawFrame(g, 17, 61, apdat_.resCom_.img, maker_.icon_,-1);
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                g.DrawString(maker_.name_, 37, 64, 1);
                
                
                if(Language.English()){
                    g.DrawString(StringUtil.Replace(LT("提供 <0>品"), JString.ValueOf(list.Size())), 219, 64, 4);
                }else{
                  

                    g.DrawString(StringUtil.Replace(LT("提供 <0>品"), JString.ValueOf(list.Size())), 211, 64, 4);
                }
                
                
                
                // The event image is clipped to 47 rows from y 90, so only its top band shows
                // behind the speech bubble.
                g.SetClip(0, 90, GameForm.VIEW_W, 47);
                resEvents_[0].seb[0].DrawFrame(g, 28,90,resEvents_[0].img,0,-1);
                g.ClearClip();

                // When save_.ints[1] is 1, the white fill is drawn in an alternate render mode.
                // The mode is reset right after so later drawing is unaffected. The same pattern
                // recurs below.
                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(1,127,128);
                g.SetColor(colWhite);
                g.FillRect(19,84,196,53);
                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(0,255,0);
                apdat_.DrawFukidashiBase(g,14,84,186,TYPE_MAKER_FRIENDSHIP,-1,1);
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                g.DrawString(maker_.explain_[0], 110, 91, 2);
                g.DrawString(maker_.explain_[1], 110, 105, 2);
                
                
                fukuya.data.Character chara = (fukuya.data.Character)apdat_.characters_[maker_.chara_];
                chara.Draw(g,209,132);

                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(1,127,128);
                g.SetColor(colWhite);
                g.FillRect(200,128,16,9);
                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(0,255,0);

                DrawMakerFriendship(g, maker_.friendship_, 20,122);
                // The remaining count is shown only while a next friendship threshold exists. For
                // example, conditions_ {10,30,60}, friendship_ 1 and salesCount_ 22 show 8. At
                // friendship_ 3 the guard skips it, which keeps the index in range.
                if(maker_.friendship_ < maker_.conditions_.Length){
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                    // Japanese-style layout puts the number before a single seb[87] frame. The
                    // other layout wraps the number between frames 0 and 1.
                    if(fukuya.main.AppData.IsJapaneseStyle()){
                        g.DrawString(fukuya.main.AppData.CommaSeparate(maker_.conditions_[maker_.friendship_] - maker_.salesCount_), 146,126,4);
                        apdat_.resCom_.seb[87].DrawFrame(g, 153,128,apdat_.resCom_.img,0,-1);
                    }else{
                        g.DrawString(fukuya.main.AppData.CommaSeparate(maker_.conditions_[maker_.friendship_] - maker_.salesCount_), 193,127,4);
                        apdat_.resCom_.seb[87].DrawFrame(g, 105,128,apdat_.resCom_.img,0,-1);
                        apdat_.resCom_.seb[87].DrawFrame(g, 196,128,apdat_.resCom_.img,1,-1);
                    }
                }

                int num = 16;
                int sum = 3;
                int count = 0;
                
                int y = 148;

                // The grid shows two clothes per line and at most three lines, so each scroll step
                // moves six items. For example, scrollValue_ 1 starts at item 6 and shows items 6
                // to 11.
                for(int i=6*scrollValue_; i<list.Size(); i+=2){

                    int x = 21;
                    for(int j=0; j<2; ++j){

                        // Stops partway through a line when the list has an odd number of items
                        // left.
                        if(i+j >= list.Size()){
                            break;
                        }

                        fukuya.data.Cloth c = (fukuya.data.Cloth)list.ElementAt(i+j);

                        string s;
                        // Clothes not yet visible get a gray square and a placeholder name instead
                        // of their icon and name.
                        if(c.visible_){
                            apdat_.resCom_.seb[23].DrawFrame(g, x, y, apdat_.resCom_.img, c.icon_, -1);
                            s = c.name_;
                            g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                        }else{
                            g.SetColor(fukuya.main.AppData.COLOR_TEXT_GRAY);
                            g.FillRect(x+1,y+1,14,14);
                            s = " ?  ?  ?  ?";
                        }

                        g.DrawString(s, x+20,y+3,1);
                        x += 105;
                    }
                    y += num;

                    count++;
                    if(count >= sum){
                        break;
                    }
                }
                
                
                // When clothList_ is empty, a message is drawn and no purchase button or touch is
                // added.
                if(clothList_.Size() == 0){
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                    if(Language.English()){
                        g.DrawString2(LF("12, ,"),"全商品を契約済み",120,205,2);
                    }else{
                        g.DrawString("全商品を契約済み", 120, 205, 2);
                    }

                }else{
                    g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                    g.FillRect(70,202,100,16);
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                    if(Language.English()){
                        g.DrawString2(LF("12, ,"),"新商品の買い付け", 120, 205, 2);
                    }else{
                        g.DrawString("新商品の買い付け", 120, 205, 2);
                    }

                    GameView.AddTouch(g,2,TYPE_BUILD_CONFIRM,195,160,40,0x20000);

                    // Takes the icons of the first two clothes in apdat_.clothes_ whose maker_ is
                    // this maker, to flank the button. If fewer than two match, the unfilled slots
                    // keep the array default of 0 and that frame is drawn.
                    int[] icons = new int[2];
                    int count2 = 0;

                    for(int i=0; i<apdat_.clothes_.Length; ++i){
                        if(apdat_.clothes_[i].maker_ == maker_){
                            icons[count2++] = apdat_.clothes_[i].icon_;
                        }
                        if(count2 == 2){
                            break;
                        }
                    }
                    apdat_.resCom_.seb[23].DrawFrame(g, 50,202,apdat_.resCom_.img, icons[0], -1);
                    apdat_.resCom_.seb[23].DrawFrame(g, 172,202,apdat_.resCom_.img, icons[1], -1);
                }

                
                // The scrollbar is given a visible count of 1 because it scrolls in whole steps of
                // three lines.
                GameView.AddTouch(g, 12, 224,143,3,56,0x40000, TouchOption.Create(new int[]{scrollMaximum_, 1, 0x20000}));
                
            }else{
                apdat_.DrawBox(g, 14, 78, 222, 200);
                
                apdat_.resCom_.seb[104].DrawFrame(g, 17, 61, apdat_.resCom_.img, maker_.icon_,-1);

                // Unlike the contracted branch, the count comes from scanning every entry in
                // apdat_.clothes_ for a matching maker_, not from the supply list.
                int count = 0;
                for(int i=0; i<apdat_.clothes_.Length; ++i){
                    if(apdat_.clothes_[i].maker_ == maker_){
                        count++;
                    }
                }
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                g.DrawString(maker_.name_, 37, 64, 1);
                
                if(Language.English()){
                    g.DrawString(StringUtil.Replace(LT("提供 <0>品"), JString.ValueOf(count)), 219, 64, 4);
                }else{
               
                    g.DrawString(StringUtil.Replace(LT("提供 <0>品"), JString.ValueOf(count)), 211, 64, 4);
                }

                resEvents_[0].seb[0].DrawFrame(g, 28,90,resEvents_[0].img,0,-1);
                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(1,127,128);
                g.SetColor(colWhite);
                g.FillRect(19,84,196,39);
                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(0,255,0);
                apdat_.DrawFukidashiBase(g,18,84,196,TYPE_MAKER_FRIENDSHIP,2,1);
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                g.DrawString(maker_.explain_[0], 120, 88, 2);
                g.DrawString(maker_.explain_[1], 120, 102, 2);
                
                
                fukuya.data.Character chara = (fukuya.data.Character)apdat_.characters_[maker_.chara_];
                // The character is clipped to the top 140 rows so it does not spill into the
                // featured-products box below.
                g.SetClip(0,0,GameForm.VIEW_W,140);
                chara.Draw(g,195,144);
              
                g.ClearClip();

                g.SetColor(colMaker);
                g.FillRect(20,125,74,16);
                g.SetColor(colMakerFill);
                g.FillRect(21,126,72,14);
                g.SetColor(colMakerText);
                g.DrawString("主力商品", 33, 127, 1);
                
                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(1,159,96);
                g.SetColor(colMaker);
                g.FillRect(20,140,196,37);
                g.SetColor(colWhite);
                g.FillRect(21,141,194,35);
                
                if(apdat_.save_.ints[1] == 1) g.SetRenderMode(0,255,0);
                
                // Fixed slot positions for a two-by-two grid. The first four clothes found for
                // this maker fill them in catalogue order.
                int[] x2 = new int[]{25,130,25,130};
                int[] y2 = new int[]{142,142,158,158};
               
                int count2 = 0;
                for(int i=0; i<apdat_.clothes_.Length; ++i){
                    if(apdat_.clothes_[i].maker_ == maker_){
                        fukuya.data.Cloth cloth = apdat_.clothes_[i];
                        apdat_.resCom_.seb[23].DrawFrame(g, x2[count2], y2[count2],apdat_.resCom_.img,cloth.icon_,-1);
                        g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLUE);
                        g.DrawString(cloth.name_, x2[count2]+21, y2[count2]+3, 1);
                        count2++;
                    }

                    // Stops once four slots are filled, which also keeps count2 within the
                    // four-entry position arrays.
                    if(count2 >= 4){
                        break;
                    }
                }

                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLUE);
                g.DrawString("交渉費用", 48, 182, 1);

                // The price turns red when save_.lngs[0] is below maker_.contractPrice_. Otherwise
                // it keeps the blue set above.
                if(apdat_.save_.lngs[0] < maker_.contractPrice_){
                    g.SetColor(fukuya.main.AppData.COLOR_TEXT_RED);
                }

                // GetJPMoney formats the price only when Jp() holds and sysSave_.ints[17] is 0.
                // Every other case goes through YEN.
                if(Jp() && apdat_.sysSave_.ints[17] == 0){
                    g.DrawString(fukuya.main.AppData.GetJPMoney(maker_.contractPrice_), 190, 182, 4);
                }else{
                    g.DrawString(YEN("円", maker_.contractPrice_), 190, 182, 4);
                }

                g.SetColor(fukuya.main.AppData.COLOR_SELECT_FILL);
                g.FillRect(90,202,60,16);
                g.SetColor(fukuya.main.AppData.COLOR_TEXT_BLACK);
                g.DrawString("交渉する", 120, 205, 2);

                // Touch area for the negotiate button, valued 0x20000.
                GameView.AddTouch(g,2,TYPE_LEARN_TALENT,182,100,56,0x20000);

                // Same first-two-icon scan as the purchase button, placed at x 70 and 150 around
                // the narrower button.
                int[] icons = new int[2];
                count2 = 0;

                for(int i=0; i<apdat_.clothes_.Length; ++i){
                    if(apdat_.clothes_[i].maker_ == maker_){
                        icons[count2++] = apdat_.clothes_[i].icon_;
                    }
                    if(count2 == 2){
                        break;
                    }
                }

                apdat_.resCom_.seb[23].DrawFrame(g, 70,202,apdat_.resCom_.img, icons[0], -1);
                apdat_.resCom_.seb[23].DrawFrame(g, 150,202,apdat_.resCom_.img, icons[1], -1);
            }
      
            
        }
    }
}
