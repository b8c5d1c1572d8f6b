/*
 * The login user's company-wide properties that screens without their own init data read
 * (missing from the first commit): whether the user is the company's boss, and one of the user's
 * special settings (SPC_PSWD), both asked of the user service as CMMain and PMarkHelper ask.
 */
using System.Collections.Generic;
using Priratec.Global;
using Priratec.RemotingManagement.Data;

namespace Priratec
{
    public static class PropertyDataHelper
    {
        public static bool IsCompBoss()
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            dictionary["ISCOMPBOSS"] = "T";
            dictionary["USERID"] = LoginUserHelper.USERID;
            return CBooleanDataManager.GetBoolean("User.rem", dictionary);
        }

        /// <summary>The user's special setting CTRLID=key; null when not set.</summary>
        public static string GetSpcPswdData(string key)
        {
            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("GET_SPC_PSWD", "T");
            param.Add("CTRLID", key);
            string value = CStringDataManager.GetString("User.rem", param);
            return string.IsNullOrEmpty(value) ? null : value;
        }
    }
}
