// Stands in for the ERP server's sign-in objects (User.rem, SComp.rem, UPDATEMENU.rem): companies,
// login with password and lock, login parameters, the user-data dictionary, company change,
// password change and logout, all against the PSWD, COMP, DEPT, GLOBAL_SET, LOGIN_SESSION and
// SYSFLOWMENU tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Priratec.Common.CommonVar;

namespace ErpServer
{
    public class UserService
    {
        private const string AllDeps = "########";
        private readonly Database db;

        public UserService(Database db)
        {
            this.db = db;
        }

        private static string CompOf(string compDep)
        {
            int i = (compDep ?? "").IndexOf('/');
            return i < 0 ? compDep ?? "" : compDep.Substring(0, i);
        }

        // ---- SComp.rem ----------------------------------------------------------------------

        /// <summary>GETCOMPLIST: every company (DEP "########"); GET_USER_COMP: those the user and password open.</summary>
        public PriratecDataSet CompanyDataSet(Dictionary<string, object> p)
        {
            PriratecDataSet ds = new PriratecDataSet();
            DataTable t;
            if (p.ContainsKey("GET_USER_COMP"))
                t = db.Query("SELECT C.COMPNO, @all AS DEP, C.NAME FROM COMP C JOIN PSWD U ON U.COMPNO=C.COMPNO WHERE U.USR=@usr AND U.PSWD=@pswd AND U.LOCKED<>'T' ORDER BY C.COMPNO",
                             "@all", AllDeps, "@usr", Database.Arg(p, "USERID"), "@pswd", Database.Arg(p, "PSWD"));
            else
            {
                string mode = db.Setting("LoginCompMode", "1");
                t = db.Query(mode == "3"
                    ? "SELECT COMPNO, @all AS DEP, NAME FROM COMP UNION ALL SELECT C.COMPNO, D.DEP, D.NAME FROM COMP C, DEPT D ORDER BY 1, 2"
                    : "SELECT COMPNO, @all AS DEP, NAME FROM COMP ORDER BY COMPNO", "@all", AllDeps);
                ds.ExtendedProperties["LoginCompMode"] = mode;
                ds.ExtendedProperties["SKIP_LOGIN_VALIDATE"] = db.Setting("SKIP_LOGIN_VALIDATE", "F");
            }
            ds.Tables.Add(t);
            return ds;
        }

        // ---- User.rem ------------------------------------------------------------------------

        private DataRow FindUser(string compNo, string usr)
        {
            DataTable t = db.Query("SELECT * FROM PSWD WHERE COMPNO=@comp AND USR=@usr", "@comp", compNo, "@usr", usr);
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        /// <summary>LOGIN: true for the right password; a locked user is refused with SYS.HINT.USER_LOCK.</summary>
        private bool CheckLogin(Dictionary<string, object> p)
        {
            DataRow user = FindUser(Database.Arg(p, "COMPNO"), Database.Arg(p, "USERID"));
            if (user == null || user["PSWD"].ToString() != Database.Arg(p, "PSWD"))
                return false;
            if (user["LOCKED"].ToString() == "T")
                throw new Exception("RCID=SYS.HINT.USER_LOCK");
            return true;
        }

        public bool GetBoolean(string compDep, string loginId, Dictionary<string, object> p)
        {
            if (p.ContainsKey("LOGIN"))
                return CheckLogin(p);
            if (p.ContainsKey("LOGOUT"))
                return db.Execute("DELETE FROM LOGIN_SESSION WHERE LOGINID=@id", "@id", loginId ?? "") > 0;
            if (p.ContainsKey("ISCOMPBOSS"))
            {
                DataRow user = FindUser(CompOf(compDep), Database.Arg(p, "USERID"));
                return user != null && user["IS_BOSS"].ToString() == "T";
            }
            // No MAC binding is kept; the web-site caches have nothing to rebuild.
            if (p.ContainsKey("CHECKMACADDRESS") || p.ContainsKey("ReInitAllWebSiteCache"))
                return true;
            // The company information is read again from COMP: true when the session's company is there.
            if (p.ContainsKey("ReInitCompInfo"))
                return db.Scalar("SELECT COMPNO FROM COMP WHERE COMPNO=@comp", "@comp", CompOf(compDep)) != null;
            return false;
        }

        /// <summary>ReInitB2CCompInfo: re-initialises the company's B2C shops (WX_B2CSET, INIT_DD) and
        /// answers one line a shop, its name and "[0]" (cleared) or "[1]" (failed); none: an empty list.</summary>
        public List<string> ReInitB2C(string compDep)
        {
            List<string> lines = new List<string>();
            foreach (DataRow shop in db.Query("SELECT B2C_NO, NAME FROM WX_B2CSET WHERE COMPNO=@comp ORDER BY B2C_NO", "@comp", CompOf(compDep)).Rows)
            {
                int done = db.Execute("UPDATE WX_B2CSET SET INIT_DD=datetime('now') WHERE COMPNO=@comp AND B2C_NO=@no",
                                      "@comp", CompOf(compDep), "@no", shop["B2C_NO"].ToString());
                lines.Add(shop["NAME"] + ": " + (done > 0 ? "[0]" : "[1]"));
            }
            return lines;
        }

        /// <summary>GET_LOGIN_PARAMS: [role id, or -1 when the user is not of the asked role; must change password; user id].</summary>
        public ArrayList LoginParams(Dictionary<string, object> p)
        {
            DataRow user = FindUser(Database.Arg(p, "COMPNO"), Database.Arg(p, "USERID"));
            if (user == null)
                return new ArrayList { -1, false, Database.Arg(p, "USERID") };
            string role = user["ROLE_ID"].ToString();
            int result = p.ContainsKey("ROLE_ID") && Database.Arg(p, "ROLE_ID") != role ? -1 : Convert.ToInt32(role);
            return new ArrayList { result, user["CHG_PSWD"].ToString() == "T", user["USR"].ToString() };
        }

        public Dictionary<string, object> GetDictionary(string compDep, string loginId, Dictionary<string, object> p)
        {
            Dictionary<string, object> r = new Dictionary<string, object>();
            if (p.ContainsKey("CHANGE_COMP"))
            {
                DataRow session = Session(loginId);
                DataRow user = session == null ? null : FindUser(Database.Arg(p, "COMPNO"), session["USR"].ToString());
                if (user == null)
                    r["ERROR_MSG"] = "SYS.MAIN.CHANGE_COMP";
                else
                {
                    db.Execute("UPDATE LOGIN_SESSION SET COMPNO=@comp, DEP=@dep WHERE LOGINID=@id",
                               "@comp", Database.Arg(p, "COMPNO"), "@dep", Database.Arg(p, "DEP"), "@id", loginId);
                    r["ERROR_MSG"] = "";
                }
                // The user's department in the new company and its parent, as the login answers them.
                object up = user == null ? null : db.Scalar("SELECT UP FROM DEPT WHERE DEP=@dep", "@dep", user["DEP"].ToString());
                r["DEP"] = user == null ? "" : user["DEP"].ToString();
                r["DEP_UP"] = up == null || up == DBNull.Value ? "" : up.ToString();
                r["CHK_SMALL_FONT"] = db.Setting("CHK_SMALL_FONT", "F");
                r["AUTO_HIDE_PP"] = db.Setting("AUTO_HIDE_PP", "F");
                r["STEPSHOW"] = db.Setting("STEP_SHOW", "F");
            }
            else if (p.ContainsKey("GET_CASEID"))
                r["CASEID"] = db.Setting("CASEID", "");
            else if (p.ContainsKey("GET_SPCDROPINFO"))
            {
                foreach (string field in Database.Arg(p, "FIELDS").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    r[field] = db.Setting(field, "F");
            }
            else if (p.ContainsKey("LOGIN") && CheckLogin(p))
                return UserData(p);
            else if (p.ContainsKey("PGM"))
            {
                // A program's rights for the session's user (CommonVar.Rights' 13-letter form);
                // without a session every right is refused.
                DataRow session = Session(loginId);
                DataRow user = session == null ? null : FindUser(session["COMPNO"].ToString(), session["USR"].ToString());
                r["PSWD"] = user == null ? "NNNNNNNNNNNNN" : user["RIGHTS"].ToString();
                r["DEPRO_NOS"] = "";
            }
            return r;
        }

        /// <summary>The user data a login opens: a new LOGIN_SESSION row and what CMLogin reads.</summary>
        private Dictionary<string, object> UserData(Dictionary<string, object> p)
        {
            string compNo = Database.Arg(p, "COMPNO");
            DataRow user = FindUser(compNo, Database.Arg(p, "USERID"));
            DataRow comp = db.Query("SELECT * FROM COMP WHERE COMPNO=@comp", "@comp", compNo).Rows[0];
            string depGroup = p.ContainsKey("DEP") ? Database.Arg(p, "DEP") : AllDeps;
            string dep = user["DEP"].ToString();
            object up = db.Scalar("SELECT UP FROM DEPT WHERE DEP=@dep", "@dep", dep);
            string loginId = Guid.NewGuid().ToString("N").ToUpperInvariant();
            db.Execute("INSERT INTO LOGIN_SESSION (LOGINID, COMPNO, DEP, USR, MACHINENAME, IP, LOGIN_DD) VALUES (@id, @comp, @dep, @usr, @machine, @ip, datetime('now'))",
                       "@id", loginId, "@comp", compNo, "@dep", depGroup, "@usr", user["USR"].ToString(),
                       "@machine", Database.Arg(p, "MACHINENAME"), "@ip", Database.Arg(p, "IP"));

            DataTable compList = db.Query("SELECT C.COMPNO, @all AS DEP, C.NAME FROM COMP C JOIN PSWD U ON U.COMPNO=C.COMPNO WHERE U.USR=@usr ORDER BY C.COMPNO",
                                          "@all", AllDeps, "@usr", user["USR"].ToString());
            compList.TableName = "COMP_LIST";
            return new Dictionary<string, object>
            {
                { "COMPNO", compNo },
                { "DEP_GROUP", depGroup },
                { "DEP_ROOT", Convert.ToString(db.Scalar("SELECT DEP FROM DEPT WHERE IFNULL(UP,'')='' ORDER BY DEP")) },
                { "DEP_RO", "" },
                { "DEP_AND_DOWN", "" },
                { "LOGINID", loginId },
                { "USERID", user["USR"].ToString() },
                { "USERNAME", user["NAME"].ToString() },
                { "DEP", dep },
                { "DEPUP", up == null || up == DBNull.Value ? "" : up.ToString() },
                { "ENABLEUNICODE", comp["ENABLE_UNICODE"].ToString() == "T" },
                { "CASEID", db.Setting("CASEID", "") },
                { "LICENSE_HINT", "" },
                { "AUTO_HIDE_PP", db.Setting("AUTO_HIDE_PP", "F") },
                { "CHK_SMALL_FONT", db.Setting("CHK_SMALL_FONT", "F") },
                { "POS_INDUSTRY_MODE", comp["INDUSTRY_MODE"].ToString() },
                { "COMP_LIST", compList },
                { "STEP_SHOW", db.Setting("STEP_SHOW", "F") },
                { "RPT_TYPE_MENU", "" }
            };
        }

        /// <summary>InitData.rem, asked as a screen opens: the company row, the company properties (DRP_PROP, SPC_COMP)
        /// and the session user's rights (row 0) with the DEPRO numbers (row 1); an expired session times out.</summary>
        public PriratecDataSet InitData(string compDep, string loginId)
        {
            if (Expired(loginId))
                throw new Exception("RCID=COMMON.HINT.AUTHTIMEOUT");
            PriratecDataSet ds = new PriratecDataSet();
            DataTable comp = db.Query("SELECT * FROM COMP WHERE COMPNO=@comp", "@comp", CompOf(compDep));
            comp.TableName = "COMP";
            ds.Tables.Add(comp);
            DataTable prop = db.Query("SELECT ITEM, VALUE FROM DRP_PROP");
            prop.TableName = "DRP_PROP";
            ds.Tables.Add(prop);
            DataTable spc = db.Query("SELECT CTRL_ID, SPC_ID FROM SPC_COMP");
            spc.TableName = "SPC_COMP";
            ds.Tables.Add(spc);
            DataRow session = Session(loginId);
            DataRow user = session == null ? null : FindUser(session["COMPNO"].ToString(), session["USR"].ToString());
            DataTable rights = new DataTable("RIGHTS");
            rights.Columns.Add("RIGHTS", typeof(string));
            rights.Rows.Add(user == null ? "NNNNNNNNNNNNN" : user["RIGHTS"].ToString());
            rights.Rows.Add("");
            ds.Tables.Add(rights);
            // The user's screen settings (PSWD_PROP, keyed as the key controls look them up), special
            // passwords and whether the user is the company's boss (COMP_BOSS).
            DataTable pswdProp = db.Query("SELECT * FROM PSWD_PROP");
            pswdProp.TableName = "PSWD_PROP";
            pswdProp.PrimaryKey = new[] { pswdProp.Columns["COMPNO"], pswdProp.Columns["USR"], pswdProp.Columns["PGM"], pswdProp.Columns["FLD_NAME"] };
            ds.Tables.Add(pswdProp);
            DataTable spcPswd = db.Query("SELECT * FROM FX_SPC_PSWD WHERE USR=@usr", "@usr", user == null ? "" : user["USR"].ToString());
            spcPswd.TableName = "FX_SPC_PSWD";
            spcPswd.PrimaryKey = new[] { spcPswd.Columns["USR"], spcPswd.Columns["CTRL_ID"] };
            ds.Tables.Add(spcPswd);
            ds.ExtendedProperties["COMP_BOSS"] = user == null ? "F" : user["IS_BOSS"].ToString();
            return ds;
        }

        /// <summary>A session older than GLOBAL_SET SESSION_TIMEOUT minutes (none set: sessions never expire).</summary>
        private bool Expired(string loginId)
        {
            string minutes = db.Setting("SESSION_TIMEOUT", "");
            return minutes != "" && db.Scalar("SELECT 1 FROM LOGIN_SESSION WHERE LOGINID=@id AND LOGIN_DD <= datetime('now', '-' || @min || ' minutes')",
                                              "@id", loginId, "@min", minutes) != null;
        }

        private DataRow Session(string loginId)
        {
            DataTable t = db.Query("SELECT * FROM LOGIN_SESSION WHERE LOGINID=@id", "@id", loginId ?? "");
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        // ---- strings (User.rem, SComp.rem, UPDATEMENU.rem) ------------------------------------

        public string GetString(string objectName, string compDep, string loginId, Dictionary<string, object> p)
        {
            if (objectName == "USER.REM" && p.ContainsKey("RENRAFEN_PSWD"))
            {
                DataRow user = FindUser(Database.Arg(p, "COMPNO"), Database.Arg(p, "USER_ID"));
                if (user == null || user["PSWD"].ToString() != Database.Arg(p, "PSWD_OLD"))
                    return "RCID=SYS.HINT.PWDERROR";
                db.Execute("UPDATE PSWD SET PSWD=@new, CHG_PSWD='F' WHERE COMPNO=@comp AND USR=@usr",
                           "@new", Database.Arg(p, "PSWD_NEW"), "@comp", Database.Arg(p, "COMPNO"), "@usr", Database.Arg(p, "USER_ID"));
                return "";
            }
            if (objectName == "USER.REM" && p.ContainsKey("GET_SPC_PSWD"))  // the session user's special setting CTRLID (FX_SPC_PSWD)
                return Convert.ToString(db.Scalar("SELECT F.SPC_ID FROM FX_SPC_PSWD F JOIN LOGIN_SESSION S ON S.USR=F.USR WHERE S.LOGINID=@id AND F.CTRL_ID=@ctrl",
                                                  "@id", loginId ?? "", "@ctrl", Database.Arg(p, "CTRLID")));
            if (objectName == "SCOMP.REM")
            {
                if (p.ContainsKey("GET_CUR_MODE") && Database.Arg(p, "ITEM") == "INDUSTRY_MODE")
                    return Convert.ToString(db.Scalar("SELECT INDUSTRY_MODE FROM COMP WHERE COMPNO=@comp", "@comp", CompOf(compDep)) ?? "NORMAL");
                if (p.ContainsKey("GET_COMP_NAME"))
                    return Convert.ToString(db.Scalar("SELECT NAME FROM COMP WHERE COMPNO=@comp", "@comp", Database.Arg(p, "GET_COMP_NAME")));
                if (p.ContainsKey("GET_CHKPRD_BARCODE"))
                    return db.Setting("CHKPRD_BARCODE", "F");
            }
            if (objectName == "UPDATEMENU.REM" && (p.ContainsKey("SYSFLOWMENU_RESET") || p.ContainsKey("SYSFLOWMENU_FLOW")))
            {
                // A layout saved on the server for this user, language, role and program; none is seeded,
                // so the client falls back to the site's MENU and FLOW files.
                object xml = db.Scalar("SELECT MENU_XML FROM SYSFLOWMENU WHERE USR=@usr AND LANG_ID=@lang AND ROLE_ID=@role AND PGM=@pgm",
                                       "@usr", Database.Arg(p, "USR"), "@lang", Database.Arg(p, "LANG_ID"), "@role", Database.Arg(p, "ROLE_ID"),
                                       "@pgm", p.ContainsKey("SYSFLOWMENU_FLOW") ? Database.Arg(p, "PGM") : "");
                return Convert.ToString(xml);
            }
            return "";
        }
    }
}
