public partial class gameSystem {
    /// <summary>
    /// Draws one frame of the shop screen from the state held on app. selSys 0 gives the top list
    /// of groups, and selSys 1 gives the screen of the group in selGrp. Inside a screen, selItm is
    /// the step, selAsk or selOdr is the highlighted row, and genFlg and genCnt add overlays. The
    /// method assigns no field of app; it only reads them, and japan picks Japanese or English text
    /// on every branch.
    /// </summary>
    private void kakin_menu_draw(GameLib app, int flg) {
        int idx_grp;
        int ofy;
        int yy;
        int wint;
        // sct is the y of the first group row and scp the step between rows. Both are set only on
        // the top-level list.
        int sct = 0;
        int scs;
        int scsp;
        int num_scp;
        int scp = 0;
        string str;
        // Group labels, indexed by row number in the top list. Rows 2 and 3 take their text from
        // fixed labels inside the row loop instead of from these entries.
        string[] grp_str_tbl = new string[]{
            "アイテムを購入する",
            "たるもふ危機一髪にチャレンジ！",
            "広告の消去、ＡＭＰを購入する",
            "「広告消去」購入の復元/ＡＭＰ情報の更新",
            "レビューを投稿する"
        };
 
		// English group labels in the same row order as the Japanese table.
		string[] grp_str_tbl_e = new string[]{
            "Buy item",
            "Play Barrel Busters",
            "Buy the ”Ad Eliminator + AMP”set",
            "Restore ”Ad Eliminator”purchase/Update AMP information",
            "Submit review"
        };
 
		// Help text for the top list, three lines per group: group g reads entries g*3, g*3+1 and
		// g*3+2. The blank strings keep every group at exactly three entries, so groups 0 to 4
		// need 15 entries in this order.
		string[] help_str_tbl = new string[]{

            "ＡＭＰ（アスディバインメナスポイント）を",
            "使用してアイテムを購入します。", 
			"セーブすると情報が保存されます。",

            "たるもふチケットやＡＭＰを使用して",
            "便利な武器を手に入れることができます。", "",
            "データ保存後、購入画面へ移行します。", 
			"ＡＭＰの購入は有料コンテンツです。",

            "", 
			"データ保存後､情報取得の通信を実行します。", 
			"未反映分のＡＭＰをアプリへ反映させます。",
            "", 
			"Google Playにアクセスします。",
            "", ""
        };

		// English help in the same three-per-group layout as help_str_tbl. Here a blank sits in a
		// different slot of the group, but each group still spans three entries.
		string[] help_str_tbl_e = new string[]{
            "Use AMP (Asdivine Menace Points) to purchase an item.",
            "Saving now will save the current game data. ", "",
            "The party can obtain various weapons through the use of",
            "Buster Tickets or AMP.", "",
            "Once finished, you will be transferred to the purchase screen.", 
			"Point purchases are paid download content.",

            "", 
			"An information acquisition will occur once saved.", 
			"AMP purchased on the site will be listed here.",
            "", 
			"Accesses Google Play.",
            "", ""
        };

		// Review screen choices: row 0 is writing a review, row 1 is going back. selAsk marks the
		// highlighted one.
		string[] sel_str_write_tbl = new string[]{
            "レビューを書く",
            "戻る"
        };

		string[] sel_str_write_e_tbl = new string[]{
            "Write a review",
            "Return"
        };
 
        // page_dir is 1 when the second detail page lies to the right and -1 when it lies to the
        // left. page_cnt becomes 2 only while a page slide is in progress.
        int idx_page;
		int page_dir = 1;
        int page_cnt = 1;
		// Bit 0x1000 of flg skips the whole draw. No other bit of flg is read in this method.
		if ((flg & 0x1000) != 0) return;
        // The full-screen background window comes first so that every later panel, button and
        // string lands on top of it.
        window_draw(app, 0, 0, 960, 640, KEY_DIR_18, 11, 100);
        // While title_jump is 0, the top panel and the AMP counter can be drawn, and some states
        // stop here after them. With any other value these are skipped and drawing goes straight
        // to the selSys branches.
        if (app.title_jump == 0) {
            // The top panel at (6, 8) appears only on the group list once the
            // sys_save[KEY_DIR_ASTER] flag is set. It also needs either kakin_shop_flg 0 with
            // mnuFlg 0, or kakin_shop_flg 1 with kakin_gatya_flg 0.
            if (app.selSys == 0 && app.sys_save[KEY_DIR_ASTER] != 0) {
                if ((app.kakin_shop_flg == 0 && app.mnuFlg == 0) || (app.kakin_shop_flg == 1 && app.kakin_gatya_flg == 0)) {
                    window_draw(app, 6, 8, 948, 102, 4, 1, 100);
                }
            }
            // The AMP counter at y 597 is hidden while scr_hensu[277] is 9. Otherwise it shows in
            // the same two shop-flag states as the panel above. Under kakin_shop_flg 1 it also
            // shows in group 1 once selSys is not 0, except on the help screens selItm 3 and 4.
            if (app.scr_hensu[277] != 9) {
                if ((app.kakin_shop_flg == 1 && (app.kakin_gatya_flg == 0 || (app.selGrp == 1 && app.selItm != 4 && app.selItm != 3 && app.selSys != 0))) || (app.kakin_shop_flg == 0 && app.mnuFlg == 0)) {
                    this.__setColor(app, 0xffba00);
                    this.setShadowColor(app, 0);
                    if (this.japan) {
                        this.drawString_sub(app, "所持ＡＭＰ", 566, 597, 8);
                    } else {
                        this.drawString_sub(app, "AMP: ", 566, 597, 8);
                    }
                    this.__setColor(app, 0xffffff);
                    // The AMP total shown here comes from the same sint_get call on kakin_hensu
                    // that drives the 13000 check on the purchase row below, so the counter and
                    // the grey-out read one value.
                    this.draw_kazu_str_sub(app, this.sint_get(app, app.kakin_hensu, 0), 1, 770, 597, 1, 8, KEY_DIR_2);
                    this.__setColor(app, 0xffba00);
                    if (this.japan) {
                        this.drawString_sub(app, "ＡＭＰ", 791, 597, 8, KEY_DIR_4);
                    } else {
                        this.drawString_sub(app, "AMP ", 791, 597, 8, KEY_DIR_4);
                    }
                }
            }
            // Drawing ends here, after the background and counter, in several cases:
            // kakin_shop_flg is 0 with a nonzero mnuFlg; kakin_shop_flg is 2 or 3; or the barrel
            // game's first step (selGrp 1, selItm 0) is current with kakin_gatya_flg above 0. Only
            // the title_jump 0 path can return at this point.
            if ((app.kakin_shop_flg == 0 && app.mnuFlg != 0) || (app.kakin_shop_flg == 2 || app.kakin_shop_flg == 3 || (app.selGrp == 1 && app.selItm == 0 && app.kakin_gatya_flg > 0))) return;
        }
        // selSys 0 is the top level. It shows either the notice screen or the list of groups with
        // a help text above it.
        if (app.selSys == 0) {
            // A zero at sys_save[KEY_DIR_ASTER] shows the notice instead of the list. The method
            // returns after the OK button, so the list and help lines appear only once that flag
            // is nonzero. The same flag gates the top panel drawn earlier.
            if (app.sys_save[KEY_DIR_ASTER] == 0) {
                if (this.japan) {
                    this.__setColor(app, 0xffffff);
                    this.setShadowColor(app, 0);
                    this.drawString_sub(app, "ここでは、ゲームをより楽しんでいただくためのアイテムを入手できます。", 480, 106, 9);
                    // Each notice line is placed 26 pixels below the previous one, from y 106. A
                    // gap at y 184 and y 236 sets off the red caution heading.
                    str = string.Format("アイテム入手には「{0}」を消費します。", "AMP");
                    this.drawString_sub(app, str, 480, 132, 9);
                    str = string.Format("「{0}」はゲーム内で入手されるほか、追加でご購入いただくこともできます。", "AMP");
                    this.drawString_sub(app, str, 480, 158, 9);
                    this.__setColor(app, 0xff0000);
                    this.drawString_sub(app, "【ご注意】", 480, 210, 9);
                    this.__setColor(app, 0xffffff);
                    str = string.Format("{0}ご購入時には通信が発生しますが、通信トラブルなどの原因により、", "AMP");
                    this.drawString_sub(app, str, 480, 262, 9);
                    str = string.Format("まれに{0}の購入が失敗することがあります。", "AMP");
                    this.drawString_sub(app, str, 480, 288, 9);
                    this.drawString_sub(app, "この場合はお手数ですが、タイトル画面の「攻略／お問い合わせ」などから", 480, 314, 9);
                    this.drawString_sub(app, "KEMCOユーザサポートにご連絡下さい。トラブル解決のご案内を致します。", 480, 340, 9);
                } else {
                    this.__setColor(app, 0xffffff);
                    this.setShadowColor(app, 0);
                    this.drawString_sub(app, "Items may be acquired here for further enjoyment of", 480, 106, 9);
                    str = string.Format("the game. Each cost a certain number of {0}.", "AMP");
                    this.drawString_sub(app, str, 480, 132, 9);
                    str = string.Format("{0} may be obtained in-game or through transactions.", "AMP");
                    this.drawString_sub(app, str, 480, 158, 9);
                    this.__setColor(app, 0xff0000);
                    this.drawString_sub(app, "【Caution:】", 480, 210, 9);
                    this.__setColor(app, 0xffffff);
                    str = string.Format("When purchasing {0}, a transmission will occur. In the", "AMP");
                    this.drawString_sub(app, str, 480, 262, 9);
                    str = string.Format("event of poor reception, this process may fail.", "AMP");
                    this.drawString_sub(app, str, 480, 288, 9);
                    this.drawString_sub(app, "If this occurs, please contact PRIRITEC's support team using", 480, 314, 9);
                    this.drawString_sub(app, "the ”Contact” button on the title screen to resolve the issue.", 480, 340, 9);
                }
                // The OK button is drawn once for both languages.
                this.draw_win_cur_area(app, 138, 420, 684, 80, 0x4008, 4, 100, 14);
                this.__setColor(app, 0xffff00);
                if (this.japan) {
                    this.drawString_sub(app, "ＯＫ", 480, 448, 9);
                } else {
                    this.drawString_sub(app, "OK", 480, 448, 9);
                }
                return;
            }
            // The number of group rows comes from selMax. With exactly 5 rows they are 90 pixels
            // apart; any other count uses 105 as the step.
            num_scp = app.selMax;
            // Example: with selMax 5, rows start at y 135, 225, 315, 405 and 495. With selMax 4
            // they start at 135, 240, 345 and 450, and each button is 80 pixels high.
            scp = ((num_scp == 5) ? 90 : 105);
            sct = 135;
            // Each row starts white and flat. The row equal to selGrp gets yellow text, the 0x4000
            // bit in wint and scs 4, which draw_win_cur_area receives as its style arguments.
            for (idx_grp = 0; idx_grp < num_scp; idx_grp++) {
                yy = sct + idx_grp * scp;
                wint = 8;
                scs = 0;
                this.__setColor(app, 0xffffff);
                scsp = 100;
                this.setShadowColor(app, 0);
                if (idx_grp == app.selGrp) {
                    wint |= 0x4000;
                    this.__setColor(app, 0xffff00);
                    scs = 4;
                }
                // Row 2 is greyed once the AMP total reaches 13000, and scsp drops from 100 to 50.
                // wint keeps only 8 plus the 0x4000 bit, so a selected row still keeps its
                // highlight frame. The grey replaces the yellow, so a selected row 2 at 13000 or
                // more also has grey text.
                if (idx_grp == 2 && this.sint_get(app, app.kakin_hensu, 0) >= 13000) {
                    this.__setColor(app, 0x949494);
                    wint = 8 | (wint & 0x4000);
                    scsp = 50;
                }
                if (this.japan) {
                    str = grp_str_tbl[idx_grp];
                } else {
                    str = grp_str_tbl_e[idx_grp];
                }
                // Rows 2 and 3 get these fixed labels in place of the table text, in both
                // languages. The other rows keep the entry from their table.
                if (this.japan) {
                    if (idx_grp == 2) {
                        str = "ＡＭＰを購入する";
                    } else if (idx_grp == 3) {
                        str = "ＡＭＰ情報の更新";
                    }
                } else {
                    if (idx_grp == 2) {
                        str = "Buy AMP";
                    } else if (idx_grp == 3) {
                        str = "Update AMP";
                    }
                }
                // The last argument is 14 + row while dialogFlg is 0, and 0 while a dialog is
                // open. The same 14-based numbering, one value per row, runs through every button
                // list in this method.
                this.draw_win_cur_area(app, 138, yy, 684, 80, wint, scs, scsp, (app.dialogFlg == 0) ? 14 + idx_grp : 0);
                // The label sits at x 480, the middle of the 960-wide screen, 28 pixels below the
                // row top inside the 80-pixel box.
                this.drawString_sub(app, str, 480, yy + 28, 9);
            }
            this.__setColor(app, 0xffffff);
            this.setShadowColor(app, 0);
            // Above the list, three lines at y 27, 53 and 79 describe the selected group.
            // Selecting row 2 with 13000 or more AMP replaces them with the holding-limit warning,
            // matching the greyed row.
            if (app.selGrp == 2 && this.sint_get(app, app.kakin_hensu, 0) >= 13000) {
                if (this.japan) {
                    this.drawString_sub(app, "ＡＭＰ（アスディバインメナスポイント）の", 480, 27, 9);
                    this.drawString_sub(app, "所持制限を超えています。ＡＭＰを消費した後、", 480, 53, 9);
                    this.drawString_sub(app, "新たにＡＭＰをご購入ください。", 480, 79, 9);
                } else {
                    this.drawString_sub(app, "You have too many AMP (Asdivine Menace Points)!", 480, 27, 9);
                    this.drawString_sub(app, "Please use some before trying to purchase more.", 480, 53, 9);
                    this.drawString_sub(app, "", 480, 79, 9);
                }
            } else if (this.japan) {
                // For selGrp 2 this reads entries 6, 7 and 8. From group 2 on, the second and
                // third lines switch to red while the first stays white.
                this.drawString_sub(app, help_str_tbl[app.selGrp * 3], 480, 27, 9);
                if (app.selGrp > 1) {
                    this.__setColor(app, 0xff0000);
                }
                this.drawString_sub(app, help_str_tbl[app.selGrp * 3 + 1], 480, 53, 9);
                this.drawString_sub(app, help_str_tbl[app.selGrp * 3 + 2], 480, 79, 9);
            } else {
                this.drawString_sub(app, help_str_tbl_e[app.selGrp * 3], 480, 27, 9);
                if (app.selGrp > 1) {
                    this.__setColor(app, 0xff0000);
                }
                this.drawString_sub(app, help_str_tbl_e[app.selGrp * 3 + 1], 480, 53, 9);
                this.drawString_sub(app, help_str_tbl_e[app.selGrp * 3 + 2], 480, 79, 9);
            }
            return;
        }
        // selSys 1 draws the screen opened from the selected group. Each selGrp value below has
        // its own layout, and only groups 0 and 1 have several steps in selItm.
        if (app.selSys == 1) {
            int page_ofs, _sx, ww, ofy2, page, sxx, sii, row, item_ofs, idx_item;
            if (app.selGrp == 0) {
                // Group 0, step 0: a note that purchases with AMP are confirmed by saving, and one
                // button that is drawn highlighted (wint 0x4008, scs 4).
                if (app.selItm == 0) {
                    this.__setColor(app, 0xffffff);
                    if (this.japan) {
                        this.drawStringCenter("ＡＭＰでの買い物終了後", 480, 200);
                        this.drawStringCenter("データのセーブが必要となります｡", 480, 224);
                    } else {
                        this.drawStringCenter("Point purchases will be confirmed once saved.", 480, 200);
                        this.drawStringCenter(string.Empty, 480, 224);
                    }
                    this.draw_win_cur_area(app, 138, 320, 684, 80, 0x4008, 4, 100, 14);
                    this.__setColor(app, 0xffff00);
                    this.setShadowColor(app, 0);
                    if (this.japan) {
                        this.drawString_sub(app, "買い物画面へ進む", 480, 348, 9);
                    } else {
                        this.drawString_sub(app, "Proceed to purchase screen", 480, 348, 9);
                    }
                } else if (app.selItm == 1) {
                    // Group 0, step 1: buy or quit. The two rows start at y 270, 90 pixels apart,
                    // and selAsk picks the highlighted one.
                    string[] tok_str_buy_tbl;
                    string[] tok_str_e_buy_tbl;
                    tok_str_buy_tbl = new string[]{
                        "アイテム購入",
                        "買い物終了"
                    };
                    tok_str_e_buy_tbl = new string[]{
                        "Buy items",
                        "Quit shopping"
                    };
                    for (idx_grp = 0; idx_grp < 2; idx_grp++) {
                        scs = 0;
                        wint = 8;
                        this.__setColor(app, 0xffffff);
                        this.setShadowColor(app, 0);
                        if (app.selAsk == idx_grp) {
                            this.__setColor(app, 0xffff00);
                            wint |= 0x4000;
                            scs = 4;
                        }
                        this.draw_win_cur_area(app, 138, 270 + idx_grp * 90, 684, 80, wint, scs, 100, 14 + idx_grp);
                        if (this.japan) {
                            this.drawString_sub(app, tok_str_buy_tbl[idx_grp], 480, 298 + idx_grp * 90, 9);
                        } else {
                            this.drawString_sub(app, tok_str_e_buy_tbl[idx_grp], 480, 298 + idx_grp * 90, 9);
                        }
                    }
                } else if (app.selItm == 5) {
                    // Group 0, step 5: the save prompt, warning that declining cancels the
                    // purchases. A yes/no pair follows at y 370.
                    this.__setColor(app, 0xffffff);
                    if (this.japan) {
                        this.drawStringCenter("現在のデータをセーブします｡", 480, 150);
                        this.drawStringCenter("｢いいえ｣を選ぶと購入結果は", 480, 280);
                        this.drawStringCenter("全てキャンセルされます。　", 480, 304);
                    } else {
                        this.drawStringCenter("Save the current game data?", 480, 150);
                        this.drawStringCenter("Selecting ”No” will cancel the current purchase.", 480, 280);
                        this.drawStringCenter(string.Empty, 480, 304);
                    }
                    for (idx_grp = 0; idx_grp < 2; idx_grp++) {
                        scs = 0;
                        wint = 8;
                        this.__setColor(app, 0xffffff);
                        this.setShadowColor(app, 0);
                        if (app.selAsk == idx_grp) {
                            this.__setColor(app, 0xffff00);
                            wint |= 0x4000;
                            scs = 4;
                        }
                        this.draw_win_cur_area(app, 138, 370 + idx_grp * 90, 684, 80, wint, scs, 100, 14 + idx_grp);
                        if (this.japan) {
                            // The rows show ask_str in reverse: row 0 uses entry 1 and row 1 uses
                            // entry 0, so selAsk 0 highlights the entry at index 1. Groups 2 and 3
                            // use the same reversed lookup.
                            this.drawString_sub(app, this.ask_str[1 - idx_grp], 480, 398 + idx_grp * 90, 9);
                        } else {
                            this.drawString_sub(app, this.e_ask_str[1 - idx_grp], 480, 398 + idx_grp * 90, 9);
                        }
                    }
                } else if (app.selItm == 6) {
                    // Group 0, step 6: the save was declined and the purchase cancelled. One
                    // highlighted button leads back to the selection screen.
                    if (this.japan) {
                        this.__setColor(app, 0xffffff);
                        this.drawStringCenter("データのセーブを", 480, 150);
                        this.drawStringCenter("キャンセルしました｡", 480, 174);
                        this.__setColor(app, 0xffff00);
                        this.setHutiColor(app, 0);
                        this.drawString_sub(app, "アイテムの購入は", 480, 250, 5);
                        this.drawString_sub(app, "キャンセルされました｡", 480, 274, 5);
                    } else {
                        this.__setColor(app, 0xffffff);
                        this.drawStringCenter("Data save canceled.", 480, 150);
                        this.drawStringCenter(string.Empty, 480, 174);
                        this.__setColor(app, 0xffff00);
                        this.setHutiColor(app, 0);
                        this.drawString_sub(app, "Item purchase canceled.", 480, 250, 5);
                        this.drawString_sub(app, string.Empty, 480, 274, 5);
                    }
                    this.draw_win_cur_area(app, 138, 420, 684, 80, 0x4008, 4, 100, 14);
                    this.__setColor(app, 0xffff00);
                    this.setHutiColor(app, 0);
                    if (this.japan) {
                        this.drawString_sub(app, "購入選択画面に戻る", 480, 448, 5);
                    } else {
                        this.drawString_sub(app, "Return to selection screen", 480, 448, 5);
                    }
                }
            } else if (app.selGrp == 1) {
                // Group 1 is the barrel game. The help screens, selItm 3 and 4, get a tall window
                // from y 66. Every other step gets the short header window at the top, like the
                // top list's.
                if (app.selItm == 4 || app.selItm == 3) {
                    this.window_draw(app, 6, 66, 948, 480, 4, 1, 100);
                } else {
                    this.window_draw(app, 6, 8, 948, 102, 4, 1, 100);
                }
                // The ticket count shows on every group-1 step except the two help screens. It
                // sits at y 565, one row above the AMP counter at y 597, with the same column
                // positions.
                if (app.selItm != 3 && app.selItm != 4) {
                    this.__setColor(app, 0xffba00);
                    if (this.japan) {
                        this.drawString_sub(app, "たるもふチケット", 566, 565, 8);
                        this.__setColor(app, 0xffffff);
                        this.draw_kazu_str_sub(app, this.get_have_item_num(app, 319, 0), 1, 770, 565, 1, 8, KEY_DIR_2);
                        this.__setColor(app, 0xffba00);
                        this.drawString_sub(app, "枚", 791, 565, 8);
                    } else {
                        this.drawString_sub(app, "Buster Tickets:", 566, 565, 8);
                        this.__setColor(app, 0xffffff);
                        this.draw_kazu_str_sub(app, this.get_have_item_num(app, 319, 0), 1, 770, 565, 1, 8, KEY_DIR_2);
                        this.__setColor(app, 0xffba00);
                        this.drawString_sub(app, string.Empty, 791, 565, 8);
                    }
                }
                this.__setColor(app, 0xffffff);
                this.setShadowColor(app, 0);
                // Step 0: game description plus four choices from gatya_str_tbl, with selAsk
                // highlighting one. The rows start at y 200, 90 pixels apart.
                if (app.selItm == 0) {
                    this.__setColor(app, 0xffffff);
                    if (this.japan) {
                        this.drawString_sub(app, "たるもふ危機一髪は武器ランクと１つ以上の効果が", 480, 27, 9);
                        this.drawString_sub(app, "ランダムに付与された様々な武器がもらえます。", 480, 53, 9);
                        this.drawString_sub(app, "【武器選抜】で挑戦すると、より良いものが当たります。", 480, 79, 9);
                        this.drawString_sub(app, "たるもふの種類を選んだ後、セーブ画面に移行します。", 480, 105, 9);
                        this.drawString_sub(app, "セーブをした後にたるもふ危機一髪の画面に移行します。", 480, 152, 9);
                    } else {
                        this.drawString_sub(app, "Playing Barrel Busters allows the party to receive weapons", 480, 27, 9);
                        this.drawString_sub(app, "with random ranks and effects.", 480, 53, 9);
                        this.drawString_sub(app, "The higher the level challenged, the better the weapons.", 480, 79, 9);
                        this.drawString_sub(app, "After selecting a level, the game will move to the save screen.", 480, 105, 9);
                        this.drawString_sub(app, "Once the game is saved, Barrel Busters can be played.", 480, 152, 9);
                    }
                    for (idx_grp = 0; idx_grp < 4; idx_grp++) {
                        scs = 0;
                        wint = 8;
                        this.__setColor(app, 0xffffff);
                        this.setShadowColor(app, 0);
                        if (app.selAsk == idx_grp) {
                            this.__setColor(app, 0xffff00);
                            wint |= 0x4000;
                            scs = 4;
                        }
                        this.draw_win_cur_area(app, 138, 200 + idx_grp * 90, 684, 80, wint, scs, 100, 14 + idx_grp);
                        if (this.japan) {
                            this.drawString_sub(app, this.gatya_str_tbl[idx_grp], 480, 228 + idx_grp * 90, 9);
                        } else {
                            this.drawString_sub(app, this.e_gatya_str_tbl[idx_grp], 480, 228 + idx_grp * 90, 9);
                        }
                    }
                } else if (app.selItm == 1) {
                    this.__setColor(app, 0xffffff);
                    if (app.kakin_gatya_flg == 1) {
                        if (this.japan) {
                            this.drawString_sub(app, "ゲーム中で手に入るたるもふチケット一枚で", 480, 27, 9);
                            this.drawString_sub(app, "１回たるもふ危機一髪【雑草】を試すことができます。", 480, 53, 9);
                            this.drawString_sub(app, "", 480, 79, 9);
                        } else {
                            this.drawString_sub(app, "Level C barrels can be tested for 1 Buster Ticket.", 480, 27, 9);
                            this.drawString_sub(app, "", 480, 53, 9);
                            this.drawString_sub(app, "", 480, 79, 9);
                        }
                        this.__setColor(app, 0xffff00);
                        this.setShadowColor(app, 0);
                        // The ticket button's last argument drops to 0 while the confirmation
                        // (genFlg) or a dialog is up. The AMP rows below do the same.
                        this.draw_win_cur_area(app, 138, 290, 684, 80, 0x4008, 4, 100, (app.genFlg == 0 && app.dialogFlg == 0) ? 14 : 0);
                        if (this.japan) {
                            this.drawString_sub(app, "たるもふ危機一髪【雑草】を試す！", 480, 304, 9);
                            this.__setColor(app, 0xff0000);
                            this.drawString_sub(app, "たるもふチケット１枚消費", 480, 336, 9);
                        } else {
                            this.drawString_sub(app, "Try Level C!", 480, 304, 9);
                            this.__setColor(app, 0xff0000);
                            this.drawString_sub(app, "Costs 1 Buster Ticket", 480, 336, 9);
                        }
                    } else {
                        if (this.japan) {
                            this.drawString_sub(app, "ＡＭＰを消費して挑戦します。", 480, 27, 9);
                            this.drawString_sub(app, "ストーリーを進めるとより強いものに変更されます。", 480, 53, 9);
                        } else {
                            this.drawString_sub(app, "Uses AMP to play.", 480, 27, 9);
                            this.drawString_sub(app, "As the story progresses, better weapons can be obatined.", 480, 53, 9);
                        }
                        // Rows list types 1 to 4 of gatya_type_tbl and gatya_price_tbl; entry 0 is
                        // not offered here. selOdr picks the highlighted row. Each row has its top
                        // at 170 + row*90, the name at +14 and the price at +46.
                        for (idx_grp = 0; idx_grp < 4; idx_grp++) {
                            scs = 0;
                            wint = 8;
                            scsp = 100;
                            this.__setColor(app, 0xffffff);
                            this.setShadowColor(app, 0);
                            if (app.selOdr == idx_grp) {
                                this.__setColor(app, 0xffff00);
                                wint |= 0x4000;
                                scs = 4;
                            }
                            this.draw_win_cur_area(app, 138, 170 + idx_grp * 90, 684, 80, wint, scs, scsp, (app.genFlg == 0 && app.dialogFlg == 0) ? 14 + idx_grp : 0);
                            if (this.japan) {
                                this.drawString_sub(app, "たるもふ危機一髪　" + this.gatya_type_tbl[idx_grp + 1], 480, 184 + idx_grp * 90, 9);
                            } else {
                                this.drawString_sub(app, "Barrel Busters" + this.e_gatya_type_tbl[idx_grp + 1], 480, 184 + idx_grp * 90, 9);
                            }
                            this.__setColor(app, 0xff0000);
                            if (scsp == 50) {
                                this.__setColor(app, 0x7f0000);
                            }
                            if (this.japan) {
                                // Each row shows the price of its own type, idx_grp + 1, like its
                                // name.
                                this.drawString_sub(app, string.Format("一回{0}ＡＭＰ消費", this.get_str_large_num(app, this.gatya_price_tbl[idx_grp + 1], 1)), 480, 216 + idx_grp * 90, 9);
                            } else {
                                this.drawString_sub(app, string.Format("Cost: {0} AMP", this.get_str_large_num(app, this.gatya_price_tbl[idx_grp + 1], 1)), 480, 216 + idx_grp * 90, 9);
                            }
                        }
                    }
                    // While genFlg is nonzero, a whole-screen fill and the KEY_DIR_25 yes/no
                    // window sit over the list, with selEqu as the chosen answer. The note below
                    // names the cost by kakin_gatya_flg: a ticket when it is 1, otherwise AMP with
                    // no amount given.
                    if (app.genFlg != 0) {
                        this.fillRectRGB(0, 0, 960, 640, 0x7f000000, 0, 1);
                        if (this.japan) {
                            this.sel_window_draw(app, 8, 205, this.menu_sel_str_tbl[KEY_DIR_25], this.menu_sel_ans_str_tbl[KEY_DIR_25], 2, app.selEqu, 14, 0);
                        } else {
                            this.sel_window_draw(app, 8, 205, this.e_menu_sel_str_tbl[KEY_DIR_25], this.e_menu_sel_ans_str_tbl[KEY_DIR_25], 2, app.selEqu, 14, 0);
                        }
                        if (app.kakin_gatya_flg == 1) {
                            this.__setColor(app, 0xffffff);
                            if (this.japan) {
                                this.drawString_sub(app, "たるもふチケットを消費して挑戦しますか？", 480, 227, 9);
                                this.__setColor(app, 0xff0000);
                                this.drawString_sub(app, "（挑戦するを選択するとチケットを消費します）", 480, 259, 9);
                            } else {
                                this.drawString_sub(app, "Use a ticket and do some barrel busting?", 480, 227, 9);
                                this.__setColor(app, 0xff0000);
                                this.drawString_sub(app, "(Selecting ”Play” uses a Buster Ticket.)", 480, 259, 9);
                            }
                        } else if (this.japan) {
                            this.__setColor(app, 0xffffff);
                            this.drawString_sub(app, "ＡＭＰを消費して挑戦しますか？", 480, 227, 9);
                            this.__setColor(app, 0xff0000);
                            this.drawString_sub(app, "（挑戦するを選択するとＡＭＰを消費します）", 480, 259, 9);
                        } else {
                            this.__setColor(app, 0xffffff);
                            this.drawString_sub(app, "Use AMP to play Barrel Busters?", 480, 227, 9);
                            this.__setColor(app, 0xff0000);
                            this.drawString_sub(app, "(Selecting ”Play” uses AMP.)", 480, 259, 9);
                        }
                    }
                } else if (app.selItm == 3) {
                    // Step 3: plain text help, one line per entry of gatya_help, with no buttons
                    // on this screen.
                    this.__setColor(app, 0xffffff);
                    this.setShadowColor(app, 0);
                    for (idx_grp = 0; idx_grp < this.gatya_help.Length; idx_grp++) {
                        if (this.japan) {
                            // Each help line is placed 30 pixels below the one before it,
                            // starting at y 76. The loop runs over gatya_help.Length, so the
                            // English table needs at least as many entries.
                            this.drawString_sub(app, this.gatya_help[idx_grp], 480, 76 + idx_grp * 30, 9);
                        } else {
                            this.drawString_sub(app, this.e_gatya_help[idx_grp], 480, 76 + idx_grp * 30, 9);
                        }
                    }
                } else if (app.selItm == 4) {
                    // Step 4: odds pages. With selOdr 0 there are six pages: four weapon lists,
                    // then effects, then strength. Any other selOdr has three: one weapon list,
                    // effects and strength. num_scp is the page count handed to page_window_draw.
                    num_scp = 6;
                    if (app.selOdr != 0) {
                        num_scp = 3;
                    }
                    // When menu_flick_jump_idx is 0 or more, page_window_draw gets it as the page
                    // with no slide. Otherwise it gets itemIdxSta with the slide in
                    // menu_pos_add_x.
                    if (app.menu_flick_jump_idx >= 0) {
                        this.page_window_draw(app, 480, 40, 28, 36, num_scp, app.menu_flick_jump_idx, 0, 960);
                    } else {
                        this.page_window_draw(app, 480, 40, 28, 36, num_scp, app.itemIdxSta, app.menu_pos_add_x, 960);
                    }
                    // Left column: five type buttons from gatya_type_tbl entries 0 to 4, with
                    // selOdr highlighted. selOdr also chooses which weapon list the right side
                    // shows.
                    for (idx_grp = 0; idx_grp < 5; idx_grp++) {
                        scs = 0;
                        wint = 8;
                        this.__setColor(app, 0xffffff);
                        this.setShadowColor(app, 0);
                        if (app.selOdr == idx_grp) {
                            this.__setColor(app, 0xffff00);
                            wint |= 0x4000;
                            scs = 4;
                        }
                        this.draw_win_cur_area(app, 62, 86 + idx_grp * 90, 142, 80, wint, scs, 100, 14 + idx_grp);
                        if (this.japan) {
                            this.drawString_sub(app, this.gatya_type_tbl[idx_grp], 133, 113 + idx_grp * 90, 9);
                        } else {
                            this.drawString_sub(app, this.e_gatya_type_tbl[idx_grp], 133, 113 + idx_grp * 90, 9);
                        }
                    }
                    // _sx and ofy are offsets added to every position on the detail pages. Both
                    // stay 0 while the page is not sliding.
                    ww = _sx = 0;
                    ofy2 = ofy = 0;
                    // The drag area spans the whole screen from the same -screen_ofx, -screen_ofy
                    // origin used by the full-screen key areas further down.
                    this.drag_area_set(0, -screen_ofx, -screen_ofy, screen_width, screen_height, 0, 0, 0, 0, 0, 0, 0, 0);
                    // While menu_pos_add_x is not 0, req_flush(1) runs and g2d_req_init re-sets
                    // the 2D request with an origin at x 230 + screen_ofx over a 730 by 640 area.
                    // clip_enable_flg is also turned off. _sx and ofy are then reduced by that
                    // origin, so screen coordinates still land in place. Two pages are drawn, and
                    // the block after the loop undoes this set-up.
                    if (app.menu_pos_add_x != 0) {
                        this.req_flush(1);
                        this.g2d_req_init(this.layer_zoom[this.cam_layer], 230 + screen_ofx, ofy - screen_ofy, 730f, 640f, 365f, 320f);
                        this.clip_enable_flg = false;
                        _sx -= 230 + screen_ofx;
                        ofy -= 0 + screen_ofy;
                        page_cnt = 2;
                    }
                    this.__setColor(app, 0xffffff);
                    this.setShadowColor(app, 0);
                    page = app.itemIdxSta;
                    // ww is _sx plus the slide, and the second page sits 960 pixels away in
                    // page_dir's direction. A positive slide sets page_dir to -1, so the previous
                    // page appears one screen to the left. Example: itemIdxSta 2 with slide 100
                    // draws page 2 at _sx + 100 and page 1 at _sx + 100 - 960.
                    for (idx_page = 0; idx_page < page_cnt; idx_page++) {
                        ww = _sx + app.menu_pos_add_x;
                        if (idx_page != 0 && app.menu_pos_add_x > 0) page_dir = -1;
                        // With menu_flick_jump_idx at 0 or more, the second page is that index
                        // instead of the neighbour. page starts from itemIdxSta, so the first page
                        // is itemIdxSta in every case.
                        if (app.menu_flick_jump_idx >= 0 && idx_page > 0) page = app.menu_flick_jump_idx;
                        else page += idx_page * page_dir;
                        // page_ofs is page * 12. When selOdr is 0 it marks where this page's item
                        // names begin in have_item_list.
                        page_ofs = page * 12;
                        ww += 960 * (idx_page * page_dir);
                        ofy2 = ofy;
                        // Which content a page holds depends on selOdr. Weapons are on pages 0 to
                        // 3 when selOdr is 0, or on page 0 otherwise. Effects are on page 4 or
                        // page 1. Any other page shows strength, rarity and effect values.
                        if ((app.selOdr == 0 && page < 4) || (app.selOdr != 0 && page == 0)) {
                            this.__setColor(app, 0xffff00);
                            if (this.japan) {
                                this.drawString_sub(app, "出現する武器", ww + 536, ofy2 + 76, 9);
                            } else {
                                this.drawString_sub(app, "Weapon: ", ww + 536, ofy2 + 76, 9);
                            }
                            // sii selects the four counts shop_price_list[sii*4] to [sii*4+3], and
                            // sxx the first name in have_item_list. For a selOdr above 0, both
                            // come from selOdr - 1 instead of the page.
                            sii = page;
                            sxx = page_ofs;
                            if (app.selOdr != 0) {
                                sii = app.selOdr - 1;
                                sxx = sii * 12;
                            }
                            row = 0;
                            item_ofs = 0;
                            // Each of the four rank groups with a nonzero count gets a rate line
                            // from gatya_rare_tbl[0][selOpt], followed by its item names. Groups
                            // with count 0 draw nothing, and item_ofs only advances per name, so
                            // names are read one after another from sxx.
                            for (idx_grp = 0; idx_grp < 4; idx_grp++) {
                                if (app.shop_price_list[sii * 4 + idx_grp] > 0) {
                                    this.__setColor(app, 0xffff00);
                                    if (this.japan) {
                                        this.drawString_sub(app, "出現確率【" + this.get_str_large_num(app, this.gatya_rare_tbl[0][app.selOpt][idx_grp], 1) + "％】", ww + 536, ofy2 + 102 + row / 2 * 29 + idx_grp * 29, 9);
                                    } else {
                                        this.drawString_sub(app, "Rate: 【" + this.get_str_large_num(app, this.gatya_rare_tbl[0][app.selOpt][idx_grp], 1) + "％】", ww + 536, ofy2 + 102 + row / 2 * 29 + idx_grp * 29, 9);
                                    }
                                    // row counts half-lines here. A rate header takes a whole line
                                    // (2) and each name a half: row % 2 gives x 376 or 696, and
                                    // row / 2 gives the line. The idx_grp * 29 term adds one more
                                    // line of space for each group.
                                    row += 2;
                                    this.__setColor(app, 0xffffff);
                                    for (idx_item = 0; idx_item < app.shop_price_list[sii * 4 + idx_grp]; idx_item++) {
                                        if (this.japan) {
                                            this.drawString_sub(app, this.item_nam_tbl[app.have_item_list[sxx + item_ofs]], ww + 376 + row % 2 * 320, ofy2 + 102 + row / 2 * 29 + idx_grp * 29, 9);
                                        } else {
                                            this.drawString_sub(app, this.e_item_nam_tbl[app.have_item_list[sxx + item_ofs]], ww + 376 + row % 2 * 320, ofy2 + 102 + row / 2 * 29 + idx_grp * 29, 9);
                                        }
                                        row++;
                                        item_ofs++;
                                    }
                                    // Rounds row up to a whole line so the next header starts on
                                    // the left. Example: group 0 with 3 names fills rows 2, 3 and
                                    // 4, ends at 5 and rounds to 6. Group 1's header then lands at
                                    // y 102 + 3*29 + 29 = 218, one blank line below the last name
                                    // at 160.
                                    row = (row + 1) / 2 * 2;
                                }
                            }
                        } else if ((app.selOdr == 0 && page == 4) || (app.selOdr != 0 && page == 1)) {
                            this.__setColor(app, 0xffff00);
                            if (this.japan) {
                                this.drawString_sub(app, "付与される効果", ww + 536, ofy2 + 76, 9);
                            } else {
                                this.drawString_sub(app, "Effects: ", ww + 536, ofy2 + 76, 9);
                            }
                            row = 0;
                            // Effects page: for each group of gatya_op_tbl[selOpt], a rate line
                            // from gatya_rare_tbl[1][selOpt] and then its effect names, three to a
                            // line.
                            for (idx_grp = 0; idx_grp < this.gatya_op_tbl[app.selOpt].Length; idx_grp++) {
                                this.__setColor(app, 0xffff00);
                                if (this.japan) {
                                    this.drawString_sub(app, "付与確率【" + this.get_str_large_num(app, this.gatya_rare_tbl[1][app.selOpt][idx_grp], 1) + "％】", ww + 536, ofy2 + 102 + row / 3 * 29 + idx_grp * 29, 9);
                                } else {
                                    this.drawString_sub(app, "Rate: 【" + this.get_str_large_num(app, this.gatya_rare_tbl[1][app.selOpt][idx_grp], 1) + "％】", ww + 536, ofy2 + 102 + row / 3 * 29 + idx_grp * 29, 9);
                                }
                                // row counts thirds here. A header takes 3 and each name 1: row %
                                // 3 gives x 336, 536 or 736, and row / 3 gives the line. Effect
                                // ids in gatya_op_tbl start at 1, hence the - 1 when indexing
                                // add_para_name.
                                row += 3;
                                this.__setColor(app, 0xffffff);
                                for (idx_item = 0; idx_item < this.gatya_op_tbl[app.selOpt][idx_grp].Length; idx_item++) {
                                    if (this.japan) {
                                        this.drawString_sub(app, this.add_para_name[this.gatya_op_tbl[app.selOpt][idx_grp][idx_item] - 1], ww + 536 - 200 + row % 3 * 200, ofy2 + 102 + row / 3 * 29 + idx_grp * 29, 9);
                                    } else {
                                        this.drawString_sub(app, this.e_add_para_name[this.gatya_op_tbl[app.selOpt][idx_grp][idx_item] - 1], ww + 536 - 200 + row % 3 * 200, ofy2 + 102 + row / 3 * 29 + idx_grp * 29, 9);
                                    }
                                    row++;
                                }
                                // Example: a group of 4 names starting at row 0 fills rows 3 to 6,
                                // ends at 7 and rounds up to 9, so the next header begins a fresh
                                // line.
                                row = (row + 2) / 3 * 3;
                            }
                        } else {
                            // Strength page: one line per entry of gatya_atk_tbl[selOpt], pairing
                            // the "+" bonus at x 400 with the rarity name at x 660 by the same
                            // index. Lines start at y 105, 29 pixels apart.
                            if (this.japan) {
                                this.__setColor(app, 0xffff00);
                                this.drawString_sub(app, "付与される強さ", ww + 400, ofy2 + 76, 9);
                                this.drawString_sub(app, "付与されるレア度", ww + 400 + 260, ofy2 + 76, 9);
                                this.__setColor(app, 0xffffff);
                                for (idx_grp = 0; idx_grp < this.gatya_atk_tbl[app.selOpt].Length; idx_grp++) {
                                    this.drawString_sub(app, this.gatya_rare_str_tbl[idx_grp], ww + 400 + 260, ofy2 + 76 + 29 + idx_grp * 29, 9);
                                    this.drawString_sub(app, string.Format("＋{0}", this.get_str_large_num(app, this.gatya_atk_tbl[app.selOpt][idx_grp], 1)), ww + 400, ofy2 + 76 + 29 + idx_grp * 29, 9);
                                }
                                this.__setColor(app, 0xffff00);
                                this.drawString_sub(app, "付与される効果の数値", ww + 400, ofy2 + 76 + 174, 9);
                                this.drawString_sub(app, "付与確率", ww + 400 + 260, ofy2 + 76 + 174, 9);
                            } else {
                                this.__setColor(app, 0xffff00);
                                this.drawString_sub(app, "Strength: ", ww + 400, ofy2 + 76, 9);
                                this.drawString_sub(app, "Rarity: ", ww + 400 + 260, ofy2 + 76, 9);
                                this.__setColor(app, 0xffffff);
                                for (idx_grp = 0; idx_grp < this.gatya_atk_tbl[app.selOpt].Length; idx_grp++) {
                                    this.drawString_sub(app, this.e_gatya_rare_str_tbl[idx_grp], ww + 400 + 260, ofy2 + 76 + 29 + idx_grp * 29, 9);
                                    this.drawString_sub(app, string.Format("+{0}", this.get_str_large_num(app, this.gatya_atk_tbl[app.selOpt][idx_grp], 1)), ww + 400, ofy2 + 76 + 29 + idx_grp * 29, 9);
                                }
                                this.__setColor(app, 0xffff00);
                                this.drawString_sub(app, "Effects' values: ", ww + 400, ofy2 + 76 + 174, 9);
                                this.drawString_sub(app, "Rate: ", ww + 400 + 260, ofy2 + 76 + 174, 9);
                            }
                            this.__setColor(app, 0xffffff);
                            // From y 279, below the second header at y 250, each line pairs a rate
                            // from gatya_rare_tbl[2][selOpt] with the value at the same index in
                            // gatya_op_lv_tbl[selOpt]. The loop length comes from the rate table
                            // alone.
                            for (idx_grp = 0; idx_grp < this.gatya_rare_tbl[2][app.selOpt].Length; idx_grp++) {
                                this.drawString_sub(app, this.get_str_large_num(app, this.gatya_rare_tbl[2][app.selOpt][idx_grp], 1) + "％", ww + 400 + 260, ofy2 + 76 + 203 + idx_grp * 29, 9);
                                this.drawString_sub(app, string.Format("{0}", this.get_str_large_num(app, this.gatya_op_lv_tbl[app.selOpt][idx_grp], 1)), ww + 400, ofy2 + 76 + 203 + idx_grp * 29, 9);
                            }
                        }
                    }
                    // Restores the default 2D request and turns clipping back on. It uses the same
                    // menu_pos_add_x test as the set-up before the page loop, so the two always
                    // run as a pair.
                    if (app.menu_pos_add_x != 0) {
                        this.req_flush(1);
                        this.g2d_req_init(this.layer_zoom[this.cam_layer]);
                        this.clip_enable_flg = true;
                    }
                    this.__setColor(app, 0xffffff);
                    if (this.japan) {
                        // The Japanese note is drawn twice at the same spot. The first pass prints
                        // the whole sentence in white, with full-width spaces where the key words
                        // go. The second pass prints only those words in pink, padded with the
                        // same spaces so they fill the gaps.
                        this.drawString_sub(app, "「　　」は「　　　　　　　　　　」が「　　　　」になります。", 480, 565, 9);
                        this.__setColor(app, 0xff7676);
                        this.drawString_sub(app, "　気絶　　　付与される効果の数値　　　４分の１　　　　　　　", 480, 565, 9);
                    } else {
                        this.__setColor(app, 0xff7676);
                        this.drawString_sub(app, "Swoon effect value will be reduced to 1/4.", 480, 565, 9);
                    }
                    // Page arrows at both edges move with sysTim: sysTim / 4 % 4 steps through 0
                    // to 3 every four ticks. The left arrow moves left and the right one moves
                    // right, so with sysTim 13 they sit at x 7 and 903. Each arrow has a 50 by 50
                    // key area for KEY_DIR_SC_UP or KEY_DIR_SC_DN.
                    this.draw_ptn_sub2(app, 328, 10 - app.sysTim / 4 % 4, 250, 100, 100, 0, 70, 100, 0, 0, 0, 0, 0, 0);
                    this.sys_key_req(KEY_DIR_SC_UP, 10, 245, 50, 50, 1, 2);
                    this.draw_ptn_sub2(app, 329, 900 + app.sysTim / 4 % 4, 250, 100, 100, 0, 70, 100, 0, 0, 0, 0, 0, 0);
                    this.sys_key_req(KEY_DIR_SC_DN, 895, 245, 50, 50, 1, 2);
                } else if (app.selItm == 5 || app.selItm == 6) {
                    if (this.japan) {
                        this.drawString_sub(app, "たるもふ中････", 480, 53, 9);
                    } else {
                        this.drawString_sub(app, "Playing...", 480, 53, 9);
                    }
                    // Step 6 lays a whole-screen fill and a message window over the status line.
                    // Key area 14 covers the full screen, and pattern 281 moves up to 4 pixels as
                    // sysTim advances.
                    if (app.selItm == 6) {
                        this.fillRectRGB(0, 0, 960, 640, 0x7f000000, 0, 1);
                        this.window_draw(app, 8, 205, 944, 230, 8, 5, 100);
                        this.__setColor(app, 0xffffff);
                        if (this.japan) {
                            this.drawString_sub(app, "武器がいっぱいなのでたるもふ危機一髪を終了します。", 480, 307, 9);
                        } else {
                            this.drawString_sub(app, "Carrying too many weapons to continue playing.", 480, 307, 9);
                        }
                        this.draw_ptn(app, 281, 860, 355 + app.sysTim / 4 % 5);
                        this.sys_key_req(14, -screen_ofx, -screen_ofy, screen_width, screen_height, 1, 2);
                    } else {
                        // While genCnt is 0, only the skip button is drawn at (750, 480). It is
                        // highlighted while sys_save[KEY_DIR_17] is nonzero.
                        if (app.genCnt == 0) {
                            scs = 0;
                            wint = 8;
                            this.__setColor(app, 0xffffff);
                            this.setShadowColor(app, 0);
                            if (app.sys_save[KEY_DIR_17] != 0) {
                                this.__setColor(app, 0xffff00);
                                wint |= 0x4000;
                                scs = 4;
                            }
                            this.draw_win_cur_area(app, 750, 480, 200, 70, wint, scs, 100, 18);
                            if (this.japan) {
                                this.drawString_sub(app, "スキップ", 850, 502, 9);
                            } else {
                                this.drawString_sub(app, "Skip", 850, 502, 9);
                            }
                        } else if (app.genCnt == 1) {
                            this.fillRectRGB(0, 0, 960, 640, 0x7f000000, 0, 1);
                            this.window_draw(app, 8, 205, 944, 230, 8, 5, 100);
                            this.__setColor(app, 0xffff00);
                            if (this.japan) {
                                this.drawString_sub(app, "【" + this.gatya_rare_str_tbl[app.gatya_rare] + "】", 480, 227, 9);
                            } else {
                                this.drawString_sub(app, "【" + this.e_gatya_rare_str_tbl[app.gatya_rare] + "】", 480, 227, 9);
                            }
                            this.draw_ptn(app, 380 + app.gatya_rare, 58, 286);
                            this.__setColor(app, 0xffffff);
                            this._code_drawString2(app, app.code_put_work_str[0], 480, 279, 0, 1, 0);
                            this.draw_ptn(app, 281, 860, 355 + app.sysTim / 4 % 5);
                            // The id passed to both calls is bits 8 to 15 of scr_hensu[1700 +
                            // selUse]; for example, a value of 0x1234 gives 0x12. With yy slots
                            // the icons start at x 480 - (yy - 1) * 60, so 3 slots start at 360,
                            // and none are drawn when yy is 0.
                            yy = this.get_wep_slot_num(app, (short)((app.scr_hensu[1700 + app.selUse] >> 8) & 0xff));
                            if (yy > 0) {
                                this.wep_option_draw(app, 480 - (yy - 1) * 60, 316, (short)((app.scr_hensu[1700 + app.selUse] >> 8) & 0xff), 3);
                            }
                            this.sys_key_req(14, -screen_ofx, -screen_ofy, screen_width, screen_height, 1, 2);
                        } else {
                            // Any other genCnt: a fill, then, only while no dialog is open, the
                            // KEY_DIR_26 prompt with selPos as the answer. Under it goes the cost:
                            // one ticket when kakin_gatya_flg is 1, otherwise the price of type
                            // selOpt.
                            this.fillRectRGB(0, 0, 960, 640, 0x7f000000, 0, 1);
                            if (app.dialogFlg == 0) {
                                if (this.japan) {
                                    this.sel_window_draw(app, 8, 205, this.menu_sel_str_tbl[KEY_DIR_26], this.menu_sel_ans_str_tbl[KEY_DIR_26], 2, app.selPos, 14, 0);
                                } else {
                                    this.sel_window_draw(app, 8, 205, this.e_menu_sel_str_tbl[KEY_DIR_26], this.e_menu_sel_ans_str_tbl[KEY_DIR_26], 2, app.selPos, 14, 0);
                                }
                                this.__setColor(app, 0xff0000);
                                if (this.japan) {
                                    if (app.kakin_gatya_flg == 1) {
                                        this.drawString_sub(app, "たるもふチケット１枚消費", 480, 259, 9);
                                    } else {
                                        this.drawString_sub(app, string.Format("{0}ＡＭＰ消費", this.get_str_large_num(app, this.gatya_price_tbl[app.selOpt], 1)), 480, 259, 9);
                                    }
                                } else {
                                    if (app.kakin_gatya_flg == 1) {
                                        this.drawString_sub(app, "Cost: 1 Buster Ticket", 480, 259, 9);
                                    } else {
                                        this.drawString_sub(app, string.Format("Cost: {0} AMP", this.get_str_large_num(app, this.gatya_price_tbl[app.selOpt], 1)), 480, 259, 9);
                                    }
                                }
                            }
                        }
                        // draw_2d_req_draw is called only on step 5, after whichever genCnt layer
                        // was drawn, and not on step 6.
                        this.draw_2d_req_draw(app);
                    }
                }
            } else if (app.selGrp == 2) {
                // Group 2 explains the purchase flow: saving first, then the connection, then a
                // second connection to confirm, and a manual update if that fails. A reversed
                // yes/no pair starts at y 405.
                this.__setColor(app, 0xffffff);
                if (this.japan) {
                    this.drawStringCenter("ＡＭＰを購入するには､通信を行い", 480, 93);
                    this.drawStringCenter("購入画面で手続きを行う必要があります。", 480, 123);
                    this.drawStringCenter("｢は　い｣を選択すると､セーブ画面に", 480, 153);
                    this.drawStringCenter("移行し､セーブ完了後に通信を行います。", 480, 183);
                    this.drawStringCenter("ＡＭＰ購入後に、ＡＭＰの確認の為､", 480, 225);
                    this.drawStringCenter("再度通信を行います。", 480, 255);
                    this.drawStringCenter("通信後ＡＭＰが確認できない場合", 480, 285);
                    this.drawStringCenter("は｢ＡＭＰ情報の更新｣を選択し､", 480, 315);
                    this.drawStringCenter("手動で行って下さい｡", 480, 345);
                } else {
                    this.drawStringCenter("In order to purchase AMP, a transmission will be", 480, 93);
                    this.drawStringCenter("required to access the main transaction site.", 480, 123);
                    this.drawStringCenter("Selecting ”Yes” will open the save menu and after", 480, 153);
                    this.drawStringCenter("the data has been saved the site will be accessed.", 480, 183);
                    this.drawStringCenter("Once points have been purchased, another", 480, 225);
                    this.drawStringCenter("transmission will occur to validate the transaction.", 480, 255);
                    this.drawStringCenter("If the points cannot be validated after the", 480, 285);
                    this.drawStringCenter("transmission, select ”Update point information”", 480, 315);
                    this.drawStringCenter("to complete the process manually.", 480, 345);
                }
                for (idx_grp = 0; idx_grp < 2; idx_grp++) {
                    this.__setColor(app, 0xffffff);
                    this.setShadowColor(app, 0);
                    wint = 8;
                    scs = 0;
                    if (app.selAsk == idx_grp) {
                        this.__setColor(app, 0xffff00);
                        wint |= 0x4000;
                        scs = 4;
                    }
                    this.draw_win_cur_area(app, 138, 405 + idx_grp * 90, 684, 80, wint, scs, 100, 14 + idx_grp);
                    if (this.japan) {
                        this.drawString_sub(app, this.ask_str[1 - idx_grp], 480, 433 + idx_grp * 90, 9);
                    } else {
                        this.drawString_sub(app, this.e_ask_str[1 - idx_grp], 480, 433 + idx_grp * 90, 9);
                    }
                }
            } else if (app.selGrp == 3) {
                // Group 3 explains that updating AMP needs a save and a connection, followed by a
                // reversed yes/no pair at y 320.
                this.__setColor(app, 0xffffff);
                if (this.japan) {
                    this.drawStringCenter("ＡＭＰ情報の確認をするには", 480, 108);
                    this.drawStringCenter("通信を行う必要があります｡", 480, 132);
                    this.drawStringCenter("｢は　い｣を選択すると､セーブ画面に", 480, 180);
                    this.drawStringCenter("移行し､セーブ完了後に通信を行います。", 480, 204);
                } else {
                    this.drawStringCenter("In order to confirm the current point information,", 480, 108);
                    this.drawStringCenter("a transmission will be required.", 480, 132);
                    this.drawStringCenter("Selecting ”Yes” will open the save menu and after", 480, 180);
                    this.drawStringCenter("the data has been saved, the server will be accessed.", 480, 204);
                }
                for (idx_grp = 0; idx_grp < 2; idx_grp++) {
                    this.__setColor(app, 0xffffff);
                    this.setShadowColor(app, 0);
                    wint = 8;
                    scs = 0;
                    if (app.selAsk == idx_grp) {
                        this.__setColor(app, 0xffff00);
                        wint |= 0x4000;
                        scs = 4;
                    }
                    this.draw_win_cur_area(app, 138, 320 + idx_grp * 90, 684, 80, wint, scs, 100, 14 + idx_grp);
                    if (this.japan) {
                        this.drawString_sub(app, this.ask_str[1 - idx_grp], 480, 348 + idx_grp * 90, 9);
                    } else {
                        this.drawString_sub(app, this.e_ask_str[1 - idx_grp], 480, 348 + idx_grp * 90, 9);
                    }
                }
            } else if (app.selGrp == 4) {
                // Group 4 draws nothing here but the web view controls.
                this.web_view_ctrl_draw(app);
            } else if (app.selGrp == 5) {
                // Group 5 asks for a review and offers the two choices from sel_str_write_tbl or
                // sel_str_write_e_tbl, with selAsk as the highlighted one.
                this.__setColor(app, 0xffffff);
                if (this.japan) {
                    this.drawStringCenter("このアプリのレビューを書いてみませんか？", 480, 138);
                    this.drawStringCenter("あなたのご意見・ご感想はゲームの発展に役立てられます！", 480, 162);
                } else {
                    this.drawStringCenter("Come write a review on Google Play!", 480, 138);
                    this.drawStringCenter("Your ideas will help make our games even better!", 480, 162);
                }
                // The note about saving before connecting appears only when title_jump is 0. The
                // two buttons at y 320 and 410 are drawn either way.
                if (app.title_jump == 0) {
                    if (this.japan) {
                        this.drawStringCenter("｢レビューを書く｣を選択すると､セーブ画面に", 480, 234);
                        this.drawStringCenter("移行し､セーブ完了後に通信を行います。", 480, 258);
                    } else {
                        this.drawStringCenter("Selecting ”Write a review” will take you to the save", 480, 234);
                        this.drawStringCenter("screen and after saving a transmission will occur.", 480, 258);
                    }
                }
                for (idx_grp = 0; idx_grp < 2; idx_grp++) {
                    this.__setColor(app, 0xffffff);
                    this.setShadowColor(app, 0);
                    wint = 8;
                    scs = 0;
                    if (app.selAsk == idx_grp) {
                        this.__setColor(app, 0xffff00);
                        wint |= 0x4000;
                        scs = 4;
                    }
                    this.draw_win_cur_area(app, 138, 320 + idx_grp * 90, 684, 80, wint, scs, 100, 14 + idx_grp);
                    if (this.japan) {
                        this.drawString_sub(app, sel_str_write_tbl[idx_grp], 480, 348 + idx_grp * 90, 9);
                    } else {
                        this.drawString_sub(app, sel_str_write_e_tbl[idx_grp], 480, 348 + idx_grp * 90, 9);
                    }
                }
            }
        }
    }
}
