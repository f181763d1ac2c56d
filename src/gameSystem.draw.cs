/*
 * Turns the shop's drawing calls into queued ScreenRequest records and records touch keys and one
 * drag area. Every drawing helper funnels into req_set, which copies the current colour state and
 * the layer set by g2d_req_init onto a new request, and req_flush hands the whole list to
 * Screen2D.draw and empties it. Colour setters must run before the text calls they are meant to
 * affect, because the text helpers read the colours when they queue. Button helpers can add touch
 * rectangles to sys_key_list, which Main prints and clears after each frame. Images land in
 * image_tbl and pattern rectangles in GameLib.all_ptn, which draw_ptn_sub2 and Iget_image_width
 * read back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public partial class gameSystem
{
    /* 2D描画リクエスト */
    List<ScreenRequest> req_list = new List<ScreenRequest>();
    /// <summary>
    /// The current layer as zoom, origin x, origin y, width, height, starting as the whole 960x640
    /// screen at zoom 1. Each request keeps a reference to whichever array is current when it is
    /// queued.
    /// </summary>
    float[] req_layer = { 1f, 0f, 0f, 960f, 640f };
    /// <summary>
    /// Read by the text helpers at queue time, so changing a colour affects only requests queued
    /// afterwards.
    /// </summary>
    int req_color, req_shadow_color, req_huti_color;
    /* タッチキー（key, x, y, w, h）とドラッグ範囲（id, x, y, w, h） */
    List<int[]> sys_key_list = new List<int[]>();
    /// <summary>
    /// Holds a single area: a later drag_area_set replaces the earlier one, and null means no area.
    /// </summary>
    int[] drag_area;
    /// <summary>
    /// Eight slots, indexed by the number passed to image_ptn_set_name_png; an index of 8 or more
    /// throws.
    /// </summary>
    PngImage[] image_tbl = new PngImage[8];

    private void req_set(string kind, int x, int y, int w, int h, int color, int sub_color, int alpha, int num, string text) {
        ScreenRequest req = new ScreenRequest();
        req.kind = kind;
        req.x = x;
        req.y = y;
        req.w = w;
        req.h = h;
        req.color = color;
        req.sub_color = sub_color;
        req.alpha = alpha;
        req.num = num;
        req.text = text;
        // The layer array is shared rather than copied, which is why g2d_req_init builds a new
        // array instead of editing this one.
        req.layer = this.req_layer;
        this.req_list.Add(req);
    }

    /// <summary>
    /// 以降のリクエストを描くレイヤー（原点、大きさ、拡大率）
    /// </summary>
    private void g2d_req_init(float zoom, float x, float y, float w, float h, float cx, float cy) {
        // A fresh array leaves requests already queued under the old layer unchanged; zoom goes
        // first to match the order ScreenRequest.layer is read in.
        this.req_layer = new float[]{ zoom, x, y, w, h };
    }

    private void g2d_req_init(float zoom) {
        this.g2d_req_init(zoom, 0, 0, screen_width, screen_height, screen_width / 2, screen_height / 2);
    }

    private void req_flush(int n) {
        // Requests are drawn in queue order; without the Clear the next flush would draw the same
        // requests again.
        Screen2D.draw(this.req_list);
        this.req_list.Clear();
    }

    private void draw_2d_req_draw(GameLib app) {
        this.req_flush(0);
    }

    private void __setColor(GameLib app, int color) {
        this.req_color = color;
    }

    private void setShadowColor(GameLib app, int color) {
        this.req_shadow_color = color;
    }

    private void setHutiColor(GameLib app, int color) {
        this.req_huti_color = color;
    }

    /// <summary>
    /// 文字列　style: 1 x中央揃え, 4 縁取り, 8 影付き
    /// </summary>
    private void drawString_sub(GameLib app, string str, int x, int y, int style, int ext = 0) {
        // Bit 1 picks centred text, and bit 4 makes the second colour the edge colour instead of
        // the shadow colour. Example: style 9 (1 | 8) gives "text_center" with the shadow colour,
        // style 5 gives centred text with the edge colour. The whole style is kept in num, so 9
        // shows up as n=9.
        this.req_set(((style & 1) != 0) ? "text_center" : "text", x, y, 0, 0, this.req_color,
            ((style & 4) != 0) ? this.req_huti_color : this.req_shadow_color, 100, style, str);
    }

    private void drawStringCenter(string str, int x, int y) {
        this.drawString_sub(null, str, x, y, 1);
    }

    private void _code_drawString2(GameLib app, string str, int x, int y, int a, int style, int c) {
        this.drawString_sub(app, str, x, y, style);
    }

    /// <summary>
    /// 数値（xで右揃え）
    /// </summary>
    private void draw_kazu_str_sub(GameLib app, int num, int a, int x, int y, int b, int style, int c) {
        // Plain ToString adds no digit grouping, so 13000 is drawn as "13000"; get_str_large_num
        // is the grouped form.
        this.req_set("text_right", x, y, 0, 0, this.req_color, this.req_shadow_color, 100, style, num.ToString());
    }

    private void window_draw(GameLib app, int x, int y, int w, int h, int type, int a, int alpha) {
        this.req_set("window", x, y, w, h, 0, 0, alpha, type, null);
    }

    /// <summary>
    /// ボタン窓　flags 0x4000: カーソル表示、key 0以外: タッチキー登録
    /// </summary>
    private void draw_win_cur_area(GameLib app, int x, int y, int w, int h, int flags, int cur, int alpha, int key) {
        // The cursor bit is cleared before it is stored, so flags 0x4008 queue a button with n=8
        // followed directly by a separate cursor request carrying cur.
        this.req_set("button", x, y, w, h, 0, 0, alpha, flags & ~0x4000, null);
        if ((flags & 0x4000) != 0) {
            this.req_set("cursor", x, y, w, h, 0, 0, alpha, cur, null);
        }
        if (key != 0) {
            this.sys_key_req(key, x, y, w, h, 0, 0);
        }
    }

    /// <summary>
    /// 質問窓と n 個の回答ボタン（キー key から key+n-1）
    /// </summary>
    private void sel_window_draw(GameLib app, int x, int y, string question, string[] answers, int n, int cursor, int key, int a) {
        int idx;
        int wint;
        int bx;

        // The window is centred horizontally by taking x off both sides: x = 100 gives a width of
        // 760.
        this.window_draw(app, x, y, 960 - x * 2, 230, 8, 5, 100);
        this.__setColor(app, 0xffffff);
        this.setShadowColor(app, 0);
        this.drawString_sub(app, question, 480, y + 22, 9);
        for (idx = 0; idx < n; idx++) {
            // 300 wide, 20 apart, centred on 480
            bx = 490 - n * 160 + idx * 320;
            wint = 8;
            // White is set again on every pass, so only the answer under the cursor is drawn
            // yellow.
            this.__setColor(app, 0xffffff);
            if (idx == cursor) {
                wint |= 0x4000;
                this.__setColor(app, 0xffff00);
            }
            // Answer idx gets key key + idx; a key of 0 leaves every answer without a touch key.
            this.draw_win_cur_area(app, bx, y + 120, 300, 80, wint, 4, 100, (key != 0) ? key + idx : 0);
            // The label is centred on its 300-wide button and placed 28 below the button's top.
            this.drawString_sub(app, answers[idx], bx + 150, y + 148, 9);
        }
    }

    /// <summary>
    /// ページ表示　page の印はスワイプ量 ofs に合わせてずれる（w で一つ分）
    /// </summary>
    private void page_window_draw(GameLib app, int x, int y, int size, int step, int pages, int page, int ofs, int w) {
        int idx;
        // The left edge of the first mark, chosen so the row is centred on x. Example: x 480, 4
        // pages, step 40, size 28 gives 480 - 60 - 14 = 406, so the marks start at 406, 446, 486
        // and 526.
        int sx = x - (pages - 1) * step / 2 - size / 2;

        for (idx = 0; idx < pages; idx++) {
            this.req_set("page_mark", sx + idx * step, y - size / 2, size, size, 0x808080, 0, 100, idx, null);
        }
        // The white mark is queued last so it lies over the grey one. A swipe of ofs = -w moves it
        // one full step forward, and integer division truncates: with step 40 and w 480, ofs -480
        // adds 40 but ofs -10 adds nothing.
        this.req_set("page_mark", sx + page * step - ofs * step / w, y - size / 2, size, size, 0xffffff, 0, 100, page, null);
    }

    private void fillRectRGB(int x, int y, int w, int h, int argb, int a, int b) {
        // The top byte of argb becomes a 0 to 100 alpha: 0x80 gives 128 * 100 / 255 = 50, and 0x7F
        // gives 49.
        this.req_set("rect", x, y, w, h, argb & 0xffffff, 0, ((argb >> 24) & 0xff) * 100 / 255, 0, null);
    }

    private void draw_ptn(GameLib app, int ptn, int x, int y) {
        this.draw_ptn_sub2(app, ptn, x, y, 100, 100, 0, 100);
    }

    private void draw_ptn_sub2(GameLib app, int ptn, int x, int y, int zoom_x, int zoom_y, int rot, int alpha, params int[] opt) {
        // Size comes from the pattern's w and h in all_ptn (four ints per pattern), scaled by
        // percent zoom: a 360-wide pattern at zoom 50 is 180. A pattern that was never filled in
        // draws as 0 by 0.
        this.req_set("ptn", x, y, app.all_ptn[ptn * 4 + 2] * zoom_x / 100, app.all_ptn[ptn * 4 + 3] * zoom_y / 100, 0, 0, alpha, ptn, null);
    }

    /// <summary>
    /// レビューページのWebView（ホスト側の部品）
    /// </summary>
    private void web_view_ctrl_draw(GameLib app) {
        this.req_set("webview", 6, 8, 948, 624, 0, 0, 100, 0, null);
    }

    private void sys_key_req(int key, int x, int y, int w, int h, int a, int b) {
        // Keys are kept in registration order, which is the order Main prints them in.
        this.sys_key_list.Add(new int[]{ key, x, y, w, h });
    }

    private void drag_area_set(int id, int x, int y, int w, int h, params int[] opt) {
        this.drag_area = new int[]{ id, x, y, w, h };
    }

    private int sint_get(GameLib app, int[] buf, int idx) {
        return buf[idx];
    }

    private string get_str_large_num(GameLib app, int num, int flg) {
        // Invariant "#,0" groups thousands with commas: 2000 becomes "2,000", while 500 stays
        // "500".
        return num.ToString("#,0", CultureInfo.InvariantCulture);
    }

    private int get_have_item_num(GameLib app, int item, int a) {
        return app.have_item_num[item];
    }

    /// <summary>
    /// 武器の効果スロット数（武器リストで最初に見つかった wep の1バイト目）
    /// </summary>
    private int get_wep_slot_num(GameLib app, short wep) {
        int idx;

        // Scans the weapon list from 1700 and returns the slot count of the first entry whose
        // second byte matches. Example: 1281 is 0x0501, meaning weapon 5 with 1 slot, and 515 is
        // 0x0203, meaning weapon 2 with 3 slots. With no match the result is 0.
        for (idx = 1700; idx < app.scr_hensu.Length; idx++) {
            if (((app.scr_hensu[idx] >> 8) & 0xff) == wep) {
                return app.scr_hensu[idx] & 0xff;
            }
        }
        return 0;
    }

    private void wep_option_draw(GameLib app, int x, int y, short wep, int a) {
        int idx;
        int num = this.get_wep_slot_num(app, wep);

        // Queues one pattern 384 per slot, each 120 to the right of the last: three slots from x
        // 360 are drawn at 360, 480 and 600.
        for (idx = 0; idx < num; idx++) {
            this.draw_ptn(app, 384, x + idx * 120, y);
        }
    }

    /// <summary>
    /// 画像 name/file を no に読み込み、ptn があれば all_ptn の ptn_base から写す
    /// </summary>
    private void image_ptn_set_name_png(GameLib app, string name, int no, int[] ptn, int ptn_base, int file, int a) {
        // The slot is replaced even when PngImage.load returns null, which leaves it empty.
        this.image_tbl[no] = PngImage.load(name, file);
        if (ptn != null) {
            // Raw ints are copied in starting at pattern ptn_base, so a four-int array fills one
            // pattern and a longer array runs on into the following ones. The copy throws if it
            // would pass the end of all_ptn.
            Array.Copy(ptn, 0, app.all_ptn, ptn_base * 4, ptn.Length);
        }
    }

    private void image_delete(GameLib app, int no) {
        this.image_tbl[no] = null;
    }

    private int Iget_image_width(int no) {
        // An empty slot reports width 0 rather than throwing.
        if (this.image_tbl[no] == null) {
            return 0;
        }
        return this.image_tbl[no].width;
    }

    private bool Scr_lock_chk(GameLib app) {
        return app.scr_lock_flg != 0;
    }
}
