/*
 * Tracks up to three portrait positions (0–2) in parallel arrays on the GameLib instance, plus an
 * event image that uses numbers 11 and up. bup_set looks up the number in bup_num_tbl, loads a
 * pattern image into image 4 + pos when that position's image changes, and works out the screen
 * position from the all_ptn width and height; a number of 0 erases through bup_clr. bup_set raises
 * SYS_KEY_BUTTON_OFF in cptDrw, and bup_clr lowers it once every position is empty. bup_disp_chk
 * reports whether any position is occupied while the script is locked or waiting on a message.
 */
using UnityEngine;


public partial class gameSystem
{

    private void ctl_img_free(GameLib app)
    {
        // The slot arrays are reset before the three portrait images (4–6) and image 3 are
        // deleted.
        bup_init(app);

        for(int cnt = 0; cnt < 3; cnt++){
            image_delete(app, 4 + cnt);
        }

        image_delete(app, 3);
    }

    /// <summary>
    /// 立ち絵表示用の初期化
    /// </summary>
    private void bup_init(GameLib app){
        for(int cnt = 0; cnt < 3; cnt++){
            app.bupNum[cnt] = 0;
            app.bupOldNum[cnt] = app.bupImg[cnt] = 0;
            app.bupChr[cnt] = KEY_DIR_16;
            app.face_type[cnt] = 0;
            app.mouth_type[cnt] = 0;
            app.tere_type[cnt] = 0;
            app.face_sub_type[cnt] = 0;
            app.mouth_sub_type[cnt] = 0;
        }

        /* 立ち絵選択初期化 */
        app.bup_active_num = 99;
        app.bup_active_pos = -1;
    }

    /// <summary>
    /// 立ち絵準備設定
    /// </summary>
    private void bup_set(GameLib app, int num, int pos){
        int lp;
        int work = 255;
        int old_num;
        int pos_sub = 0;


        app.map_rewrite_flg = 1;

        if(num != 0){
            // work is the zero-based row of bup_num_tbl; column 0 goes to bupNum, column 2 to
            // bupChr and column 3 is a horizontal offset added to X.
            work = num - 1;
            old_num = app.bupNum[pos];

            // Every number from 11 up shares row 10, so 14 reads row 10, not row 13, and no
            // position stays active.
            if(num < 11){
                app.bupNum[pos] = bup_num_tbl[work][0];
                app.bupChr[pos] = bup_num_tbl[work][2];
                pos_sub = bup_num_tbl[work][3];
                app.bup_active_pos = (short)pos;
            }
            else{
                app.bupNum[pos] = bup_num_tbl[10][0];
                app.bupChr[pos] = bup_num_tbl[10][2];
                pos_sub = bup_num_tbl[10][3];
                app.bup_active_pos = -1;
            }
            // Nothing is reloaded when this number is already shown here; for numbers up to 10 the
            // old image is also kept when the new row gives the same bupNum as before.
            if(app.bupImg[pos] != (sbyte)num){
                if(num <= 10){
                    if(old_num != app.bupNum[pos]){
                        image_delete(app, 4 + pos);

                        if(num <= 1){
                            // Each number from 1 to 10 selects its own pattern table and paired
                            // arguments, always loaded into image 4 + pos.
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup00_ptn, 0x02d1, 0,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 2){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup01_ptn, 0x0300, 0x0001,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 3){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup02_ptn, 0x032F, 0x0002,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 4){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup03_ptn, 0x035E, 0x0003,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 5){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup04_ptn, 0x038D, 0x0004,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 6){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup05_ptn, 0x03BC, 0x0005,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 7){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup06_ptn, 0x03EB, 0x0006,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 8){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup07_ptn, 0x041A, 0x0007,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 9){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup08_ptn, 0x0449, 0x0008,
                            KEY_ALL_WORK_IDX);
                        }
                        else if(num <= 10){
                            image_ptn_set_name_png(app, "set1", 4 + pos, bup09_ptn, 0x0478, 0x0009,
                            KEY_ALL_WORK_IDX);
                        }
                    }
                }
                else{   //背景挿入（イベントCG）
                    if(num >= 11){
                        // The event image always goes into image 4, whatever pos is, with a
                        // directory key offset by num - 11, so 12 uses KEY_DIR_14 + 1.
                        image_ptn_set_name_png(app, "set1", 4, null, -1,
                            KEY_DIR_14 + num - 11, KEY_ALL_WORK_IDX);
                    }
                }
                // Recording the loaded number lets the next call with the same number skip the
                // reload; bupCnt restarts at zero.
                app.bupImg[pos] = (sbyte)num;
                app.bupCnt[pos] = 0;
            }
            app.bupOldNum[pos] = (sbyte)num;
            if(num < 11){
                if(num <= 10){
                    // X centres the pattern on bup_pos_tbl[pos] using half the width from all_ptn,
                    // then adds the row offset; Y puts its bottom at 640 plus screen_ofy. With a
                    // width of 300, a table value of 480 and no offset, X is 330.
                    app.bupPosX[pos] = (short)(bup_pos_tbl[pos]
                    - ((app.all_ptn[(app.bupNum[pos] * 4) + 2] / 2) & 0xffff)
                    + pos_sub);
                    app.bupPosY[pos] = (short)(640 + this.screen_ofy
                    - ((app.all_ptn[(app.bupNum[pos] * 4) + 3]) & 0xffff));
                }
                else{
                    app.bupPosY[pos] = USER_KEY_BUTTON_MAX;
                }
            }
            else{
                // The event image is centred on x 480 with its top at 0, so a width of 960 gives X
                // 0.
                app.bupPosX[pos] = (short)(480- (this.Iget_image_width(4) / 2));
                app.bupPosY[pos] = 0;
            }

            app.cptDrw |= SYS_KEY_BUTTON_OFF;
        }
        else{   /* ERASE REQUESTED */

            // Position 3 means clear all three positions.
            if(pos == 3){
                for(lp = 0; lp < 3; lp++){
                    this.bup_clr(app, lp);
                }
            }else{
                this.bup_clr(app, pos);
            }
        }
    }

    /// <summary>
    /// 立ち絵クリア
    /// </summary>
    private void bup_clr(GameLib app, int pos){

        int lp;

        app.bupNum[pos] = 0;
        app.bupChr[pos] = KEY_DIR_16;
        app.bupOldNum[pos] = app.bupImg[pos] = 0;

        if(app.bup_active_pos == pos){
            app.bup_active_pos = -1;
        }

        // The flag stays set while any position still has a nonzero bupNum.
        for(lp = 0; lp < 3; lp++){
            if(app.bupNum[lp] != 0){
                return;
            }
        }
        app.cptDrw &= ~SYS_KEY_BUTTON_OFF;
    }

    /// <summary>
    /// 何か表示するキャラクターがあるかどうか
    /// </summary>
    private int bup_disp_chk(GameLib app){

        int lp;
        int result = 0;

        // Returns 0 when neither the lock nor the message wait is active, even if portraits are
        // set.
        if(Scr_lock_chk(app) || (app.scr_msg_wait != 0)){
            for(lp = 0; lp < 3; lp++){
                if(app.bupNum[lp] != 0){
                    result = 1;
                    break;
                }
            }
        }
        return result;
    }
}
