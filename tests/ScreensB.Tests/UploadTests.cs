using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Priratec.Common.CommonVar;
using Priratec.Windows.Forms;
using Xunit;

namespace ScreensB.Tests
{
    // Job 6: the attachment uploader stores a file in 51,200-byte chunks and lists it; a cancelled document's file is not deleted.
    [Collection("server")]
    public class UploadTests
    {
        private static object Field(CMultiUploadFile form, string name)
        {
            return typeof(CMultiUploadFile).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static void Click(CMultiUploadFile form, string handler)
        {
            typeof(CMultiUploadFile).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        [Fact]
        public void UploadedFileIsStoredAndListed()
        {
            string path = Path.Combine(Path.GetTempPath(), "erp-upload-" + Guid.NewGuid().ToString("N") + ".pdf");
            File.WriteAllBytes(path, new byte[60000]);
            int messages = 0;
            using (Timer dismiss = new Timer { Interval = 100 })
            using (CMultiUploadFile form = new CMultiUploadFile { BilId = "SO", BilNo = "SO2401001", BilPgm = "DRPSO", IsCancel = "F" })
            {
                // Each message box (upload done, delete refused) is closed as it shows.
                dismiss.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms)
                        if (f != form && f.Modal) { messages++; f.Close(); break; }
                };
                dismiss.Start();
                Click(form, "CMultiUploadFile_Load");
                Assert.Equal(0, form.FileCount);

                ((Control)Field(form, "txtPath")).Text = path;
                Click(form, "btnUpload_Click");
                Assert.Equal(1, messages);
                Assert.Equal(1, form.FileCount);
                DataRow file = ((DataSet)Field(form, "_dsBilFile")).Tables["BIL_FILE"].Rows[0];
                Assert.Equal(".pdf", file["FILE_TYPE"]);
                Assert.Equal(60000L, Convert.ToInt64(file["FILE_SIZE"]));
                Assert.Equal(36, file["FILE_ID"].ToString().Length);

                form.IsCancel = "T";
                Click(form, "_del_Click");
                Assert.Equal(2, messages);
                Click(form, "CMultiUploadFile_Load");
                Assert.Equal(1, form.FileCount);
            }
            File.Delete(path);
        }
    }
}
