/*
 * Test fixtures and facts for the program's database layer. FreshDatabase builds one new database
 * per test class before any DataTests fact runs. Each fact then saves, reads back and deletes its
 * own rows through the project's table classes, so the shared database ends as it began. Ids 901
 * to 906 keep one fact's rows apart from another's. The last facts cover in-memory scoring, vote
 * counting and settings files.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using RallaVel;
using Xunit;

namespace BRIROVO.Tests
{
    // A fresh installation: no database file yet, so Sysconfig.Load makes one from sys\BRIROVO.sql.
    // The test host runs from the SDK's folder, which is what Application.StartupPath names, so the
    // shipped sys files are put there first.
    public class FreshDatabase
    {
        /// <summary>
        /// xUnit makes one instance for the whole DataTests class, so every fact in it shares the
        /// database this constructor creates.
        /// </summary>
        public FreshDatabase()
        {
            string from = System.AppDomain.CurrentDomain.BaseDirectory, to = Application.StartupPath;
            // The paths are compared after a trailing '/' is trimmed, so two spellings of the same
            // folder are not copied onto each other; when they differ, each file in the build's
            // sys folder is copied over, overwriting older copies.
            if (Path.GetFullPath(from).TrimEnd('/') != Path.GetFullPath(to).TrimEnd('/'))
            {
                Directory.CreateDirectory(Path.Combine(to, "sys"));
                foreach (string f in Directory.GetFiles(Path.Combine(from, "sys")))
                    File.Copy(f, Path.Combine(to, "sys", Path.GetFileName(f)), true);
            }
            Directory.CreateDirectory(Path.Combine(to, "race"));
            // Deleting any earlier BRIROVO.db leaves Sysconfig.Load with no database file, so it
            // has to build a fresh one.
            File.Delete(Path.Combine(to, "race", "BRIROVO.db"));
            Sysconfig.Load();
        }
    }

    public class DataTests : IClassFixture<FreshDatabase>
    {
        // Every table the start reads exists and comes back through the project's own queries.
        [Fact]
        public void StartReadsEveryTable()
        {
            Assert.True(File.Exists(Sysconfig.Currentdbfull));
            // Each call must return a table or succeed, so a missing table or column in the new
            // database fails here.
            Assert.NotNull(DuixiangTab.GetDBTableFormDB());
            Assert.NotNull(HuanjieTab.GetDBTable());
            Assert.NotNull(HuanjiemxTab.GetDBTable(true));
            Assert.NotNull(PingweiTab.GetDBTable(true));
            Assert.True(PwClass.Load());
            Assert.True(PwMapClass.Load());
            Assert.Equal("一等奖", Phb.Banjiang.BanjiangList.LoadFile().Bindlist[0].bjName);
        }

        [Fact]
        public void ContestantAddChangeDelete()
        {
            // The apostrophe in "it's" checks that text with a quote survives the save and the
            // read back.
            Duixiang dx = new Duixiang { id = 901, mingcheng = "张三", abstracts = "it's", basescore = 1.5f, picture = "a.jpg" };
            dx.aid = DuixiangTab.Save(dx);
            Assert.True(dx.aid > 0);
            dx.mingcheng = "李四";
            // A second Save of an object that already has an aid is expected to update that row
            // and return the same aid, not insert a new one.
            Assert.Equal(dx.aid, DuixiangTab.Save(dx));
            Duixiang back = new Duixiang();
            Assert.True(back.LoadFromDB(dx.aid));
            Assert.Equal("李四", back.mingcheng);
            Assert.Equal("it's", back.abstracts);
            Assert.Equal(1.5f, back.basescore);
            Assert.True(DuixiangTab.Delete(dx.aid));
            // After Delete, selecting on the aid finds no row.
            Assert.Empty(DuixiangTab.GetDBTableFormDB().Select("aid=" + dx.aid));
        }

        [Fact]
        public void RoundWithItemsAddChangeDelete()
        {
            Huanjie hj = new Huanjie { id = 902, mingcheng = "决赛", abstracts = "", weight = 0.5f, removeMaxMinScoreCount = 1 };
            string msg;
            Assert.True(HuanjieTab.Save(hj, out msg) > 0);
            // Item a gets id 2 and b gets id 1, so the check below shows that the items come back
            // ordered by id, not by save order.
            Huanjiemx a = new Huanjiemx { hjaid = hj.aid, id = 2, mingcheng = "表现", weight = 1, minscore = 0, maxscore = 10 };
            Huanjiemx b = new Huanjiemx { hjaid = hj.aid, id = 1, mingcheng = "创意", weight = 0.5f, counttype = ScoreCountType.average, maxscore = 10 };
            Assert.True(HuanjiemxTab.Save(a) > 0 && HuanjiemxTab.Save(b) > 0);
            // Lowering b's maximum to 5 and saving again means the reloaded range no longer holds
            // 6, as ContainsScore(6) shows below.
            b.maxscore = 5;
            HuanjiemxTab.Save(b);

            Huanjie loaded = new Huanjie();
            Assert.True(loaded.LoadFromDB(hj.aid, out msg));
            loaded.MxList = HuanjiemxTab.GetHuanjieMx(HuanjiemxTab.GetDBTable(true), hj.aid);
            Assert.Equal(new[] { "创意", "表现" }, loaded.MxList.ConvertAll(m => m.mingcheng));
            Assert.Equal(ScoreCountType.average, loaded.MxList[0].counttype);
            Assert.False(loaded.MxList[0].ContainsScore(6));
            Assert.True(loaded.MxList[1].ContainsScore(10));
            // HJID is expected to hold the round's id 902, not its aid.
            Assert.Equal(902, loaded.MxList[0].HJID);

            Assert.True(HuanjiemxTab.Delete(a.aid));
            // After a is deleted, only b is left under the round; DeleteByHuanjie then removes the
            // rest, so the round can be deleted with no items left.
            Assert.Equal(1, HuanjiemxTab.GetDBTable(hj.aid, true).Rows.Count);
            HuanjiemxTab.DeleteByHuanjie(hj.aid);
            Assert.True(HuanjieTab.Delete(hj.aid));
            Assert.Empty(HuanjieTab.GetDBTable(true).Select("aid=" + hj.aid));
            Assert.Equal(0, HuanjiemxTab.GetDBTable(hj.aid, true).Rows.Count);
        }

        // A judge in a class; an item mapped to that class takes its scores, another class's not.
        [Fact]
        public void JudgeClassAndItemMap()
        {
            PwClass pc = new PwClass { classname = "专家" };
            Assert.True(PwClass.Save(pc) > 0);
            Pingwei pw = new Pingwei { id = 903, tid = 33, mingcheng = "王五", weight = 2, pwclassid = pc.classid };
            Assert.True(PingweiTab.Save(pw) > 0);
            pw.tid = 34;
            PingweiTab.Save(pw);
            DataTable pwTab = PingweiTab.GetDBTable(true);
            Pingwei back = PingweiTab.GetPingwei(pwTab, pw.aid);
            Assert.Equal(34, back.tid);
            Assert.Equal("专家", pwTab.Select("aid=" + pw.aid)[0]["classname"]);
            // Idx is expected to count rows from 0, so the last judge in the list has the table's
            // row count minus 1.
            Assert.Equal(pwTab.Rows.Count - 1, PingweiTab.GetPingweiList(pwTab).FindLast(p => true).Idx);

            Assert.True(PwMapClass.Load());
            // After the reload, PwMapClass maps the judge's id 903 to the class just saved.
            Assert.Equal(pc.classid, PwMapClass.GetPwClassid(903));
            // Mapping class pc to item 1 of round 904 should add exactly one row; the Huanjiemx
            // built next with HJID 904 and id 1 then finds that class and no other.
            Assert.Equal(1, HjmxMapPwclass.AddPwclassids(904, 1, new Dictionary<int, int> { { pc.classid, pc.classid } }));
            Huanjiemx mx = new Huanjiemx { HJID = 904, id = 1 };
            Assert.True(mx.ContainsPwClassid(pc.classid));
            Assert.False(mx.ContainsPwClassid(pc.classid + 1));

            Assert.True(PwMapClass.DeleteByPwClassid(pc.classid) && PwClass.Delete(pc.classid));
            // After its class is deleted, the judge's pwclassid is expected to read back as 0.
            Assert.Equal(0, PingweiTab.GetPingwei(PingweiTab.GetDBTable(true), pw.aid).pwclassid);
            Assert.DoesNotContain(PwClass.GetPwClassList(), c => c.classid == pc.classid);
            Assert.True(PingweiTab.Delete(pw.aid));
            Assert.Null(PingweiTab.GetPingwei(PingweiTab.GetDBTable(), pw.aid));
        }

        // The first mark inserts the row, a second insert fails on the unique key, the update
        // stores the new marks with the item, round and judge weights, as the insert does.
        [Fact]
        public void ScoreInsertThenUpdateKeepsWeights()
        {
            // Worked weights: (8×1 + 6×0.5) × judge 3 × round 0.5 = 16.5, the total expected after
            // the first insert.
            Huanjie hj = new Huanjie { aid = 905, weight = 0.5f };
            hj.MxList = new List<Huanjiemx> { new Huanjiemx { weight = 1 }, new Huanjiemx { weight = 0.5f } };
            Pingwei pw = new Pingwei { aid = 905, weight = 3 };
            Duixiang dx = new Duixiang { aid = 905 };
            CPWCMD_SORCEMA_OBJ marks = new CPWCMD_SORCEMA_OBJ { sorcecount = 2 };
            marks.fsorce[0] = 8;
            marks.fsorce[1] = 6;
            DuixiangDefenMxTabSafe table = new DuixiangDefenMxTabSafe();
            Assert.True(table.OpenDbHelper(Sysconfig.Currentdbfull));
            try
            {
                Assert.True(table.Add2(pw, dx, hj, marks));
                Assert.Equal(16.5f, table.GetSumScore(905, 905));
                marks.fsorce[0] = 9;
                marks.fsorce[1] = 6;
                // The same judge, contestant and round already have a row, so this second insert
                // is expected to fail.
                Assert.False(table.Add2(pw, dx, hj, marks));
                Assert.True(table.Update2(pw, dx, hj, marks));
                DataRow row = table.GetScoreDetail(905, 905, 905).Rows[0];
                // After the update to 9 and 6: score is the plain sum 15, and wscore is (9×1 +
                // 6×0.5) × 3 × 0.5 = 18.
                Assert.Equal(new object[] { 9f, 6f, 15f, 18f }, new[] { row["mx0"], row["mx1"], row["score"], row["wscore"] });
                List<float> weighted = new List<float>();
                Assert.True(table.GetPWMxScore(pw, hj, 905, weighted));
                // The per-item values are each mark times the judge weight only: 9×3 = 27 and 6×3
                // = 18.
                Assert.Equal(new[] { 27f, 18f }, weighted);
                // Updating ids that have no stored row is expected to report failure.
                Assert.False(table.Update2(905, 905, 905, new CPWCMD_SORCEMA_OBJ()));
            }
            finally
            {
                // Scores are cleared in finally, so a failed assert does not leave rows that break
                // a later run.
                table.ClearScore2();
                table.CloseDbHelper();
            }
        }

        // A judge whose mark on item 0 made them pressing still counts as pressing after marking item 1.
        [Fact]
        public void MarkOnSecondItemKeepsJudgePressing()
        {
            Huanjie hj = new Huanjie { MxList = new List<Huanjiemx> { new Huanjiemx(), new Huanjiemx() } };
            HPScore hp = new HPScore(new List<Pingwei> { new Pingwei { weight = 1 } }, hj);
            hp.AddScore(0, 0, 8);
            hp.AddScore(1, 0, 7);
            // Both marks come from judge 0, so that judge is counted once as pressing, not twice
            // or zero times.
            Assert.Equal(1, hp.PwPresscount);
        }

        // The max/min marks that flash leave out judges without a mark (a total of 0).
        [Fact]
        public void MaxAndMinMarksSkipJudgesWithoutAMark()
        {
            // Index 0 holds 0, a judge with no mark; after the sort, max gives 8 then 6 (indexes
            // 1, 2) and min gives 6 then 8 (indexes 2, 1), both leaving index 0 out.
            IdxFloatList marks = new IdxFloatList(new List<double> { 0, 8, 6 });
            marks.Sort();
            int[] idxs;
            double[] values;
            marks.GetMax(3, out idxs, out values, true);
            Assert.Equal(new[] { 1, 2 }, idxs);
            marks.GetMin(3, out idxs, out values, true);
            Assert.Equal(new[] { 2, 1 }, idxs);
        }

        // RF21x votes: one per keypad unless changes are allowed; a count started again for the same
        // item takes up the stored votes; the count of right answers becomes the chair judge's
        // (lowest id) score.
        [Fact]
        public void VotesCountedPerKeypadAndKept()
        {
            Pingwei chair = new Pingwei { id = 1, tid = 77 };
            // A judge with id 1 is saved so the chair judge, the one with the lowest id, has tid
            // 77, which VotePwZhurenID is expected to return.
            PingweiTab.Save(chair);
            NVoteManger votes = new NVoteManger();
            Assert.True(votes.Open(null, Sysconfig.Currentdbfull));
            try
            {
                Assert.Equal(77, votes.VotePwZhurenID);
                votes.InitVote("A", false, 40, 906, 1, 1);
                votes.PushVote(5, "A");
                votes.PushVote(5, "B");
                votes.PushVote(6, "B");
                votes.PushVote(7, "A");
                // With changes off, keypad 5's later B does not replace its A, so A comes from
                // keypads 5 and 7, which gives the expected 2.
                Assert.Equal(2, votes.VoteDataCount);
                votes.InitVote("A", true, 40, 906, 1, 1);
                // The vote is started again for the same item with changes allowed, so keypad 6
                // can switch to A; that gives 3 right answers.
                votes.PushVote(6, "A");
                Assert.Equal(3f, votes.VoteCountTofc());
                // The 40 passed to InitVote comes back as the total judge count.
                Assert.Equal(40, votes.VotePwTotalCount);
            }
            finally
            {
                votes.Close();
                PingweiTab.Delete(chair.aid);
            }
        }

        // Settings written through SysIni (internal to the program) read back; a vote kind the second
        // COM device cannot take reads back as dfeng.
        [Fact]
        public void SettingsRoundTripThroughSysIni()
        {
            // SysIni is internal to the program, so it is created and its methods are called
            // through reflection.
            object ini = System.Activator.CreateInstance(typeof(Sysconfig).Assembly.GetType("BRIROVO.SysIni"));
            System.Func<string, object[], object> call = (name, args) => ini.GetType().GetMethod(name).Invoke(ini, args);
            call("SaveDevtype", new object[] { Driver.Devtype.RF218 });
            call("SaveVoteRightValue", new object[] { "中" });
            call("SaveVoteEnableChange", new object[] { true });
            call("SavePhbSortkey", new object[] { PHBSortKey.dxid });
            call("SaveComPortMaddDoType", new object[] { NVotesys.DxCategory.yian });
            Assert.Equal(Driver.Devtype.RF218, call("GetDevtype", null));
            Assert.Equal("中", call("GetVoteRightValue", null));
            Assert.Equal(true, call("GetVoteEnableChange", null));
            Assert.Equal(PHBSortKey.dxid, call("GetPhbSortkey", null));
            Assert.Equal(NVotesys.DxCategory.yian, call("GetComPortMaddDoType", null));
            call("SaveComPortMaddDoType", new object[] { NVotesys.DxCategory.tpiao });
            // tpiao is a vote kind the second COM device cannot take, so it is expected to read
            // back as dfeng.
            Assert.Equal(NVotesys.DxCategory.dfeng, call("GetComPortMaddDoType", null));
        }

        // The four judge-score display lists keep their buttons' captions in Sys.inf.
        [Fact]
        public void DisplayListsSavedAndLoaded()
        {
            // A new Sys.inf is expected to give the first list its four default captions.
            Assert.Equal(new[] { "最高分", "最低分", "高分变色", "低分变色" }, Pwpfcfg.Load().pshow1);
            ListBox[] lists = { new ListBox(), new ListBox(), new ListBox(), new ListBox() };
            lists[1].Controls.Add(new Button { Text = "最后得分" });
            lists[1].Controls.Add(new Button { Text = "环节分" });
            // Save is expected to take the texts of the Buttons inside each ListBox; list 0 has
            // none, so pshow1 comes back empty.
            Pwpfcfg.Save(lists[0], lists[1], lists[2], lists[3]);
            Pwpfcfg back = Pwpfcfg.Load();
            Assert.Empty(back.pshow1);
            Assert.Equal(new[] { "最后得分", "环节分" }, back.pshow2);
        }
    }
}
