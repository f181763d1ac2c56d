/// <summary>
/// ゲーム全体の状態（ショップ画面と立ち絵が使う分）
/// </summary>
public class GameLib
{
    /* 立ち絵 */
    public int[] bupNum = new int[3];
    public int[] bupChr = new int[3];
    public int[] bupCnt = new int[3];
    public int[] face_type = new int[3];
    public int[] mouth_type = new int[3];
    public int[] tere_type = new int[3];
    public int[] face_sub_type = new int[3];
    public int[] mouth_sub_type = new int[3];
    public sbyte[] bupImg = new sbyte[3];
    public sbyte[] bupOldNum = new sbyte[3];
    public short[] bupPosX = new short[3];
    public short[] bupPosY = new short[3];
    public short bup_active_pos;
    public short cptDrw;
    public int bup_active_num;
    public int map_rewrite_flg;
    public int scr_msg_wait;
    public int scr_lock_flg;
    // 4 ints a pattern (x, y, w, h), up to the last portrait pattern 0x478 + 47
    public int[] all_ptn = new int[(0x478 + 48) * 4];

    /* ショップ */
    public int selSys, selGrp, selItm, selAsk, selOdr, selOpt, selMax, selPos, selEqu, selUse;
    public int kakin_shop_flg, kakin_gatya_flg, mnuFlg, title_jump, dialogFlg, genFlg, genCnt;
    public int menu_pos_add_x, menu_flick_jump_idx, itemIdxSta, sysTim, gatya_rare;
    public int[] sys_save = new int[64];
    // 1700 and up: the weapon list (weapon id in the second byte, effect slots in the first)
    public int[] scr_hensu = new int[1700 + 100];
    public int[] kakin_hensu = new int[1];
    // odds page: weapon counts, four rarities for each of four list blocks
    public int[] shop_price_list = new int[4 * 4];
    // odds page: weapon ids, 12 for each of four list blocks
    public int[] have_item_list = new int[4 * 12];
    public int[] have_item_num = new int[320];
    public string[] code_put_work_str = new string[1];
}
