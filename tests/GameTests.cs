/*
 * Tests the program end to end by calling gameSystem.Main with argument lists and searching the
 * captured console text for request, key, drag and portrait-slot lines. Shop tests choose a page
 * through the selection fields and check positions, colours, alphas and touch keys. Portrait tests
 * run sequences of bup, free and chk and compare the slot states that are printed.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every job through the start, gameSystem.Main, reading what it prints.
/// </summary>
public class GameTests
{
    static string run(params string[] args)
    {
        TextWriter old = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try {
            gameSystem.Main(args);
        } finally {
            Console.SetOut(old);
        }
        return output.ToString();
    }

    static int count(string output, string part)
    {
        // Counts matching lines rather than occurrences, so a line with the text twice counts
        // once.
        return output.Split('\n').Count(line => line.Contains(part));
    }

    /* shop */

    [Fact]
    public void FirstVisitNoticeHasOneOkInBothLanguages()
    {
        // With no state set, sys_save[53] is 0, which is the first-visit notice.
        string ja = run("draw");
        Assert.Contains("text_center x=480 y=210 w=0 h=0 color=ff0000 sub=000000 alpha=100 n=9 \"【ご注意】\"", ja);
        Assert.Contains("\"ＯＫ\"", ja);
        Assert.Equal(1, count(ja, "key "));
        Assert.Contains("key 14 x=138 y=420 w=684 h=80", ja);

        // japan is a gameSystem field, reached through field_set's fallback lookup.
        string en = run("japan=false", "draw");
        Assert.Equal(1, count(en, "\"OK\""));
        Assert.Equal(1, count(en, "button x=138 y=420"));
        Assert.Equal(1, count(en, "key 14 "));
    }

    [Fact]
    public void GroupListRowsHelpBalanceAndLimit()
    {
        // The balance 13000 is expected right-aligned and ungrouped, as draw_kazu_str_sub prints
        // it.
        string full = run("sys_save[53]=1", "selMax=5", "selGrp=2", "kakin_hensu[0]=13000", "draw");
        Assert.Contains("text_right x=770 y=597 w=0 h=0 color=ffffff sub=000000 alpha=100 n=8 \"13000\"", full);
        // row 2 greyed, cursor kept, the holding limit in the help panel
        Assert.Contains("button x=138 y=315 w=684 h=80 color=000000 sub=000000 alpha=50 n=8", full);
        Assert.Contains("cursor x=138 y=315 w=684 h=80 color=000000 sub=000000 alpha=50 n=4", full);
        Assert.Contains("color=949494 sub=000000 alpha=100 n=9 \"ＡＭＰを購入する\"", full);
        Assert.Contains("y=53 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"所持制限を超えています。ＡＭＰを消費した後、\"", full);
        for (int key = 14; key <= 18; key++) {
            // Five rows 90 apart with keys 14 to 18: key 16 lands at y 315, the same row the test
            // expects greyed out at alpha 50.
            Assert.Contains("key " + key + " x=138 y=" + (135 + (key - 14) * 90) + " w=684 h=80", full);
        }

        // With a balance of 12999 nothing is greyed, and selMax 4 leaves no fifth key.
        string en = run("japan=false", "sys_save[53]=1", "selMax=4", "selGrp=1", "kakin_hensu[0]=12999", "dialogFlg=0", "draw");
        Assert.Contains("button x=138 y=240 w=684 h=80 color=000000 sub=000000 alpha=100 n=8", en);
        Assert.Contains("text_center x=480 y=268 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"Play Barrel Busters\"", en);
        Assert.Contains("y=27 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"The party can obtain various weapons through the use of\"", en);
        Assert.DoesNotContain("alpha=50", en);
        Assert.DoesNotContain("key 18", en);

        Assert.DoesNotContain("所持ＡＭＰ", run("sys_save[53]=1", "selMax=5", "scr_hensu[277]=9", "draw"));
        // Flag 4096 is expected to produce no output at all.
        Assert.Equal("", run("draw=4096"));
    }

    [Fact]
    public void ItemPurchasePages()
    {
        Assert.Contains("color=ffff00 sub=000000 alpha=100 n=9 \"買い物画面へ進む\"", run("selSys=1", "selItm=0", "draw"));

        string buy = run("selSys=1", "selItm=1", "selAsk=1", "draw");
        // The cursor request is expected on the line directly after its button, as
        // draw_win_cur_area queues it.
        Assert.Contains("button x=138 y=360 w=684 h=80 color=000000 sub=000000 alpha=100 n=8 layer=0,0 960x640 zoom=1\ncursor x=138 y=360", buy);
        Assert.Contains("key 15 x=138 y=360", buy);

        string save = run("japan=false", "selSys=1", "selItm=5", "draw");
        Assert.Contains("y=398 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"Yes\"", save);
        Assert.Contains("y=488 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"No\"", save);

        string cancel = run("selSys=1", "selItm=6", "draw");
        Assert.Contains("x=480 y=250 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=5 \"アイテムの購入は\"", cancel);
        Assert.Contains("key 14 x=138 y=420", cancel);
    }

    [Fact]
    public void LotteryTypeSelectAndConfirmation()
    {
        string types = run("japan=false", "selSys=1", "selGrp=1", "selItm=0", "selAsk=3", "draw");
        Assert.Contains("color=ffff00 sub=000000 alpha=100 n=9 \"Weapons and rates\"", types);
        Assert.Contains("key 17 x=138 y=470", types);

        string ticket = run("selSys=1", "selGrp=1", "selItm=1", "kakin_gatya_flg=1", "have_item_num[319]=7", "genFlg=1", "draw");
        Assert.Contains("text_right x=770 y=565 w=0 h=0 color=ffffff sub=000000 alpha=100 n=8 \"7\"", ticket);
        // A rect with alpha 49 matches an argb top byte of 0x7F in fillRectRGB.
        Assert.Contains("rect x=0 y=0 w=960 h=640 color=000000 sub=000000 alpha=49", ticket);
        Assert.Contains("\"たるもふチケットを消費して挑戦しますか？\"", ticket);
        // the button under the confirmation is not a key; the two answers are
        Assert.DoesNotContain("key 14 x=138", ticket);
        // Two answers are placed at 170 and 490, as sel_window_draw computes for n = 2.
        Assert.Contains("cursor x=170 y=325 w=300 h=80", ticket);
        Assert.Contains("key 14 x=170 y=325 w=300 h=80", ticket);
        Assert.Contains("key 15 x=490 y=325 w=300 h=80", ticket);
    }

    [Fact]
    public void LotteryAmpTypesShowTheirOwnCosts()
    {
        string amp = run("japan=false", "selSys=1", "selGrp=1", "selItm=1", "kakin_gatya_flg=2", "selOpt=4", "draw");
        // Costs come from gatya_price_tbl entries 1 to 4, grouped with commas by
        // get_str_large_num, on rows 90 apart starting at 216.
        string[] costs = { "500", "1,000", "2,000", "3,000" };
        for (int idx = 0; idx < 4; idx++) {
            Assert.Contains("y=" + (216 + idx * 90) + " w=0 h=0 color=ff0000 sub=000000 alpha=100 n=9 \"Cost: " + costs[idx] + " AMP\"", amp);
        }
    }

    [Fact]
    public void LotteryPlayingResultAndPlayAgain()
    {
        string playing = run("selSys=1", "selGrp=1", "selItm=5", "sys_save[31]=1", "draw");
        Assert.Contains("cursor x=750 y=480 w=200 h=70", playing);
        Assert.Contains("key 18 x=750 y=480 w=200 h=70", playing);

        string result = run("japan=false", "selSys=1", "selGrp=1", "selItm=5", "genCnt=1", "gatya_rare=2", "selUse=1",
            "scr_hensu[1700]=1281", "scr_hensu[1701]=515", "code_put_work_str[0]=Spear", "draw");
        Assert.Contains("\"【Super Rare】\"", result);
        Assert.Contains("ptn x=58 y=286 w=0 h=0 color=000000 sub=000000 alpha=100 n=382", result);
        Assert.Contains("\"Spear\"", result);
        Assert.Equal(3, count(result, "n=384"));
        Assert.Contains("ptn x=360 y=316", result);
        Assert.Contains("ptn x=600 y=316", result);
        Assert.Contains("key 14 x=0 y=0 w=960 h=640", result);

        Assert.Contains("\"Carrying too many weapons to continue playing.\"", run("japan=false", "selSys=1", "selGrp=1", "selItm=6", "draw"));

        // selOpt 3 selects gatya_price_tbl[3], 2000, shown as "2,000"; selPos 1 puts the cursor on
        // the second answer at 490.
        string again = run("selSys=1", "selGrp=1", "selItm=5", "genCnt=2", "selOpt=3", "selPos=1", "draw");
        Assert.Contains("\"もう一度挑戦しますか？\"", again);
        Assert.Contains("cursor x=490 y=325", again);
        Assert.Contains("\"2,000ＡＭＰ消費\"", again);
        // With dialogFlg set, the play-again prompt is expected to be absent.
        Assert.DoesNotContain("もう一度", run("selSys=1", "selGrp=1", "selItm=5", "genCnt=2", "dialogFlg=1", "draw"));
    }

    [Fact]
    public void LotteryHelpAndOddsPages()
    {
        string help = run("japan=false", "selSys=1", "selGrp=1", "selItm=3", "draw");
        Assert.Contains("y=256 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"Barrel Busters cannot be played while carrying too many weapons.\"", help);
        Assert.DoesNotContain("Buster Tickets:", help);

        string weapons = run("selSys=1", "selGrp=1", "selItm=4", "selOdr=2", "selOpt=2", "menu_flick_jump_idx=-1",
            "shop_price_list[4]=1", "shop_price_list[5]=3", "have_item_list[12]=4", "have_item_list[15]=11", "draw");
        // page_window_draw queues one grey mark per page plus a white one, so four lines mean
        // three pages.
        Assert.Equal(4, count(weapons, "page_mark"));
        Assert.Contains("\"出現確率【50％】\"", weapons);
        Assert.Contains("text_center x=376 y=131 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"レイピア\"", weapons);
        Assert.Contains("y=189 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"出現確率【35％】\"", weapons);
        Assert.Contains("text_center x=376 y=247 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"ロッド\"", weapons);
        Assert.Contains("key 16 x=62 y=266 w=142 h=80", weapons);
        Assert.Contains("key 21 x=895 y=245 w=50 h=50", weapons);
        Assert.Contains("drag 0 x=0 y=0 w=960 h=640", weapons);

        // a swipe draws this page and the next in the clipped layer, then goes back to the screen
        string swipe = run("japan=false", "selSys=1", "selGrp=1", "selItm=4", "itemIdxSta=4", "menu_pos_add_x=-480", "menu_flick_jump_idx=-1", "draw");
        Assert.Contains("page_mark x=538 y=26 w=28 h=28 color=ffffff", swipe);
        Assert.Contains("text_center x=-174 y=76 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"Effects: \" layer=230,0 730x640 zoom=1", swipe);
        Assert.Contains("text_center x=650 y=76 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"Strength: \" layer=230,0 730x640 zoom=1", swipe);
        Assert.Contains("\"Swoon effect value will be reduced to 1/4.\" layer=0,0 960x640 zoom=1", swipe);

        // A jump index is expected to move the white mark to page 4 and draw that page in the
        // clipped layer.
        string jump = run("selSys=1", "selGrp=1", "selItm=4", "itemIdxSta=0", "menu_pos_add_x=-480", "menu_flick_jump_idx=4", "draw");
        Assert.Contains("page_mark x=520 y=26 w=28 h=28 color=ffffff sub=000000 alpha=100 n=4", jump);
        Assert.Contains("text_center x=786 y=76 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"付与される効果\" layer=230,0", jump);
    }

    [Fact]
    public void OddsEffectsPageLeavesOneBlankLineAfterEveryGroup()
    {
        // Lines are 29 apart: Magic at 160, a blank line at 189, the group 1 header at 218, Luck
        // at 247, a blank line at 276, and the group 2 header at 305.
        string effects = run("japan=false", "selSys=1", "selGrp=1", "selItm=4", "itemIdxSta=4", "draw");
        // group 0: header, Attack Defense Speed, Magic; group 1: header, Luck; group 2: header
        Assert.Contains("y=160 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"Magic\"", effects);
        Assert.Contains("y=218 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"Rate: 【30％】\"", effects);
        Assert.Contains("y=247 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"Luck\"", effects);
        Assert.Contains("y=305 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"Rate: 【10％】\"", effects);
    }

    [Fact]
    public void BuyAndUpdateAmpPutYesOnTop()
    {
        // For the AMP purchase and update pages "Yes" sits above "No", with 90 between them (348
        // and 438).
        Assert.Contains("y=433 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"は　い\"", run("selSys=1", "selGrp=2", "draw"));
        string update = run("japan=false", "selSys=1", "selGrp=3", "selAsk=1", "draw");
        Assert.Contains("y=348 w=0 h=0 color=ffffff sub=000000 alpha=100 n=9 \"Yes\"", update);
        Assert.Contains("y=438 w=0 h=0 color=ffff00 sub=000000 alpha=100 n=9 \"No\"", update);
    }

    [Fact]
    public void ReviewPages()
    {
        // Matches the fixed rectangle queued by web_view_ctrl_draw.
        Assert.Contains("webview x=6 y=8 w=948 h=624", run("selSys=1", "selGrp=4", "draw"));

        string prompt = run("japan=false", "selSys=1", "selGrp=5", "draw");
        Assert.Contains("\"Selecting ”Write a review” will take you to the save\"", prompt);
        Assert.Contains("\"Write a review\"", prompt);
        Assert.Contains("key 15 x=138 y=410", prompt);
        // With title_jump set, the save text and AMP wording are expected to drop out and the
        // button reads "Return".
        string title = run("japan=false", "selSys=1", "selGrp=5", "title_jump=1", "draw");
        Assert.DoesNotContain("save", title);
        Assert.DoesNotContain("AMP", title);
        Assert.Contains("\"Return\"", title);
    }

    /* portraits */

    [Fact]
    public void PortraitIsLoadedAndPlacedFromItsPattern()
    {
        // These need Resources/set1 images beside the test binary. Number 1 uses bup_num_tbl row 0
        // (0x2D1 = 721); slot 0 is centred on 240, so 240 - 360 / 2 = 60, and the bottom sits at
        // 640, so y = 640 - 600 = 40. Each slot's image goes into image_tbl slot 4 + pos, and
        // cptDrw 64 is 0x40.
        string shown = run("bup=1,0", "bup=3,2");
        Assert.Contains("slot 0 bupNum=721 bupChr=0 bupImg=1 bupPosX=60 bupPosY=40", shown);
        // centre 720 - 380 / 2 + x offset 20; bottom at 640
        Assert.Contains("load set1/2.png 380x620\nslot 0 bupNum=721 bupChr=0 bupImg=1 bupPosX=60 bupPosY=40\nslot 1 bupNum=0 bupChr=0 bupImg=0 bupPosX=0 bupPosY=0\nslot 2 bupNum=815 bupChr=2 bupImg=3 bupPosX=550 bupPosY=20\nbup_active_pos=2 cptDrw=64\nimage 4 width=360\nimage 6 width=380", shown);
    }

    [Fact]
    public void EventPictureIsCentredFromItsImageWidth()
    {
        // Slot 1 is centred on 480, so a 640-wide event picture lands at 480 - 320 = 160.
        // Character 30 is the no-character value, and no portrait stays active.
        string shown = run("bup=2,0", "bup=12,1");
        Assert.Contains("load set1/29.png 640x480\nslot 0 bupNum=768 bupChr=1 bupImg=2 bupPosX=70 bupPosY=60\nslot 1 bupNum=0 bupChr=30 bupImg=12 bupPosX=160 bupPosY=0", shown);
        Assert.Contains("bup_active_pos=-1 cptDrw=64\nimage 4 width=640\n", shown);
    }

    [Fact]
    public void SameNumberKeepsItsImage()
    {
        // Repeating the same number in a slot is expected to load once; a different number loads
        // again.
        Assert.Equal(1, count(run("bup=5,1", "bup=5,1"), "load "));
        Assert.Equal(2, count(run("bup=5,1", "bup=6,1"), "load "));
    }

    [Fact]
    public void ErasingClearsTheDrawFlagOnceEverySlotIsEmpty()
    {
        // Erasing one slot keeps its position and sets character 30, and cptDrw stays 64 while
        // slot 0 still shows a portrait. Position 3 erases every slot and clears cptDrw to 0.
        string one = run("bup=1,0", "bup=2,1", "bup=0,1");
        Assert.EndsWith("slot 1 bupNum=0 bupChr=30 bupImg=0 bupPosX=310 bupPosY=60\nslot 2 bupNum=0 bupChr=0 bupImg=0 bupPosX=0 bupPosY=0\nbup_active_pos=-1 cptDrw=64\nimage 4 width=360\nimage 5 width=340\n", one);

        string all = run("bup=1,0", "bup=2,1", "bup=0,3");
        Assert.EndsWith("slot 0 bupNum=0 bupChr=30 bupImg=0 bupPosX=60 bupPosY=40\nslot 1 bupNum=0 bupChr=30 bupImg=0 bupPosX=310 bupPosY=60\nslot 2 bupNum=0 bupChr=30 bupImg=0 bupPosX=0 bupPosY=0\nbup_active_pos=-1 cptDrw=0\nimage 4 width=360\nimage 5 width=340\n", all);
    }

    [Fact]
    public void PortraitCountsOnlyWhileLockedOrWaiting()
    {
        // Only locked or waiting states count a shown portrait: the expected answers are 0, 1, 1,
        // and then 0 once the slot is erased.
        string chk = run("bup=1,0", "chk", "scr_lock_flg=1", "chk", "scr_lock_flg=0", "scr_msg_wait=1", "chk", "bup=0,0", "chk");
        string[] answers = chk.Split('\n').Where(line => line.StartsWith("bup_disp_chk")).ToArray();
        Assert.Equal(new string[] { "bup_disp_chk=0", "bup_disp_chk=1", "bup_disp_chk=1", "bup_disp_chk=0" }, answers);
    }

    [Fact]
    public void ImageFreeResetsSlotsAndImages()
    {
        // After free every slot has number 0 and character 30 with its position kept, and no image
        // lines follow because image_tbl has been emptied.
        string freed = run("bup=1,0", "bup=12,2", "free");
        Assert.EndsWith("slot 0 bupNum=0 bupChr=30 bupImg=0 bupPosX=60 bupPosY=40\nslot 1 bupNum=0 bupChr=30 bupImg=0 bupPosX=0 bupPosY=0\nslot 2 bupNum=0 bupChr=30 bupImg=0 bupPosX=160 bupPosY=0\nbup_active_pos=-1 cptDrw=64\n", freed);
    }
}
