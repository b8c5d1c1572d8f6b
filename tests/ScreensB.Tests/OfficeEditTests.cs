/*
 * Drives two OfficeEditContainer screens on one shared document by calling their private methods.
 * Between calls it switches the global LoginUserHelper.LOGINID between two logged-in users, so
 * each call runs as the intended user. The admin screen reads the file info, downloads the file
 * and takes the lock through a Modify edit. The sales screen's Modify is then cancelled, with one
 * message box that a timer closes. The admin's upload, the server's modify date, the served bytes
 * and the release of the lock after Close are each checked against the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Global;
using Priratec.RemotingManagement.Data;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // A shared document's lock is refused to another user while held; the holder's upload stores new content and a new modify date.
    [Collection("server")]
    public class OfficeEditTests
    {
        private static string LoginId(string user, string password)
        {
            // Logs in through User.rem with the LOGIN key and returns the LOGINID the server
            // answers, so the two users hold separate sessions.
            return CDictionaryDataManager.GetDictionary("User.rem", new Dictionary<string, object> { { "LOGIN", null }, { "USERID", user }, { "PSWD", password }, { "COMPNO", "C01" } })["LOGINID"].ToString();
        }

        private static object Call(OfficeEditContainer screen, string method, params object[] args)
        {
            return typeof(OfficeEditContainer).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, args);
        }

        private static OfficeEventArgs Edit(OfficeEditContainer screen, EOperationType type)
        {
            OfficeEventArgs args = new OfficeEventArgs(type);
            // The handler is called as the editor would raise it, and its verdict comes back on
            // the same args: Cancel set means the operation was refused.
            Call(screen, "_editor_OnEdit", screen, args);
            return args;
        }

        [Fact]
        public void LockIsRefusedToAnotherUserAndUploadStoresContentAndDate()
        {
            string admin = LoginId("ADMIN", "admin"), sales = LoginId("SALES", "sales"), before = LoginUserHelper.LOGINID;
            int messages = 0;
            using (Timer dismiss = new Timer { Interval = 100 })
            using (OfficeEditContainer adminScreen = new OfficeEditContainer { InputParameters = "FILE_TYPE=KM;FILE_ID=1" })
            using (OfficeEditContainer salesScreen = new OfficeEditContainer { InputParameters = "FILE_TYPE=KM;FILE_ID=1" })
            {
                // Closes and counts the first modal form it finds on each tick; the loop stops
                // right after Close, so the open-forms collection is not read on after it changes.
                dismiss.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal) { messages++; f.Close(); break; }
                };
                dismiss.Start();
                try
                {
                    // LOGINID is process-wide state, so the user is switched before each screen's
                    // calls and the earlier value is put back in finally.
                    LoginUserHelper.LOGINID = admin;
                    Call(adminScreen, "GetServerFileInfo");
                    Call(adminScreen, "DownLoadServerFile");
                    string path = (string)typeof(OfficeEditContainer).GetField("_filePath", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(adminScreen);
                    Assert.StartsWith("{\\rtf1", File.ReadAllText(path));
                    Assert.False(Edit(adminScreen, EOperationType.Modify).Cancel);

                    LoginUserHelper.LOGINID = sales;
                    Call(salesScreen, "GetServerFileInfo");
                    // The admin still holds the lock, so the sales user's Modify must come back
                    // cancelled, with exactly the one message box the timer closed.
                    Assert.True(Edit(salesScreen, EOperationType.Modify).Cancel);
                    Assert.Equal(1, messages);

                    LoginUserHelper.LOGINID = admin;
                    byte[] edited = Encoding.ASCII.GetBytes("{\\rtf1 edited}");
                    // The upload is fed from the file beside the downloaded copy with the _1
                    // suffix, which is filled here with the edited bytes that the download below
                    // must return.
                    File.WriteAllBytes(path + "_1", edited);
                    Edit(adminScreen, EOperationType.Upload);
                    Dictionary<string, object> key = new Dictionary<string, object> { { "FILE_TYPE", "KM" }, { "FILE_ID", "1" } };
                    // A modify date later than the fixed time in the check shows that the upload
                    // stored a new date, not only new content.
                    Assert.True(Convert.ToDateTime(CStringDataManager.GetString("OfficeEdit.rem", new Dictionary<string, object>(key) { { "GET_MODIFY_DD", "T" } })) > new DateTime(2024, 1, 5, 9, 30, 0));
                    using (WebClient client = new WebClient())
                        Assert.Equal(edited, client.DownloadData(XmlConfig.AppSettings["SystemAddress"] + "Public/KMLogin.aspx?onlineedit=T&from=KM&fileid=1&startPos=0"));

                    Edit(adminScreen, EOperationType.Close);
                    LoginUserHelper.LOGINID = sales;
                    // After Close the lock must read as free even when asked as the other user.
                    Assert.False(CBooleanDataManager.GetBoolean("OfficeEdit.rem", new Dictionary<string, object>(key) { { "GET_LOCK", "T" } }));
                }
                finally
                {
                    LoginUserHelper.LOGINID = before;
                }
            }
        }
    }
}
