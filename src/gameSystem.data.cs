public partial class gameSystem
{
    /* 定数 */
    const int KEY_DIR_2 = 2;
    const int KEY_DIR_4 = 40;
    const int KEY_DIR_14 = 28;            // first event picture file
    const int KEY_DIR_16 = 30;            // no character
    const int KEY_DIR_17 = 31;            // sys_save: lottery skip
    const int KEY_DIR_18 = 0;             // background window type
    const int KEY_DIR_25 = 0;             // menu_sel: play
    const int KEY_DIR_26 = 1;             // menu_sel: play again
    const int KEY_DIR_ASTER = 53;         // sys_save: shop visited
    const int KEY_ALL_WORK_IDX = 105;
    const int KEY_DIR_SC_UP = 20;         // touch key: previous page
    const int KEY_DIR_SC_DN = 21;         // touch key: next page
    const int SYS_KEY_BUTTON_OFF = 0x40;  // cptDrw: portraits shown
    const int USER_KEY_BUTTON_MAX = 32;

    /* 画面 */
    bool japan = true;
    bool clip_enable_flg = true;
    int screen_ofx, screen_ofy;
    int screen_width = 960, screen_height = 640;
    int cam_layer;
    float[] layer_zoom = { 1f };

    /* ショップ */
    string[] ask_str = { "いいえ", "は　い" };
    string[] e_ask_str = { "No", "Yes" };

    string[] gatya_str_tbl = { "たるもふチケットで挑戦する", "ＡＭＰで挑戦する", "たるもふ危機一髪の説明", "出現する武器と確率" };
    string[] e_gatya_str_tbl = { "Play with a Buster Ticket", "Play with AMP", "About Barrel Busters", "Weapons and rates" };

    // 0 is the ticket type, 1 to 4 the AMP types
    string[] gatya_type_tbl = { "【雑草】", "【若葉】", "【大樹】", "【名木】", "【武器選抜】" };
    string[] e_gatya_type_tbl = { " Level C", " Level B", " Level A", " Level S", " Level SS" };
    int[] gatya_price_tbl = { 0, 500, 1000, 2000, 3000 };

    string[] gatya_help = {
        "たるもふ危機一髪では、１回の挑戦で武器が１つもらえます。",
        "武器のランクと効果はランダムで決まります。",
        "【雑草】はたるもふチケット１枚で挑戦できます。",
        "そのほかの種類はＡＭＰを消費して挑戦します。",
        "種類によって出現する武器と確率が変わります。",
        "確率は「出現する武器と確率」で確認できます。",
        "武器がいっぱいのときは挑戦できません。"
    };
    string[] e_gatya_help = {
        "Each play of Barrel Busters gives the party one weapon.",
        "The weapon's rank and effects are decided at random.",
        "Level C can be played for 1 Buster Ticket.",
        "The other levels are played with AMP.",
        "The weapons and their rates depend on the level.",
        "The rates are listed under ”Weapons and rates”.",
        "Barrel Busters cannot be played while carrying too many weapons."
    };

    string[] gatya_rare_str_tbl = { "ノーマル", "レア", "スーパーレア", "ウルトラレア" };
    string[] e_gatya_rare_str_tbl = { "Normal", "Rare", "Super Rare", "Ultra Rare" };

    // [0] rate of each rarity, [1] rate of each effect group, [2] rate of each effect value; by type
    int[][][] gatya_rare_tbl = {
        new int[][] { new int[] { 70, 25, 4, 1 }, new int[] { 60, 30, 8, 2 }, new int[] { 50, 35, 12, 3 },
            new int[] { 40, 40, 15, 5 }, new int[] { 0, 50, 35, 15 } },
        new int[][] { new int[] { 60, 30, 10 }, new int[] { 70, 30 }, new int[] { 70, 30 },
            new int[] { 60, 40 }, new int[] { 50, 50 } },
        new int[][] { new int[] { 60, 30, 10 }, new int[] { 50, 30, 15, 5 }, new int[] { 40, 30, 20, 10 },
            new int[] { 30, 30, 25, 15 }, new int[] { 20, 30, 30, 20 } }
    };
    // effect ids (add_para_name from 1) of each group, by type
    int[][][] gatya_op_tbl = {
        new int[][] { new int[] { 1, 2, 3, 4 }, new int[] { 5 }, new int[] { 6, 7, 8, 9 } },
        new int[][] { new int[] { 1, 2, 3, 4, 5 }, new int[] { 6, 7, 8, 9 } },
        new int[][] { new int[] { 1, 2, 3, 4, 5 }, new int[] { 6, 7, 8, 9 } },
        new int[][] { new int[] { 1, 2, 3, 4, 5 }, new int[] { 6, 7, 8, 9 } },
        new int[][] { new int[] { 1, 2, 3, 4, 5 }, new int[] { 6, 7, 8, 9 } }
    };
    // strength added by rarity, by type
    int[][] gatya_atk_tbl = {
        new int[] { 1, 2, 3, 5 }, new int[] { 2, 4, 6, 10 }, new int[] { 3, 6, 9, 15 },
        new int[] { 4, 8, 12, 20 }, new int[] { 5, 10, 15, 25 }
    };
    // effect values, by type (their rates in gatya_rare_tbl[2])
    int[][] gatya_op_lv_tbl = {
        new int[] { 1, 2, 3 }, new int[] { 1, 2, 3, 4 }, new int[] { 2, 3, 4, 5 },
        new int[] { 2, 4, 6, 8 }, new int[] { 3, 5, 8, 10 }
    };
    string[] add_para_name = { "攻撃力", "防御力", "素早さ", "魔力", "運", "気絶", "毒", "麻痺", "ＨＰ吸収" };
    string[] e_add_para_name = { "Attack", "Defense", "Speed", "Magic", "Luck", "Swoon", "Poison", "Paralysis", "HP Drain" };

    // weapon names by id
    string[] item_nam_tbl = {
        "ショートソード", "ロングソード", "バスタードソード", "ダガー", "レイピア", "ハンドアクス",
        "バトルアクス", "スピア", "ハルバード", "メイス", "ウォーハンマー", "ロッド"
    };
    string[] e_item_nam_tbl = {
        "Short Sword", "Long Sword", "Bastard Sword", "Dagger", "Rapier", "Hand Axe",
        "Battle Axe", "Spear", "Halberd", "Mace", "War Hammer", "Rod"
    };

    // KEY_DIR_25: play (the page writes its own question), KEY_DIR_26: play again
    string[] menu_sel_str_tbl = { "", "もう一度挑戦しますか？" };
    string[][] menu_sel_ans_str_tbl = { new string[] { "挑戦する", "やめる" }, new string[] { "もう一度挑戦する", "やめる" } };
    string[] e_menu_sel_str_tbl = { "", "Play again?" };
    string[][] e_menu_sel_ans_str_tbl = { new string[] { "Play", "Quit" }, new string[] { "Play again", "Quit" } };

    /* 立ち絵 */
    // num 1 to 10: pattern base, 0, character, x offset; row 10: event pictures
    int[][] bup_num_tbl = {
        new int[] { 0x02d1, 0, 0, 0 }, new int[] { 0x0300, 0, 1, 0 }, new int[] { 0x032F, 0, 2, 20 },
        new int[] { 0x035E, 0, 3, -20 }, new int[] { 0x038D, 0, 4, 0 }, new int[] { 0x03BC, 0, 5, 10 },
        new int[] { 0x03EB, 0, 6, 0 }, new int[] { 0x041A, 0, 7, -10 }, new int[] { 0x0449, 0, 8, 0 },
        new int[] { 0x0478, 0, 9, 0 }, new int[] { 0, 0, KEY_DIR_16, 0 }
    };
    // centre x of each slot
    int[] bup_pos_tbl = { 240, 480, 720 };
    // x, y, w, h of each portrait's patterns
    int[] bup00_ptn = { 0, 0, 360, 600 };
    int[] bup01_ptn = { 0, 0, 340, 580 };
    int[] bup02_ptn = { 0, 0, 380, 620 };
    int[] bup03_ptn = { 0, 0, 320, 560 };
    int[] bup04_ptn = { 0, 0, 400, 600 };
    int[] bup05_ptn = { 0, 0, 350, 590 };
    int[] bup06_ptn = { 0, 0, 370, 610 };
    int[] bup07_ptn = { 0, 0, 330, 570 };
    int[] bup08_ptn = { 0, 0, 390, 630 };
    int[] bup09_ptn = { 0, 0, 300, 540 };
}
