using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Common;

namespace BRIROVO
{
    /// <summary>
    /// Votes from RF21x keypads for one contestant, round and item: each keypad's last answer (the
    /// first one only, unless changes are allowed), kept in the nvote table so a restart keeps them.
    /// The count of answers equal to the right answer becomes the score of the chair judge (the
    /// judge with the lowest id), which Form1 feeds in as that judge's keypad score.
    /// </summary>
    public class NVoteManger
    {
        DbHelperEx db;
        Dictionary<int, string> votes = new Dictionary<int, string>();
        string rightValue;
        bool enableChange;
        int dxid, hjid, hjmxid;
        int zhurenTid;
        int totalCount;

        /// <summary>
        /// False when the database cannot be opened or read.
        /// </summary>
        public bool Open(Form frm, string dbfile)
        {
            db = new DbHelperEx(dbfile);
            DataTable dt = db.Open() ? db.GetDataTable("SELECT tid FROM pingwei ORDER BY id") : null;
            if (dt == null)
                return false;
            zhurenTid = dt.Rows.Count > 0 ? (int)dt.Rows[0][0] : 0;
            return true;
        }

        public void Close()
        {
            if (db != null)
                db.Close();
            db = null;
        }

        /// <summary>
        /// Starts counting for one contestant/round/item (ids, not aids), taking up the votes already
        /// stored for it.
        /// </summary>
        public void InitVote(string rightValue, bool enableChange, int totalCount, int dxid, int hjid, int hjmxid)
        {
            lock (votes)
            {
                this.rightValue = rightValue;
                this.enableChange = enableChange;
                this.totalCount = totalCount;
                this.dxid = dxid;
                this.hjid = hjid;
                this.hjmxid = hjmxid;
                votes.Clear();
                DataTable dt = db.GetDataTable("SELECT tid,data FROM nvote WHERE dxid=? AND hjid=? AND hjmxid=?", dxid, hjid, hjmxid);
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                        votes[(int)dr[0]] = dr[1].ToString();
                }
            }
        }

        /// <summary>
        /// A keypad's answer; a second answer from the same keypad counts only when changes are
        /// allowed.
        /// </summary>
        public void PushVote(int tid, string data)
        {
            lock (votes)
            {
                if (votes.ContainsKey(tid) && !enableChange)
                    return;
                votes[tid] = data;
                db.ExeNonQuerySql("DELETE FROM nvote WHERE dxid=? AND hjid=? AND hjmxid=? AND tid=?", dxid, hjid, hjmxid, tid);
                db.ExeNonQuerySql("INSERT INTO nvote (dxid,hjid,hjmxid,tid,data) VALUES (?,?,?,?,?)", dxid, hjid, hjmxid, tid, data);
            }
        }

        /// <summary>
        /// The chair judge's keypad id; 0 when there is no judge.
        /// </summary>
        public int VotePwZhurenID
        {
            get { return zhurenTid; }
        }

        /// <summary>
        /// The number of voters expected ([XCT60] VoteTotalCount).
        /// </summary>
        public int VotePwTotalCount
        {
            get { return totalCount; }
        }

        /// <summary>
        /// The number of answers equal to the right answer.
        /// </summary>
        public int VoteDataCount
        {
            get
            {
                lock (votes)
                {
                    int n = 0;
                    foreach (string v in votes.Values)
                    {
                        if (v == rightValue)
                            n++;
                    }
                    return n;
                }
            }
        }

        /// <summary>
        /// The vote count as a score.
        /// </summary>
        public float VoteCountTofc()
        {
            return VoteDataCount;
        }
    }
}
