/*
 * Drives the program from command-line arguments, applying each one in order to a single
 * gameSystem and GameLib, so earlier arguments set up the state that later ones see. Assignments
 * go through field_set by reflection. "draw" renders one shop frame, flushes its requests and
 * prints the touch keys and drag area, then clears both. "bup" and "free" change the portrait
 * slots and print every slot along with the loaded image widths. "chk" prints bup_disp_chk. All
 * results go to the console, where they are read.
 */
using System;
using System.Globalization;
using System.Reflection;

public partial class gameSystem
{
    /// <summary>
    /// 起動: 引数を順に実行する
    ///   NAME=VALUE, NAME[I]=VALUE  GameLib（なければ gameSystem）のフィールドを設定
    ///   draw[=FLG]                 kakin_menu_draw の1フレームと、登録されたタッチキー
    ///   bup=NUM,POS, free          bup_set / ctl_img_free と立ち絵の状態
    ///   chk                        bup_disp_chk
    /// </summary>
    public static void Main(string[] args)
    {
        gameSystem sys = new gameSystem();
        GameLib app = new GameLib();

        foreach (string arg in args) {
            // Only the first '=' splits the argument, so a value may itself contain '='. A bare
            // word gets the value "0", which makes "draw" the same as "draw=0".
            int eq = arg.IndexOf('=');
            string name = (eq < 0) ? arg : arg.Substring(0, eq);
            string val = (eq < 0) ? "0" : arg.Substring(eq + 1);

            if (name == "draw") {
                sys.kakin_menu_draw(app, int.Parse(val));
                sys.req_flush(0);
                foreach (int[] key in sys.sys_key_list) {
                    Console.WriteLine("key {0} x={1} y={2} w={3} h={4}", key[0], key[1], key[2], key[3], key[4]);
                }
                if (sys.drag_area != null) {
                    Console.WriteLine("drag {0} x={1} y={2} w={3} h={4}", sys.drag_area[0], sys.drag_area[1], sys.drag_area[2], sys.drag_area[3], sys.drag_area[4]);
                }
                // Clearing here means each later draw lists only the keys and drag area it
                // registered itself.
                sys.sys_key_list.Clear();
                sys.drag_area = null;
            } else if (name == "bup" || name == "free") {
                if (name == "bup") {
                    string[] num_pos = val.Split(',');
                    // "bup=3,2" puts number 3 in slot 2; a value without a comma throws when the
                    // second part is read.
                    sys.bup_set(app, int.Parse(num_pos[0]), int.Parse(num_pos[1]));
                } else {
                    sys.ctl_img_free(app);
                }
                for (int pos = 0; pos < 3; pos++) {
                    Console.WriteLine("slot {0} bupNum={1} bupChr={2} bupImg={3} bupPosX={4} bupPosY={5}", pos,
                        app.bupNum[pos], app.bupChr[pos], app.bupImg[pos], app.bupPosX[pos], app.bupPosY[pos]);
                }
                Console.WriteLine("bup_active_pos={0} cptDrw={1}", app.bup_active_pos, app.cptDrw);
                for (int no = 0; no < sys.image_tbl.Length; no++) {
                    if (sys.image_tbl[no] != null) {
                        Console.WriteLine("image {0} width={1}", no, sys.Iget_image_width(no));
                    }
                }
            } else if (name == "chk") {
                Console.WriteLine("bup_disp_chk={0}", sys.bup_disp_chk(app));
            } else {
                sys.field_set(app, name, val);
            }
        }
    }

    /// <summary>
    /// NAME または NAME[I] に VALUE を入れる（GameLib を先に探す）
    /// </summary>
    private void field_set(GameLib app, string name, string val) {
        int idx = -1;
        int br = name.IndexOf('[');
        object obj = app;

        if (br >= 0) {
            // The index sits between '[' and a final ']': for "scr_hensu[1700]", br is 9 and the
            // substring from 10 of length 15 - 9 - 2 gives "1700".
            idx = int.Parse(name.Substring(br + 1, name.Length - br - 2));
            name = name.Substring(0, br);
        }
        // Public GameLib fields are looked up first. gameSystem fields, including private ones
        // such as japan, are only reached when no GameLib field has the name.
        FieldInfo fi = typeof(GameLib).GetField(name);
        if (fi == null) {
            obj = this;
            fi = typeof(gameSystem).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        if (fi == null) {
            throw new ArgumentException("no field " + name);
        }
        if (idx < 0) {
            // ChangeType parses by the field's type under invariant culture: "false" becomes a
            // bool and "13000" an int. Text that does not parse throws.
            fi.SetValue(obj, Convert.ChangeType(val, fi.FieldType, CultureInfo.InvariantCulture));
        } else {
            Array arr = (Array)fi.GetValue(obj);
            // An index past the end of the array throws.
            arr.SetValue(Convert.ChangeType(val, fi.FieldType.GetElementType(), CultureInfo.InvariantCulture), idx);
        }
    }
}
