/*
 * Plain models whose property names match their tables' column names. The names must match both
 * when SqlHelper.ToModel fills a model from a row and when B_Table turns a model into insert and
 * update columns. The properties named as the B_ classes' keys (Jid, Rid, Vid) are left out of
 * writes.
 */
using System;

namespace ZoomLa.Model
{
    public class M_UserInfo
    {
        public int UserID { get; set; }
        public int GroupID { get; set; }
        /// <summary>
        /// GetLogin sets this to true when no user row matches the signed-in name.
        /// </summary>
        public bool IsNull { get; set; }
    }

    public class M_Group
    {
        public int GroupID { get; set; }
        public int CompanyGroup { get; set; }
    }

    public class M_VJobInfo
    {
        public int Jid { get; set; }
        public string Jname { get; set; }
        public int Jnum { get; set; }
        public string Jadd { get; set; }
        public string Jinfo { get; set; }
        /// <summary>
        /// DateTime values are filled through Convert.ChangeType. A NULL column leaves them at
        /// DateTime.MinValue, and writes send that value rather than NULL.
        /// </summary>
        public DateTime Jendtime { get; set; }
        public DateTime Jaddtime { get; set; }
        public int JSclass { get; set; }
    }

    public class M_VideoHouse
    {
        public int Rid { get; set; }
        public string Rname { get; set; }
        public int ComapnyID { get; set; }
        public int RJob { get; set; }
        public int RMaxSize { get; set; }
        public int RMinSize { get; set; }
        public int Rusernum { get; set; }
        public DateTime Addtime { get; set; }
        public DateTime Dredgetime { get; set; }
        public int Expires { get; set; }
        /// <summary>
        /// Value-type fields such as this one are never null, so B_Table writes their value even
        /// when the model was never set.
        /// </summary>
        public int Ristrue { get; set; }
    }

    /// <summary>A room application: the same fields as the room it becomes.</summary>
    public class M_VideoHouseApply : M_VideoHouse
    {
    }

    public class M_VideoInfo
    {
        public int Vid { get; set; }
        public string VidTitle { get; set; }
        public string Vinfo { get; set; }
        public string VideoUrl { get; set; }
        public DateTime Uploadtime { get; set; }
        public int VidClass { get; set; }
        public int ComapnyID { get; set; }
        public int UserID { get; set; }
        public int State { get; set; }
    }
}
