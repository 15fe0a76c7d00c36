/*
 * Provides static helpers for the add-in's WinForms dialogs: pinning objects behind integer
 * handles, tooltips looked up from the message pool, a small text-input dialog, and the creation
 * of named variants of a fair file. CopyFileWithAddendum drives the variant flow: it asks for a
 * name through InputBox, copies the .mod file and its .db3 database under that name, or syncs an
 * existing variant database. For that sync it briefly points the shared CurrentState connection
 * string at the variant through ReplaceDBPath and then restores it.
 */
using CADdyFair.Applications;
using CADdyFair.DLL.Db;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CADdyAddIn
{
    internal class UtilsDlgFair
    {
        #region Hilfsfunktionen für Pointer-Casting mit C#

        /// <summary>
        /// Allocates a Normal GCHandle that stays pinned-alive until AddressToObject frees it, so
        /// each address must be resolved exactly once: never resolved leaks the object, resolved
        /// twice touches a freed handle.
        /// </summary>
        internal static int ObjectToAddress(object obj)
        {
            return GCHandle.ToIntPtr(GCHandle.Alloc(obj, GCHandleType.Normal)).ToInt32();
        }

        /// <summary>
        /// Recovers the object and frees its handle in one step, so the address is invalid
        /// afterwards.
        /// </summary>
        internal static object AddressToObject(int address)
        {
            GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(address));
            object obj = handle.Target;
            handle.Free();
            return (obj);
        }

        #endregion

        #region

        internal static void InitToolTips(Form form, ToolTip toolTip)
        {
            foreach (Control ctrl in form.Controls)
            {
                UpdateControls(form, ctrl, toolTip);
            }
        }

        /// <summary>
        /// Builds the message ID from the form name, not the parent's name, for every nesting
        /// level, e.g. "FrmMain.ToolTip.btnOk"; an empty message leaves the control without a
        /// tooltip.
        /// </summary>
        private static void UpdateControls(Form form, Control control, ToolTip toolTip)
        {
            string sID = form.Name + ".ToolTip." + control.Name;
            string msg = MessagePoolBase.ThePool.GetMessage(sID);
            if (!msg.Equals(""))
            {
                toolTip.SetToolTip(control, msg);
            }
            // Recurses so controls inside panels and group boxes also get tooltips.
            foreach (Control childcontrol in control.Controls)
            {
                UpdateControls(form, childcontrol, toolTip);
            }
        }

        #endregion

        #region

        /// <summary>
        /// Writes the text box contents back into value whatever button closed the dialog, so
        /// callers must check the returned result.
        /// </summary>
        public static DialogResult InputBox(string title, string promptText, ref string value)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();

            form.Text = title;
            label.Text = promptText;
            textBox.Text = value;

            buttonOk.Text = "OK";
            buttonCancel.Text = "Abbrechen";
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;

            label.SetBounds(9, 15, 372, 13);
            textBox.SetBounds(12, 36, 372, 20);
            buttonOk.SetBounds(228, 72, 75, 23);
            buttonCancel.SetBounds(309, 72, 75, 23);

            label.AutoSize = true;
            textBox.Anchor = textBox.Anchor | AnchorStyles.Right;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new System.Drawing.Size(396, 107);
            form.Controls.AddRange(new Control[] { label, textBox, buttonOk, buttonCancel });
            // Runs after AddRange because the AutoSize label only knows its real width once added;
            // long prompts widen the form, short ones keep at least 300 pixels.
            form.ClientSize = new System.Drawing.Size(Math.Max(300, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;

            DialogResult dialogResult = form.ShowDialog();
            value = textBox.Text;
            // Disposes only after the text has been read, since the text box belongs to the form.
            form.Dispose();

            return dialogResult;
        }

        #endregion

        #region

        /// <summary>
        /// Keeps every segment except the last, which is expected to be the empty piece after a
        /// trailing ';'; an empty connection string therefore yields an empty result.
        /// </summary>
        internal static String ReplaceDBPath(string connectionString, String variant)
        {
            ParaFair para = ParaFair.Current();
            int u = 0;
            string[] strListConnectionString = connectionString.Split(';');
            string[] backupstrList = new string[strListConnectionString.Length - 1];
            Array.Copy(strListConnectionString, backupstrList, strListConnectionString.Length - 1);

            foreach (string s in backupstrList)
            {
                if (s.Contains("Dbq="))
                {
                    // With variant "_v1" and fair code F this becomes "Dbq=<fair DB
                    // path>\F_v1.mdb;", for the Access-style key; the "Database=" branch builds
                    // the .db3 form for the other provider.
                    backupstrList[u] = "Dbq=" + para._pathFairDB + "\\" + CurrentState.GetCurrentState().CurrentEvent.FairCode + variant + ".mdb;";
                }
                else if (s.Contains("Database="))
                {
                    backupstrList[u] = "Database=" + para._pathFairDB + "\\" + CurrentState.GetCurrentState().CurrentEvent.FairCode + variant + ".db3";
                }
                u++;
            }
            // Segments are rejoined with "; ", so spacing can differ from the input.
            return string.Join("; ", backupstrList);
        }

        #endregion

        #region

        /// <summary>
        /// Does nothing when the dialog is cancelled or the name is empty, and also when the user
        /// declines to overwrite an existing variant.
        /// </summary>
        internal static void CopyFileWithAddendum(string file)
        {
            string var = "";
            if (InputBox("Variante erstellen", "Name der Variante", ref var) == DialogResult.OK)
                if (!string.IsNullOrEmpty(var))
                {
                    // Inserts before the first ".mod": "AB_F.mod" with name v1 gives
                    // "AB_F_v1.mod"; a path without ".mod" makes IndexOf return -1 and Insert
                    // throw.
                    string ModFile = file.Insert(file.IndexOf(".mod"), "_" + var);
                    if (File.Exists(ModFile))
                    {
                        FileInfo fileInfo = new FileInfo(ModFile);
                        if (MessageBox.Show(string.Format(MessagePoolBase.ThePool.GetMessage("Variant.Warning.VariantAlreadyExists"), fileInfo.Name), "Variante erstellen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            File.Copy(file, ModFile, true);
                            ParaFair para = ParaFair.Current();
                            string db3 = new FileInfo(file).Name.Replace(".mod", ".db3");
                            // Drops everything up to the first underscore, so "AB_F.db3" becomes
                            // "F.db3"; with no underscore IndexOf gives -1 and the whole name is
                            // kept.
                            db3 = db3.Substring(db3.IndexOf("_") + 1);
                            string DBFile = para._pathFairDB + "\\" + db3;
                            string f2 = DBFile.Insert(DBFile.IndexOf(".db3"), "_" + var);
                            // An existing variant database is synced instead of overwritten;
                            // otherwise the base database is copied to the variant name.
                            if (File.Exists(f2))
                            {
                                string connectionString = CurrentState.GetCurrentState().ConnectionString;
                                // The connection string is shared state, so it is swapped only for
                                // the SyncDatabase call and set back right after; code reading it
                                // meanwhile sees the variant.
                                CurrentState.GetCurrentState().ConnectionString = ReplaceDBPath(connectionString, "_" + var);
                                DatabaseManager.SyncDatabase(false);
                                CurrentState.GetCurrentState().ConnectionString = connectionString;
                                return;
                            }
                            else
                            {
                                File.Copy(DBFile, f2, true);
                            }
                        }
                    }
                    else
                    {
                        // Same steps as the overwrite branch, reached when the variant .mod file
                        // did not exist yet.
                        File.Copy(file, ModFile, true);
                        ParaFair para = ParaFair.Current();
                        string db3 = new FileInfo(file).Name.Replace(".mod", ".db3");
                        db3 = db3.Substring(db3.IndexOf("_") + 1);
                        string DBFile = para._pathFairDB + "\\" + db3;
                        string f2 = DBFile.Insert(DBFile.IndexOf(".db3"), "_" + var);
                        if (File.Exists(f2))
                        {
                            string connectionString = CurrentState.GetCurrentState().ConnectionString;
                            CurrentState.GetCurrentState().ConnectionString = ReplaceDBPath(connectionString, "_" + var);
                            DatabaseManager.SyncDatabase(false);
                            CurrentState.GetCurrentState().ConnectionString = connectionString;
                            return;
                        }
                        else
                        {
                            File.Copy(DBFile, f2, true);
                        }
                    }
                }
        }

        #endregion

    }
}
