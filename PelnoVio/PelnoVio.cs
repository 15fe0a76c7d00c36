/*
 * Runs a licence dialog whose visible page follows static state in Program. On load it translates
 * texts, picks a side image, hides the info tabs from non-administrators, derives a dialog mode
 * from Program._applicState and lays out that mode's page. Text boxes write edits straight into
 * Program._patchInfo, which registration, binding and unbinding then read. Those actions call the
 * portal (except manual binding and 128-bit keys), patch the executable, write the ini file and
 * update Program._applicState and Program._licenceType. They then re-run the layout, which reads
 * that state, so the state must be set first.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using DSLicenceCore;

namespace PelnoVio {
    /// <summary>
    /// Licensing dialog: the application state chooses a mode, the mode chooses the single workflow
    /// tab shown, and each action updates Program._patchInfo, patches the executable and writes the
    /// ini file.
    /// </summary>
    public class PelnoVio : Form  {
        private      System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the grouped list of hardware values. It is removed for non-administrators and
        /// filled by FillInfoPage, which it shares with the hardware tab.
        /// </summary>
        private      TabPage                          tabSystemInfo;
        /// <summary>
        /// A two-column details view of name and value pairs, grouped under header keys taken from
        /// Program._hardwareInfo.getValues.
        /// </summary>
        private      ListView                         listViewInfo;
        private      ColumnHeader                     columnHeaderName;
        private      ColumnHeader                     columnHeaderValue;
        /// <summary>
        /// The hardware summary page. Like the other info tabs it is never passed to
        /// addOrRemoveTab, so once present it stays in the tab control.
        /// </summary>
        private      TabPage                          tabHardware;
        private      PictureBox                       pictureHardwareInfo;
        /// <summary>
        /// Shows Program._hardwareInfo.hardwareHash, the same value that manual binding writes into
        /// the licence.
        /// </summary>
        private      Label                            valueHardwareHash;
        private      Label                            labelHardwareHash;
        private      Label                            valueBiosID;
        private      Label                            labelBiosID;
        private      Label                            valueLogicalDiskID;
        private      Label                            valueHarddiskID;
        private      Label                            valueProcessorID;
        private      Label                            valueComputerName;
        private      Label                            labelLogicalDiskID;
        private      Label                            labelHarddiskID;
        private      Label                            labelProcessorID;
        private      Label                            labelComputerName;
        private      TabPage                          tabProgramInfo;
        private      PictureBox                       pictureProgramInfo;
        private      Label                            labelInfoVersion;
        private      Label                            labelInfoCompany;
        private      Label                            labelInfoCopyright;
        private      Label                            labelInfoDescription;
        private      TabPage                          tabBindversion;
        /// <summary>
        /// Number of days for online binding. It mirrors Program._userBindDays, and every change
        /// goes through CheckAndSetUserBindDays.
        /// </summary>
        private      NumericUpDown                    numericBindDays;
        private      PictureBox                       pictureBind;
        private      Label                            labelBindComputer;
        private      Label                            labelBindEnterData;
        /// <summary>
        /// The expiry date paired with numericBindDays. Its ValueChanged handler is unhooked while
        /// the calendar is open.
        /// </summary>
        private      DateTimePicker                   dateTimePickerBind;
        /// <summary>
        /// Read-only display of Program._computerName.
        /// </summary>
        private      TextBox                          textBoxBindComputerName;
        private      TextBox                          textBoxBindSerialNo;
        private      TextBox                          textBoxBindApplication;
        private      TextBox                          textBoxBindCompany;
        private      TextBox                          textBoxBindUser;
        private      Label                            labelBindComputerName;
        private      Label                            labelBindDays;
        /// <summary>
        /// Binds in MODE_BIND and unbinds in MODE_UNBIND. Its text and the label beside it switch
        /// with the mode.
        /// </summary>
        private      Button                           buttonBindComputer;
        /// <summary>
        /// Starts the program. Like every start button, it is enabled only when getApplicStateOK is
        /// true.
        /// </summary>
        private      Button                           buttonBindStart;
        private      Button                           buttonBindCancel;
        private      Label                            labelBindSerialNo;
        private      Label                            labelBindApplication;
        private      Label                            labelBindUser;
        private      Label                            labelBindCompany;
        private      TabPage                          tabFullversion;
        private      PictureBox                       pictureFull;
        private      Label                            labelFullRegisterTestversion;
        private      Label                            labelFullEnterData;
        private      Button                           buttonFullRegisterTestversion;
        /// <summary>
        /// Runs full registration from the values held in Program._patchInfo, which the text boxes
        /// keep up to date, not from the boxes themselves.
        /// </summary>
        private      Button                           buttonFullRegister;
        /// <summary>
        /// Its text depends on the licence type and is set in AdaptLayoutToDialogMode.
        /// </summary>
        private      Button                           buttonFullStart;
        private      Button                           buttonFullCancel;
        /// <summary>
        /// Every change is written to Program._patchInfo._registrationKey, whatever the key format.
        /// </summary>
        private      TextBox                          textBoxFullLicenceKey64;
        private      TextBox                          textBoxFullApplication;
        private      TextBox                          textBoxFullCompany;
        private      TextBox                          textBoxFullUser;
        /// <summary>
        /// Every change is written to Program._patchInfo through SetSerialNo.
        /// </summary>
        private      TextBox                          textBoxFullSerialNo;
        private      Label                            labelLicenceKey64;
        private      Label                            labelFullApplication;
        private      Label                            labelFullUser;
        private      Label                            labelFullCompany;
        private      Label                            labelFullSerialNo;
        private      TabPage                          tabTestversion;
        private      PictureBox                       pictureTest;
        private      Label                            labelTestRegisterFullversion;
        private      Label                            labelTestEnterData;
        private      Button                           buttonTestRegisterFullversion;
        private      Button                           buttonTestStart;
        private      Button                           buttonTestCancel;
        /// <summary>
        /// Read-only expiry taken from Program._patchInfo.getExpirationDate.
        /// </summary>
        private      TextBox                          textBoxTestExpDate;
        private      TextBox                          textBoxTestApplication;
        private      TextBox                          textBoxTestCompany;
        private      TextBox                          textBoxTestUser;
        private      Label                            labelTestDate;
        private      Label                            labelTestApplication;
        /// <summary>
        /// Requests a test licence from the portal for the entered user or organisation.
        /// </summary>
        private      Button                           buttonTestRegister;
        private      Label                            labelTestUser;
        private      Label                            labelTestCompany;
        /// <summary>
        /// Holds the workflow and info pages. Unless Program._showAllTabs is set, selectTab keeps
        /// only the requested workflow page in it.
        /// </summary>
        private      TabControl                       tabControl;
        /// <summary>
        /// Offline binding page. It opens when the server cannot be reached or a bound key is
        /// invalid, or from the bind page's manual button.
        /// </summary>
        private      TabPage                          tabManualBind;
        private      PictureBox                       pictureManual;
        private      Label                            labelManualComputer;
        private      Button                           buttonManualComputer;
        private      Button                           buttonManualStart;
        private      Button                           buttonManualCancel;
        /// <summary>
        /// Switches from the online bind page to the manual page. It is visible only in bind mode.
        /// </summary>
        private      Button                           buttonBindManual;
        /// <summary>
        /// Read-only multi-line text, refilled from Program.getManualBindEmail each time the manual
        /// page is filled.
        /// </summary>
        private      TextBox                          textBoxManualMail;
        private      Label                            labelManualDescription;
        /// <summary>
        /// Returns from the manual page to online binding.
        /// </summary>
        private      Button                           buttonManualBind;
        /// <summary>
        /// Number of days for manual binding. It shares Program._userBindDays with numericBindDays,
        /// so both spinners show the same value.
        /// </summary>
        private      NumericUpDown                    numericBindManDays;
        /// <summary>
        /// The expiry date paired with numericBindManDays. Its ValueChanged handler is unhooked
        /// while its calendar is open.
        /// </summary>
        private      DateTimePicker                   dateTimePickerBindMan;
        private      Label                            labelBindManDays;
        
        public PelnoVio() {
            // Only builds controls and wires events. Program state is first read when the Load
            // event fires.
            this.InitializeComponent();
        }
        
        /// <summary>
        /// TranslateDialog must run before AdaptLayoutToDialogMode, because it sets the bind-tab
        /// texts that the layout step then overrides for bind or unbind.
        /// </summary>
        private void PelnoVio_Load(object sender, EventArgs e) {
            this.TranslateDialog();
            // The image is loaded before any page is selected, so the first page already shows it.
            this.SetPicture();
            
            // Hardware, system and program info are shown only to administrators. The pages are
            // removed from the control, not disposed, and FillPage can still reach them by name.
            if(!Program._administrator) {
                tabControl.TabPages.Remove(this.tabHardware);
                tabControl.TabPages.Remove(this.tabSystemInfo);
                tabControl.TabPages.Remove(this.tabProgramInfo);
            }
            
            // InitDialogMode may call Close from a message box, but Load carries on and still runs
            // the layout step.
            this.InitDialogMode();
            this.AdaptLayoutToDialogMode();
        }
        
        /// <summary>
        /// Maps Program._applicState to Program._dialogMode, warning the user first for expired,
        /// invalid, taken or unreachable states. Healthy states map silently: unpatched opens test
        /// registration, test OK and hard OK open full registration, float OK opens binding and
        /// bound OK opens unbinding.
        /// </summary>
        private void InitDialogMode() {
            if(Program._licenceType == Program.LicenceType.LICENCE_TEST) {
                // A test licence never carries its key into the other pages. The Full page would
                // otherwise show it in the licence key box.
                Program._patchInfo._registrationKey = "";
            }
            
            // Only MODE_INITIAL is derived from the application state. A mode set before the
            // dialog loads is kept as is.
            if(Program._dialogMode != Program.Mode.MODE_INITIAL) {
                return;
            }
            
            // Used only by the bound-expired case, where three buttons lead to different modes.
            System.Windows.Forms.DialogResult result;
            switch(Program._applicState) {
                case Program.ApplicState.CADDY_UNPATCHED:
                    Program._dialogMode = Program.Mode.MODE_REGISTER_TEST;
                    break;
                case Program.ApplicState.CADDY_TEST_OK:
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_TEST_EXPIRED:
                    // Expired, invalid-key and wrong-float states all end in full registration.
                    // The second argument is the text of the OK button.
                    InitMessageOkCancel(Mes.InitCaddyTestExpired, Mes.InitCaddyRegisterFull);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_TEST_INVALID_KEY:
                    InitMessageOkCancel(Mes.InitCaddyTestInvalidKey, Mes.InitCaddyRegisterFull);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_FLOAT_OK:
                    Program._dialogMode = Program.Mode.MODE_BIND;
                    break;
                case Program.ApplicState.CADDY_FLOAT_EXPIRED:
                    InitMessageOkCancel(Mes.InitCaddyFloatExpired, Mes.InitCaddyRegisterFull);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_FLOAT_WRONG:
                    InitMessageOkCancel(Mes.InitCaddyFloatWrong, Mes.InitCaddyRegisterFull);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_FLOAT_TAKEN:
                    // Taken states also offer Retry, which starts the program with its current
                    // licence. The OK text differs from the other full-registration prompts.
                    InitMessageRetryOkCancel(Mes.InitCaddyFloatTaken, Mes.InitCaddyRegisterFullTaken);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_FLOAT_NOSERVER:
                    // An unreachable server leads to manual binding rather than full registration,
                    // since the portal cannot be used.
                    InitMessageRetryOkCancel(Mes.InitCaddyFloatNoserver, Mes.InitCaddyManualBind);
                    Program._dialogMode = Program.Mode.MODE_BIND_MANUAL;
                    break;
                case Program.ApplicState.CADDY_FLOAT_INVALID_KEY:
                    InitMessageOkCancel(Mes.InitCaddyFloatInvalidKey, Mes.InitCaddyRegisterFull);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_BOUND_OK:
                    Program._dialogMode = Program.Mode.MODE_UNBIND;
                    break;
                case Program.ApplicState.CADDY_BOUND_EXPIRED:
                    // The button order is Retry, OK and Cancel. Retry is labelled Bind and selects
                    // MODE_BIND; OK is labelled Unbind and selects MODE_UNBIND. Any other result
                    // leaves MODE_INITIAL, which no branch of AdaptLayoutToDialogMode handles.
                    result = InitMessageThreeway(Mes.InitCaddyBoundExpired, Mes.InitCaddyBind, Mes.InitCaddyUnbind, Mes.MessageBox_Cancel);
                    if(result == System.Windows.Forms.DialogResult.Cancel) {
                        this.Close();
                        break;
                    }
                    if(result == System.Windows.Forms.DialogResult.Retry) {
                        Program._dialogMode = Program.Mode.MODE_BIND;
                        break;
                    }
                    if(result == System.Windows.Forms.DialogResult.OK) {
                        Program._dialogMode = Program.Mode.MODE_UNBIND;
                        break;
                    }
                    break;
                case Program.ApplicState.CADDY_BOUND_INVALID_KEY:
                    // An invalid bound key also leads to manual binding, but the prompt has no
                    // Retry button.
                    InitMessageOkCancel(Mes.InitCaddyBoundInvalid, Mes.InitCaddyManualBind);
                    Program._dialogMode = Program.Mode.MODE_BIND_MANUAL;
                    break;
                // A hardware licence that is valid still opens on the full registration page, with
                // its start button enabled by getApplicStateOK.
                case Program.ApplicState.CADDY_HARD_OK:
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_HARD_TAKEN:
                    InitMessageRetryOkCancel(Mes.InitCaddyHardTaken, Mes.InitCaddyRegisterFullTaken);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                case Program.ApplicState.CADDY_HARD_NOTFOUND:
                    InitMessageRetryOkCancel(Mes.InitCaddyHardNotfound, Mes.InitCaddyRegisterFull);
                    Program._dialogMode = Program.Mode.MODE_REGISTER_FULL;
                    break;
                default:
                    // Any state without its own case opens test registration.
                    Program._dialogMode = Program.Mode.MODE_REGISTER_TEST;
                    break;
            }
        }
        
        /// <summary>
        /// Cancel closes the dialog. Close only requests closing, so the caller still assigns the
        /// dialog mode afterwards.
        /// </summary>
        private void InitMessageOkCancel(string message, string button) {
            
            MessageBoxCustom messageBox = new MessageBoxCustom();
            messageBox.setTitle(Mes.MessageBox_Title);
            messageBox.setMessage(message);
            messageBox.setButtonRetry(null);
            messageBox.setButtonOk(button);
            messageBox.setButtonCancel(Mes.MessageBox_Cancel);
            if(messageBox.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
                this.Close();
            }
        }
        
        /// <summary>
        /// Retry launches the program with the licence as it currently stands and closes this
        /// dialog. OK returns to the caller, which then sets the mode named in the button text.
        /// </summary>
        private void InitMessageRetryOkCancel(string message, string button) {
            
            MessageBoxCustom messageBox = new MessageBoxCustom();
            messageBox.setTitle(Mes.MessageBox_Title);
            messageBox.setMessage(message);
            messageBox.setButtonRetry(Mes.MessageBox_Retry);
            messageBox.setButtonOk(button);
            messageBox.setButtonCancel(Mes.MessageBox_Cancel);
            // The result is stored so that Cancel and Retry are both tested against a single
            // showing of the box.
            var result = messageBox.ShowDialog();
            if(result == System.Windows.Forms.DialogResult.Cancel) {
                this.Close();
            }
            if(result == System.Windows.Forms.DialogResult.Retry) {
                StartApplication();
                this.Close();
            }
        }
        
        /// <summary>
        /// Returns the raw result so the caller can map each of the three buttons to its own mode.
        /// </summary>
        private System.Windows.Forms.DialogResult InitMessageThreeway(string message, string buttonRetry, string buttonOk, string buttonCancel) {
            MessageBoxCustom messageBox = new MessageBoxCustom();
            messageBox.setTitle(Mes.MessageBox_Title);
            messageBox.setMessage(message);
            messageBox.setButtonRetry(buttonRetry);
            messageBox.setButtonOk(buttonOk);
            messageBox.setButtonCancel(buttonCancel);
            return messageBox.ShowDialog();
        }
        
        /// <summary>
        /// Selects and fills the page for Program._dialogMode and enables its start button from
        /// getApplicStateOK. Each branch returns at once. MODE_INITIAL or any other mode changes
        /// nothing, so the tab control keeps the pages left by Load.
        /// </summary>
        private void AdaptLayoutToDialogMode() {
            if(Program._dialogMode == Program.Mode.MODE_REGISTER_TEST) {
                selectTab("tabTestversion");
                if(this.getApplicStateOK()) {
                    buttonTestStart.Enabled = true;
                } else {
                    buttonTestStart.Enabled = false;
                }
                return;
            } else if(Program._dialogMode == Program.Mode.MODE_REGISTER_FULL) {
                // In this branch the button is set before the tab is selected. selectTab only
                // fills text fields, so the order has no effect.
                if(this.getApplicStateOK()) {
                    buttonFullStart.Enabled = true;
                } else {
                    buttonFullStart.Enabled = false;
                }
                // On the Full page a test licence can still be started, and the button is
                // relabelled to say so.
                if(Program._licenceType == Program.LicenceType.LICENCE_TEST) {
                    buttonFullStart.Text = Mes.DlgButtonFullStartTest;
                } else {
                    buttonFullStart.Text = Mes.DlgButtonFullStart;
                }
                selectTab("tabFullversion");
                return;
            } else if(Program._dialogMode == Program.Mode.MODE_BIND) {
                selectTab("tabBindversion");
                
                // Bind and unbind share one tab. Each branch must therefore set every text and
                // control that the other branch changes.
                tabBindversion.Text           = Mes.DlgTabBind;
                buttonBindComputer.Text       = Mes.DlgButtonBindComputer;
                labelBindComputer.Text        = Mes.DlgLabelBindComputer;
                // The manual key entry is offered only while binding, and is hidden again in
                // unbind mode.
                buttonBindManual.Visible      = true;
                
                // The duration controls are editable only while binding. The unbind path in
                // buttonBindComputer_Click does not read Program._userBindDays.
                numericBindDays.Enabled = true;
                dateTimePickerBind.Enabled = true;
                
                if(this.getApplicStateOK()) {
                    buttonBindStart.Enabled = true;
                } else {
                    buttonBindStart.Enabled = false;
                }
                
                return;
            } else if(Program._dialogMode == Program.Mode.MODE_UNBIND) {
                selectTab("tabBindversion");
                
                tabBindversion.Text           = Mes.DlgTabUnbind;
                buttonBindComputer.Text       = Mes.DlgButtonUnbindComputer;
                labelBindComputer.Text        = Mes.DlgLabelUnbindComputer;
                buttonBindManual.Visible      = false;
                
                dateTimePickerBind.Enabled = false;
                numericBindDays.Enabled = false;

                if(this.getApplicStateOK()) {
                    buttonBindStart.Enabled = true;
                } else {
                    buttonBindStart.Enabled = false;
                }
                
                // Unbinding is offered only for a bound licence, matching the guard in
                // buttonBindComputer_Click.
                if(Program._licenceType == Program.LicenceType.LICENCE_BOUND) {
                    buttonBindComputer.Enabled = true;
                } else {
                    buttonBindComputer.Enabled = false;
                }
                return;
            } else if(Program._dialogMode == Program.Mode.MODE_BIND_MANUAL) {
                // The manual page has no text that depends on the mode. Only its start button
                // follows the application state.
                selectTab("tabManualBind");
                if(this.getApplicStateOK()) {
                    buttonManualStart.Enabled = true;
                } else {
                    buttonManualStart.Enabled = false;
                }
                return;
            }
        }
        
        /// <summary>
        /// These are the states in which a start button is enabled. CADDY_UNIVERSAL_OK has no case
        /// in InitDialogMode and falls to the default, MODE_REGISTER_TEST.
        /// </summary>
        private bool getApplicStateOK() {
            if(Program._applicState == Program.ApplicState.CADDY_TEST_OK || 
               Program._applicState == Program.ApplicState.CADDY_HARD_OK ||
               Program._applicState == Program.ApplicState.CADDY_FLOAT_OK ||
               Program._applicState == Program.ApplicState.CADDY_UNIVERSAL_OK ||
               Program._applicState == Program.ApplicState.CADDY_BOUND_OK) {
                return true;
            } else {
                return false;
            }
        }
        
        /// <summary>
        /// Every mode switch goes through the layout step, which selects the tab, fills it and sets
        /// the buttons.
        /// </summary>
        private void SelectProgramMode(Program.Mode newMode) {
            
            Program._dialogMode = newMode;
            AdaptLayoutToDialogMode();
        }
        
        /// <summary>
        /// The image name is the program name with its last four characters replaced by ".bmp".
        /// Example: "Caddy.exe" looks for "Caddy.bmp", then for "Caddy0.bmp" to "Caddy8.bmp", and
        /// picks one of those found at random. Names of fewer than five characters, or finding no
        /// image, leave all picture boxes empty.
        /// </summary>
        private void SetPicture() {
            string progName = Program._programName;
            // Example: "a.exe" has exactly five characters and gives the base name "a".
            if(progName.Length < 5) {
                return;
            }
            string baseName = progName.Substring(0, (progName.Length - 4));
            string imgName  = baseName + ".bmp";
            if(!File.Exists(imgName)) {
                List<string> picList = new List<string>();
                // Numbered images 0 to 8 are probed one by one and gaps are allowed, so a single
                // "Caddy2.bmp" is enough. A name without a directory is resolved against the
                // current directory.
                for(int num = 0; num < 9; num++) {
                    imgName = baseName + num.ToString() + ".bmp";
                    if(File.Exists(imgName)) {
                        picList.Add(imgName);
                    }
                }
                if(picList.Count == 0) {
                    return;
                }
                Random rand = new Random();
                // Random.Next(n) returns 0 to n-1, so each image found is equally likely. Example:
                // with three images found, inum is 0, 1 or 2.
                int inum = rand.Next(picList.Count);
                imgName = picList[inum];
                // The file may disappear between the scan and the load, so it is checked again and
                // logged.
                if(!File.Exists(imgName)) {
                    LogFile.Write(1, "Internal Error: Cannot find image '" + imgName + "'", true);
                    return;
                }
            }
            // One Image instance is shared by all six boxes, and Image.FromFile keeps the file
            // open while the image is in use.
            Image img = Image.FromFile(imgName);
            pictureTest.Image            = img;
            pictureFull.Image            = img;
            pictureBind.Image            = img;
            pictureManual.Image          = img;
            pictureProgramInfo.Image     = img;
            pictureHardwareInfo.Image    = img;
        }
        
        /// <summary>
        /// Replaces the designer texts of the four workflow tabs with strings from Mes. The
        /// hardware and info pages keep their designer texts.
        /// </summary>
        private void TranslateDialog() {
            this.Text                     = Mes.DlgPelnoVioText;                 
            tabTestversion.Text           = Mes.DlgTabTest;            
            labelTestApplication.Text     = Mes.DlgLabelApplication;    
            labelTestUser.Text            = Mes.DlgLabelUserName;           
            labelTestCompany.Text         = Mes.DlgLabelOrganisation;       
            labelTestEnterData.Text       = Mes.DlgLabelTestEnterData;      
            buttonTestRegister.Text       = Mes.DlgButtonTestRegister;      
            labelTestDate.Text            = Mes.DlgLabelTestDate;           
            buttonTestStart.Text          = Mes.DlgButtonTestStart;         
            labelTestRegisterFullversion.Text = Mes.DlgLabelTestRegisterFull;
            buttonTestRegisterFullversion.Text = Mes.DlgButtonTestRegisterFull;
            buttonTestCancel.Text         = Mes.DlgButtenCancel;            
            tabFullversion.Text           = Mes.DlgTabFull;             
            labelFullApplication.Text     = Mes.DlgLabelApplication;    
            labelFullUser.Text            = Mes.DlgLabelUserName;           
            labelFullCompany.Text         = Mes.DlgLabelOrganisation;       
            labelFullSerialNo.Text        = Mes.DlgLabelSerialNo;           
            labelLicenceKey64.Text        = Mes.DlgLabelLicenceKey64;            
            labelFullEnterData.Text       = Mes.DlgLabelFullEnterData;      
            buttonFullRegister.Text       = Mes.DlgButtonFullRegister;      
            // AdaptLayoutToDialogMode replaces this text with the test start text while the
            // licence is a test licence.
            buttonFullStart.Text          = Mes.DlgButtonFullStart;         
            labelFullRegisterTestversion.Text = Mes.DlgLabelFullRegisterTest;
            buttonFullRegisterTestversion.Text = Mes.DlgButtonFullRegisterTest;
            buttonFullCancel.Text         = Mes.DlgButtenCancel;          
            tabBindversion.Text           = Mes.DlgTabBind;             
            labelBindApplication.Text     = Mes.DlgLabelApplication;    
            labelBindUser.Text            = Mes.DlgLabelUserName;           
            labelBindCompany.Text         = Mes.DlgLabelOrganisation;       
            labelBindSerialNo.Text        = Mes.DlgLabelSerialNo;           
            labelBindComputerName.Text    = Mes.DlgLabelComputerName;       
            labelBindEnterData.Text       = Mes.DlgLabelBindEnterData;      
            labelBindDays.Text            = Mes.DlgLabelBindDays;           
            labelBindComputer.Text        = Mes.DlgLabelBindComputer;       
            buttonBindComputer.Text       = Mes.DlgButtonBindComputer;      
            buttonBindStart.Text          = Mes.DlgButtonBindStart;         
            buttonBindCancel.Text         = Mes.DlgButtenCancel;            
            buttonBindManual.Text         = Mes.DlgButtonBindManual;
            tabManualBind.Text            = Mes.DlgTabBindManual;
            labelManualDescription.Text   = Mes.DlgLabelManualDescription;
            labelManualComputer.Text      = Mes.DlgLabelManualComputer;
            labelBindManDays.Text         = Mes.DlgLabelBindDays;
            buttonManualComputer.Text     = Mes.DlgButtonManualComputer;
            buttonManualStart.Text        = Mes.DlgButtonManualStart;
            buttonManualCancel.Text       = Mes.DlgButtenCancel;
            buttonManualBind.Text         = Mes.DlgButtonManualBind;
        }

        /// <summary>
        /// Assigning the user and organisation boxes raises their TextChanged handlers, which apply
        /// the 59-character limit and store the same values back. The expiry box is read-only and
        /// has no handler.
        /// </summary>
        private void FillTestversionPage() {
            textBoxTestApplication.Text  = Program._application;
            textBoxTestUser.Text         = Program._patchInfo._userName;
            textBoxTestCompany.Text      = Program._patchInfo._organisation;
            textBoxTestExpDate.Text      = Program._patchInfo.getExpirationDate();
        }
        
        /// <summary>
        /// Assigning Text raises each box's TextChanged handler, which writes the value straight
        /// back into Program._patchInfo and applies the 59-character limit. Filling the page is
        /// therefore not a read-only step.
        /// </summary>
        private void FillFullversionPage() {
            textBoxFullApplication.Text  = Program._application;
            textBoxFullUser.Text         = Program._patchInfo._userName;
            textBoxFullCompany.Text      = Program._patchInfo._organisation;
            textBoxFullSerialNo.Text     = Program._patchInfo.getSerialNo();
            // Only a 64-bit key is shown and kept. Any other key is blanked here and also removed
            // from Program._patchInfo, so opening this page drops a 128-bit or bound key held in
            // memory.
            if(Program._patchInfo.has64bitKey()) {
                textBoxFullLicenceKey64.Text = Program._patchInfo._registrationKey;
            } else {
                textBoxFullLicenceKey64.Text = "";
                Program._patchInfo._registrationKey = "";
            }
        }
        
        /// <summary>
        /// The bind page's text boxes are read-only and write nothing back. SetBindDate, however,
        /// changes Program._userBindDays through the spinner and picker handlers.
        /// </summary>
        private void FillBindversionPage() {
            textBoxBindApplication.Text = Program._application;
            textBoxBindUser.Text        = Program._patchInfo._userName;
            textBoxBindCompany.Text     = Program._patchInfo._organisation;
            textBoxBindSerialNo.Text    = Program._patchInfo.getSerialNo();
            textBoxBindComputerName.Text = Program._computerName;
            this.SetBindDate(Program._userBindDays);
        }
        
        /// <summary>
        /// Keeps the spinner and the picker in step. Example: 30 days sets the picker to today plus
        /// 30. Setting the spinner raises its ValueChanged handler, which re-enters
        /// CheckAndSetUserBindDays.
        /// </summary>
        private void SetBindDate(int expdays) {
            numericBindDays.Value       = expdays;
            // DateTime.Today has no time part, so the picker holds midnight of the target day. Its
            // ValueChanged handler passes .Date to ExpirationDaysFromDate.
            DateTime dt                 = DateTime.Today;
            dt                          = dt.AddDays(expdays);
            dateTimePickerBind.Value    = dt;
        }
        
        /// <summary>
        /// The mail text is rebuilt on each fill, so it follows any change to Program state since
        /// the last fill.
        /// </summary>
        private void FillBindManualPage() {
            this.SetBindManualDate(Program._userBindDays);
            textBoxManualMail.Text      = Program.getManualBindEmail();
        }
        
        /// <summary>
        /// Same pairing for the manual bind page.
        /// </summary>
        private void SetBindManualDate(int expdays) {
            numericBindManDays.Value    = expdays;
            DateTime dt                 = DateTime.Today;
            dt                          = dt.AddDays(expdays);
            dateTimePickerBindMan.Value = dt;
        }

        /// <summary>
        /// The attribute must be declared on the executing assembly; otherwise the selector
        /// receives null.
        /// </summary>
        public string GetAssemblyAttribute<T>(Func<T, string> value) where T : Attribute {
            // GetExecutingAssembly returns the assembly that holds this method, the same one
            // FillProgramInfoPage reads the version from.
            T attribute = (T)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(T));
            return value.Invoke(attribute);
        }
        
        private void FillProgramInfoPage() {
            // The version comes from the assembly containing this dialog type.
            System.Reflection.AssemblyName assemblyName = System.Reflection.Assembly.GetAssembly(typeof(PelnoVio)).GetName();
            labelInfoVersion.Text     = "Version " + assemblyName.Version.ToString();
            labelInfoDescription.Text = GetAssemblyAttribute<System.Reflection.AssemblyDescriptionAttribute>(a => a.Description);
            labelInfoCompany.Text     = GetAssemblyAttribute<System.Reflection.AssemblyCompanyAttribute>(a => a.Company);
            labelInfoCopyright.Text   = GetAssemblyAttribute<System.Reflection.AssemblyCopyrightAttribute>(a => a.Copyright);
        }

        /// <summary>
        /// Fills both the hardware tab, through its six labels, and the system tab, through the
        /// grouped list. One call refreshes both pages, whichever of them was selected.
        /// </summary>
        private void FillInfoPage() {
            string computerName  = Program._hardwareInfo.computerName;
            string biosID        = Program._hardwareInfo.biosID;
            string processorID   = Program._hardwareInfo.processorID;
            string harddiskID    = Program._hardwareInfo.harddiskID;
            string logicalDiskID = Program._hardwareInfo.logicalDiskID;
            string hardwareHash  = Program._hardwareInfo.hardwareHash;
            // A null hardware value is shown as "<unknown>" rather than leaving the designer's "?"
            // in place.
            valueComputerName.Text  = computerName  != null ? computerName  : "<unknown>";
            valueBiosID.Text        = biosID        != null ? biosID        : "<unknown>";
            valueProcessorID.Text   = processorID   != null ? processorID   : "<unknown>";
            valueHarddiskID.Text    = harddiskID    != null ? harddiskID    : "<unknown>";
            valueLogicalDiskID.Text = logicalDiskID != null ? logicalDiskID : "<unknown>";
            valueHardwareHash.Text  = hardwareHash  != null ? hardwareHash  : "<unknown>";
            // Items are cleared first, so repeated visits do not duplicate rows.
            listViewInfo.Items.Clear();
            ListViewGroup curGroup = null;
            foreach(var item in Program._hardwareInfo.getValues()) {
                string nam = item.Key;
                string val = item.Value;
                // A key ending in ":<Name>" starts a new group, with its value as the group
                // header. Following rows go into that group. Rows before the first header get a
                // null group.
                if(Regex.Match(nam, ":<Name>$").Success) {
                    curGroup = listViewInfo.Groups.Add(nam, val);
                } else {
                    var lvi = new ListViewItem(curGroup);
                    // Row colours alternate by row count, starting with WhiteSmoke for the first
                    // row.
                    if(listViewInfo.Items.Count % 2 != 0) {
                        lvi.BackColor = Color.White;
                    } else {
                        lvi.BackColor = Color.WhiteSmoke;
                    }
                    lvi.Text = nam;
                    lvi.SubItems.Add(val);
                    listViewInfo.Items.Add(lvi);
                }
            }
        }
        
        /// <summary>
        /// Tab names must match the designer's Name values exactly; an unknown name fills nothing.
        /// The hardware and system info tabs share one fill method.
        /// </summary>
        private void FillPage(string tabName) {
            if(tabName == "tabTestversion") {
                this.FillTestversionPage();
                return;
            }
            if(tabName == "tabFullversion") {
                this.FillFullversionPage();
                return;
            }
            if(tabName == "tabBindversion") {
                this.FillBindversionPage();
                return;
            }
            if(tabName == "tabManualBind") {
                this.FillBindManualPage();
                return;
            }
            if(tabName == "tabHardware") {
                this.FillInfoPage();
                return;
            }
            if(tabName == "tabSystemInfo") {
                this.FillInfoPage();
                return;
            }
            if(tabName == "tabProgramInfo") {
                this.FillProgramInfoPage();
                return;
            }
        }
        
        /// <summary>
        /// The requested tab is appended if absent, so re-added tabs land after any tabs still
        /// present rather than in designer order. All other workflow tabs are removed unless
        /// Program._showAllTabs is set. The info tabs are never passed here, so administrators keep
        /// them.
        /// </summary>
        private void addOrRemoveTab(string tabName, TabPage tabPage) {
            if(tabName == tabPage.Name) {
                if(tabControl.TabPages.Contains(tabPage)) {
                    return;
                }
                tabControl.TabPages.Add(tabPage);
            } else {
                if(!Program._showAllTabs) {
                    tabControl.TabPages.Remove(tabPage);
                }
            }
        }
        
        /// <summary>
        /// Shows one workflow page, selects it and fills it. Callers pass only the four workflow
        /// tab names. Unless Program._showAllTabs is set, the other three workflow pages are taken
        /// out of the tab control.
        /// </summary>
        private void selectTab(string tabName) {
            // Under Mono a removed page hands its focus on to the tab control, which then asks for
            // its selected page while that is gone; the tab control takes the focus beforehand.
            if(tabControl.Contains(this.ActiveControl)) {
                this.ActiveControl = tabControl;
            }
            // Example: requesting "tabManualBind" with only the test page present removes the test
            // page and appends the manual page at the end.
            this.addOrRemoveTab(tabName, tabTestversion);
            this.addOrRemoveTab(tabName, tabFullversion);
            this.addOrRemoveTab(tabName, tabBindversion);
            this.addOrRemoveTab(tabName, tabManualBind);
            
            // Switching tabs raises SelectedIndexChanged, which already fills the page. The
            // unconditional fill below covers the case where the tab was already selected and no
            // event fires. On a real switch the page is filled twice.
            if(tabControl.SelectedTab == null || tabControl.SelectedTab.Name != tabName) {
                // SelectTab(string) finds the page by its Name, which is why the names here must
                // match the designer's Name values.
                tabControl.SelectTab(tabName);
            }
            // Under Mono the page that takes the place of a removed selected page stays hidden
            // until it is shown.
            tabControl.SelectedTab.Show();
            
            this.FillPage(tabName);
        }

        /// <summary>
        /// Switching tabs by hand reloads the page from Program state, so edits made on another tab
        /// show up here.
        /// </summary>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedTab can be null while pages are being removed and added and none is
            // selected.
            var tp = ((TabControl)sender).SelectedTab;
            if(tp != null) {
                this.FillPage(tp.Name);
            }
        }
        
        /// <summary>
        /// Launches only when the ini file is found and names a non-empty DefaultUserDir. Otherwise
        /// nothing starts, but every caller still closes the dialog.
        /// </summary>
        private void StartApplication() {
            string iniFileName = ProgramIniFile.getIniFileNameFromEXE(Program._exeFullName);
            // An empty string from getIniFileNameFromEXE means no ini file was found, and nothing
            // is launched.
            if(iniFileName != "") {
                LogFile.Write(2, "iniFile = '" + iniFileName + "'", true);
                string userDir = IniFile.GetIniFileString(iniFileName, "Program", "DefaultUserDir", "");
                if(userDir != "") {
                    LogFile.Write(2, "userDir = '" + userDir + "'", true);
                    // The start info sets no working directory, so the launched program starts in
                    // the directory set here. This process's current directory changes as well.
                    Directory.SetCurrentDirectory(userDir);
                    ProcessStartInfo psi = new ProcessStartInfo() {
                        FileName = Program._exeFullName,
                        Arguments = "-SuppressStartupDialogs"
                    };
                    Process proc = new Process();
                    proc.StartInfo = psi;
                    // The process is started without waiting, and the Process object is not kept,
                    // so the dialog does not follow the launched program.
                    proc.Start();
                }
            }
        }
        
        private void buttonTestRegisterFull_Click(object sender, EventArgs e) {
            // User and organisation carry over to the full page, because both pages edit the same
            // Program._patchInfo fields.
            this.SelectProgramMode(Program.Mode.MODE_REGISTER_FULL);
        }
        
        private void buttonFullRegisterTestversion_Click(object sender, EventArgs e) {
            // Returning to the test page does not touch the key. The test page does not show it.
            this.SelectProgramMode(Program.Mode.MODE_REGISTER_TEST);
        }
        
        private void buttonBindCancel_Click(object sender, EventArgs e) {
            this.Close();
        }
        
        private void buttonFullCancel_Click(object sender, EventArgs e) {
            this.Close();
        }
        
        /// <summary>
        /// At least one of user name or organisation is required; both may be given.
        /// </summary>
        private void buttonTestRegister_Click(object sender, EventArgs e) {
            if(Program._patchInfo._userName == "" && Program._patchInfo._organisation == "") {
                Program.ErrorMessage(Mes.ErrUserOrCompanyMissing);
                return;
            }
            string hash, lickey;
            // A portal error leaves all licence data unchanged.
            bool portalFehlerSignalisiert = Program.ErrorFromPortal(PortalLM.registerTestVersion(Program._application, Program._hardwareInfo, Program._eMailAddress, Program._patchInfo._userName, Program._patchInfo._organisation, out hash, out lickey));
            if(portalFehlerSignalisiert) {
                return;
            }
            Program._patchInfo._serialDateHash = hash;
            Program._patchInfo._registrationKey = lickey;
            this.FillPage("tabTestversion");
            // With no executable path nothing is patched, but the ini file and the in-memory state
            // are still updated.
            if(Program._exeFullName != "") {
                PatchFile.PatchProgramm(Program._patchPosition, Program._exeFullName, Program._patchInfo);
            }
            ProgramIniFile.Write();
            // The state is set before the layout step so that getApplicStateOK is true and the
            // test start button becomes enabled.
            Program._applicState = Program.ApplicState.CADDY_TEST_OK;
            Program._licenceType = Program.LicenceType.LICENCE_TEST;
            this.AdaptLayoutToDialogMode();
        }
        
        private void textBoxTestUser_TextChanged(object sender, EventArgs e) {
            // Names, organisations, serials and keys are all limited to 59 characters before they
            // reach Program._patchInfo.
            this.LimitTextBox(textBoxTestUser, 59);
            // The field is read after LimitTextBox, so the stored name is the cut text. The nested
            // TextChanged raised by the cut stores the same value first.
            Program._patchInfo._userName = textBoxTestUser.Text;
        }
        
        private void textBoxTestCompany_TextChanged(object sender, EventArgs e) {
            this.LimitTextBox(textBoxTestCompany, 59);
            Program._patchInfo._organisation = textBoxTestCompany.Text;
        }
        
        private void buttonTestStart_Click(object sender, EventArgs e) {
            this.StartApplication();
            this.Close();
        }
        
        private void buttonTestCancel_Click(object sender, EventArgs e) {
            this.Close();
        }
        
        /// <summary>
        /// Cuts text longer than maxlen and keeps the caret in range. The message appears before
        /// the cut. Setting Text raises TextChanged again, and that second pass finds the text in
        /// range. Example: 62 characters with the caret at the end become 59 with the caret at 59.
        /// </summary>
        private void LimitTextBox(TextBox box, int maxlen) {
            string text = box.Text;
            if(text.Length > maxlen) {
                // The caret is read before the message and the cut, because assigning Text resets
                // the selection.
                int p = box.SelectionStart;
                MessageBox.Show(String.Format(Mes.ErrMaxTextSizeExceeded, maxlen), Mes.ErrMaxTextSizeTitle,  MessageBoxButtons.OK, MessageBoxIcon.Information);
                box.Text = text.Substring(0, maxlen);
                // Example: 62 characters with the caret at 20 become 59 characters with the caret
                // still at 20.
                box.Select(Math.Min(p, maxlen), 0);
            }
        }
        
        private void textBoxFullUser_TextChanged(object sender, EventArgs e) {
            this.LimitTextBox(textBoxFullUser, 59);
            Program._patchInfo._userName = textBoxFullUser.Text;
        }
        
        private void textBoxFullCompany_TextChanged(object sender, EventArgs e) {
            this.LimitTextBox(textBoxFullCompany, 59);
            Program._patchInfo._organisation = textBoxFullCompany.Text;
        }
        
        private void textBoxFullSerialNo_TextChanged(object sender, EventArgs e) {
            this.LimitTextBox(textBoxFullSerialNo, 59);
            Program._patchInfo.SetSerialNo(textBoxFullSerialNo.Text);
        }
        
        private void textBoxFullLicenceKey64_TextChanged(object sender, EventArgs e) {
            this.LimitTextBox(textBoxFullLicenceKey64, 59);
            // Any key typed here is stored, 64-bit or 128-bit. The next FillFullversionPage blanks
            // it if it is not a 64-bit key.
            Program._patchInfo._registrationKey = textBoxFullLicenceKey64.Text;
        }
        
        /// <summary>
        /// The checks run in a fixed order: name or organisation, then serial number, then a
        /// non-empty key, then the key format. Only the first failure is reported.
        /// </summary>
        private void buttonFullRegister_Click(object sender, EventArgs e) {
            if(Program._patchInfo._userName == "" && Program._patchInfo._organisation == "") {
                Program.ErrorMessage(Mes.ErrUserOrCompanyMissing);
                return;
            }
            if(Program._patchInfo.getSerialNo() == "") {
                Program.ErrorMessage(Mes.ErrSerialNumberMissing);
                return;
            }
            if(Program._patchInfo._registrationKey == "") {
                Program.ErrorMessage(Mes.ErrRegKeyMissing);
                return;
            }
            // Either format passes here. The steps below tell the two apart to choose the portal
            // check and the licence type.
            if(!Program._patchInfo.has64bitKey() && !Program._patchInfo.has128bitKey()) {
                Program.ErrorMessage(Mes.ErrRegKey64WrongFormat);
                return;
            }
            // A full registration discards any earlier expiry date, hardware binding and special
            // licence before the new key is written.
            Program._patchInfo.SetExpirationDate("");
            Program._patchInfo.SetHardwareHash("");
            Program._patchInfo._specialLicence = "";
            // Only 64-bit keys are checked online. A 128-bit key is accepted offline, with no
            // portal call.
            if(!Program._patchInfo.has128bitKey()) {
                string modKey;
                int freeLicences = 0;
                bool portalFehlerSignalisiert = Program.ErrorFromPortal(PortalLM.checkFullVersion(Program._application, Program._patchInfo._userName, Program._patchInfo._organisation, Program._patchInfo.getSerialNo(), Program._patchInfo._registrationKey, out modKey, out freeLicences));
                if(portalFehlerSignalisiert) {
                    return;
                }
            }
            // The licence state changes only when patching succeeds. With no executable path,
            // patchResult stays false, so the ini file is not written and the layout keeps its
            // current mode.
            bool patchResult = false;
            if(Program._exeFullName != "") {
                patchResult = PatchFile.PatchProgramm(Program._patchPosition, Program._exeFullName, Program._patchInfo);
            }
            if(patchResult) {
                ProgramIniFile.Write();
                // A 64-bit key is tested first; it yields a floating licence, while a 128-bit key
                // yields a universal one.
                if(Program._patchInfo.has64bitKey()) {
                    Program._applicState = Program.ApplicState.CADDY_FLOAT_OK;
                    Program._licenceType = Program.LicenceType.LICENCE_FLOAT;
                } else if(Program._patchInfo.has128bitKey()) {
                    Program._applicState = Program.ApplicState.CADDY_UNIVERSAL_OK;
                    Program._licenceType = Program.LicenceType.LICENCE_UNIVERSAL;
                }
                // In the usual full-registration mode this enables the full start button, since
                // the state is now FLOAT_OK or UNIVERSAL_OK. Because the type is no longer test,
                // it also restores the normal start text.
                this.AdaptLayoutToDialogMode();
            }
        }
        
        private void textBoxBindComputerName_TextChanged(object sender, EventArgs e) {
            
        }
        
        private void dateTimePickerBind_ValueChanged(object sender, EventArgs e) {
            // The date is turned back into a day count, so picking a date and typing days both end
            // in CheckAndSetUserBindDays.
            int numberOfDays = Program.ExpirationDaysFromDate(dateTimePickerBind.Value.Date);
            CheckAndSetUserBindDays(numberOfDays);
        }
        
        /// <summary>
        /// Opening the calendar unhooks ValueChanged, so browsing months does not clamp the value
        /// or show the maximum-days message on every step. Only the date confirmed at CloseUp
        /// counts.
        /// </summary>
        private void dateTimePickerBind_DropDown(object sender, EventArgs e) {
            // Delegate removal matches the target and the method, so a new EventHandler instance
            // still unhooks the designer's subscription. Removing one that is not subscribed does
            // nothing.
            this.dateTimePickerBind.ValueChanged -= new EventHandler(this.dateTimePickerBind_ValueChanged);
        }
        
        /// <summary>
        /// This re-subscribes the handler and runs it once with the picked date. It relies on
        /// DropDown having removed the handler first, so each open and close cycle leaves exactly
        /// one subscription.
        /// </summary>
        private void dateTimePickerBind_CloseUp(object sender, EventArgs e) {
            this.dateTimePickerBind.ValueChanged += new EventHandler(this.dateTimePickerBind_ValueChanged);
            // The handler reads the picker directly and ignores its arguments, so CloseUp's own
            // sender and args can be passed on.
            this.dateTimePickerBind_ValueChanged(sender, e);
        }
        
        private void numericBindDays_ValueChanged(object sender, EventArgs e) {
            // Convert.ToInt32 rounds a decimal to the nearest whole number, with halves going to
            // the even number.
            int numberOfDays = Convert.ToInt32(numericBindDays.Value);
            this.CheckAndSetUserBindDays(numberOfDays);
        }
        
        /// <summary>
        /// Clamps the requested days to the range 0 to Program._bindMaxTime and stores them. A
        /// message is shown only when the value is too high, never when it is too low. Refilling
        /// the page writes the clamped value back into the spinner and the picker, which raises
        /// their ValueChanged events again. That second pass ends at once because the value is now
        /// in range, and setting a control to its current value raises no further event. Example:
        /// with a maximum of 30, typing 45 stores 30 and sets the picker to today plus 30 days.
        /// </summary>
        void CheckAndSetUserBindDays(int numberOfDays) {
            if(numberOfDays < 0) {
                numberOfDays = 0;
            }
            if(numberOfDays > Program._bindMaxTime) {
                numberOfDays = Program._bindMaxTime;
                // The maximum is appended to the message text. Example: with a maximum of 30 the
                // message ends in "30".
                MessageBox.Show(Mes.DlgMaxBindingDays + Program._bindMaxTime.ToString(), Mes.InitDialogTitle,  MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Both day spinners and both pickers are filled from this one shared value.
            Program._userBindDays = numberOfDays;
            // The page to refill is chosen by dialog mode, not by which control fired. The manual
            // page's controls are therefore rewritten only while the mode is MODE_BIND_MANUAL.
            if(Program._dialogMode == Program.Mode.MODE_BIND_MANUAL) {
                this.FillBindManualPage();
            } else {
                this.FillBindversionPage();
            }
        }
        
        /// <summary>
        /// Zero free licences has its own message; any other count is appended to a fixed text.
        /// </summary>
        private void MessageBoxFreeLicences(int freeLicences) {
            string freeLicencesMsg;
            if(freeLicences == 0) {
                freeLicencesMsg = Mes.DlgFreeLicencesCount0;
            } else {
                // Example: 3 free licences show the fixed text followed by "3".
                freeLicencesMsg = Mes.DlgFreeLicencesCountN + freeLicences.ToString();
            }
            MessageBox.Show(freeLicencesMsg, Mes.InitDialogTitle,  MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        
        /// <summary>
        /// The same button binds in MODE_BIND and unbinds in MODE_UNBIND. In any other mode, or
        /// when unbinding a licence that is not bound, the click does nothing.
        /// </summary>
        private void buttonBindComputer_Click(object sender, EventArgs e) {
            if(Program._dialogMode == Program.Mode.MODE_BIND) {
                // The expiry has to be in Program._patchInfo before the call, because
                // getExpirationDate supplies the date sent to the portal. If the portal reports an
                // error, that new expiry stays in memory but is not patched or written.
                Program._patchInfo.SetExpirationDays(Program._userBindDays);
                string registrationKey     = "";
                string serialDateHash      = "";
                int freeLicences           = 0;
                // The floating serial and key go to the portal together with this machine's
                // hardware info and the chosen expiry date.
                bool portalFehlerSignalisiert = Program.ErrorFromPortal(PortalLM.bindFullVersionToComputer(Program._application, Program._hardwareInfo, Program._eMailAddress, Program._patchInfo._userName, Program._patchInfo._organisation, Program._patchInfo.getSerialNo(), Program._patchInfo._registrationKey, Program._patchInfo.getExpirationDate(), out serialDateHash, out registrationKey, out freeLicences));
                if(portalFehlerSignalisiert) {
                    return;
                }
                MessageBoxFreeLicences(freeLicences);
                // The portal issues a new key and hash for the bound licence, and these replace
                // the floating ones.
                Program._patchInfo._registrationKey = registrationKey;
                Program._patchInfo._serialDateHash = serialDateHash;
                if(Program._exeFullName != "") {
                    PatchFile.PatchProgramm(Program._patchPosition, Program._exeFullName, Program._patchInfo);
                }
                ProgramIniFile.Write();
                // BOUND_OK keeps getApplicStateOK true, so the start button stays enabled in the
                // unbind layout. LICENCE_BOUND enables the unbind button there.
                Program._applicState = Program.ApplicState.CADDY_BOUND_OK;
                Program._licenceType = Program.LicenceType.LICENCE_BOUND;
                this.SelectProgramMode(Program.Mode.MODE_UNBIND);
            } else if(Program._dialogMode == Program.Mode.MODE_UNBIND && Program._licenceType == Program.LicenceType.LICENCE_BOUND) {
                string registrationKey = "";
                string serialDateHash = "";
                int freeLicences = 0;
                // Unbinding identifies the licence by the stored serial/date hash rather than the
                // serial number.
                bool portalFehlerSignalisiert = Program.ErrorFromPortal(PortalLM.unbindFullVersionToComputer(Program._application, Program._hardwareInfo, Program._eMailAddress, Program._patchInfo._userName, Program._patchInfo._organisation, Program._patchInfo._serialDateHash, Program._patchInfo._registrationKey, out serialDateHash, out registrationKey, out freeLicences));
                if(portalFehlerSignalisiert) {
                    return;
                }
                MessageBoxFreeLicences(freeLicences);
                Program._patchInfo._registrationKey = registrationKey;
                Program._patchInfo._serialDateHash = serialDateHash;
                if(Program._exeFullName != "") {
                    PatchFile.PatchProgramm(Program._patchPosition, Program._exeFullName, Program._patchInfo);
                }
                ProgramIniFile.Write();
                // After unbinding, the licence is floating again, so the dialog returns to bind
                // mode.
                Program._applicState = Program.ApplicState.CADDY_FLOAT_OK;
                Program._licenceType = Program.LicenceType.LICENCE_FLOAT;
                // SelectProgramMode re-runs the layout. It makes the day controls editable again,
                // shows the manual key button and restores the bind texts.
                SelectProgramMode(Program.Mode.MODE_BIND);
                return;
            } else {
                return;
            }
        }
        
        private void buttonFullStart_Click(object sender, EventArgs e) {
            this.StartApplication();
            this.Close();
        }
        
        private void buttonBindStart_Click(object sender, EventArgs e) {
            this.StartApplication();
            this.Close();
        }
        
        private void buttonBindManual_Click(object sender, EventArgs e) {
            // The manual page reads the same Program._userBindDays, so the days chosen on the bind
            // page carry over.
            SelectProgramMode(Program.Mode.MODE_BIND_MANUAL);
        }
        
        private void dateTimePickerBindMan_ValueChanged(object sender, EventArgs e) {
            // Same conversion as on the online page. CheckAndSetUserBindDays refills the manual
            // page only while the mode is MODE_BIND_MANUAL.
            int numberOfDays = Program.ExpirationDaysFromDate(dateTimePickerBindMan.Value.Date);
            CheckAndSetUserBindDays(numberOfDays);
        }
        
        /// <summary>
        /// Same unhook-while-open scheme as the online bind picker, applied to the manual bind
        /// picker.
        /// </summary>
        private void dateTimePickerBindMan_DropDown(object sender, EventArgs e) {
            this.dateTimePickerBindMan.ValueChanged -= new EventHandler(this.dateTimePickerBindMan_ValueChanged);
        }
        
        /// <summary>
        /// Re-subscribes and applies the confirmed date once, as on the online bind page.
        /// </summary>
        private void dateTimePickerBindMan_CloseUp(object sender, EventArgs e) {
            this.dateTimePickerBindMan.ValueChanged += new EventHandler(this.dateTimePickerBindMan_ValueChanged);
            this.dateTimePickerBindMan_ValueChanged(sender, e);
        }
        
        private void numericBindManDays_ValueChanged(object sender, EventArgs e) {
            int numberOfDays = Convert.ToInt32(numericBindManDays.Value);
            CheckAndSetUserBindDays(numberOfDays);
        }
        
        /// <summary>
        /// Manual binding never contacts the portal. The key typed into BindManual must be a
        /// 128-bit key, and it is tied to this machine's hardware hash.
        /// </summary>
        private void buttonManualComputer_Click(object sender, EventArgs e) {
            BindManual bindManual = new BindManual();
            // Example: with Program._userBindDays at 30, BindManual opens on today plus 30 days.
            DateTime dt           = DateTime.Today.AddDays(Program._userBindDays);
            bindManual.SetDate(dt);
            // Only Cancel aborts. Any other result goes on to read the key.
            if(bindManual.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) {
                return;
            }
            string prevKey = Program._patchInfo._registrationKey;
            // has128bitKey checks the key held in Program._patchInfo, so the candidate key is
            // stored first and the previous one restored if the format is wrong.
            Program._patchInfo._registrationKey = bindManual.GetKey();
            if(!Program._patchInfo.has128bitKey()) {
                Program._patchInfo._registrationKey = prevKey;
                Program.ErrorMessage(Mes.ErrRegKey128WrongFormat);
                return;
            }
            // The expiry comes from the date confirmed in BindManual, which may differ from
            // Program._userBindDays used to preset it.
            int numberOfDays = Program.ExpirationDaysFromDate(bindManual.GetDate());
            Program._patchInfo.SetExpirationDays(numberOfDays);
            // Unlike online binding, which takes a new key and hash from the portal, this sets the
            // hardware hash from Program._hardwareInfo.
            Program._patchInfo.SetHardwareHash(Program._hardwareInfo.hardwareHash);
            if(Program._exeFullName != "") {
                PatchFile.PatchProgramm(Program._patchPosition, Program._exeFullName, Program._patchInfo);
            }
            ProgramIniFile.Write();
            Program._applicState = Program.ApplicState.CADDY_BOUND_OK;
            Program._licenceType = Program.LicenceType.LICENCE_BOUND;
            // The mode is left as it was, normally MODE_BIND_MANUAL. The layout then refreshes the
            // page and enables the start button for BOUND_OK.
            this.AdaptLayoutToDialogMode();
        }
        
        private void buttonManualStart_Click(object sender, EventArgs e) {
            this.StartApplication();
            this.Close();
        }
        
        private void buttonManualBind_Click(object sender, EventArgs e) {
            // Returns to the online bind page. SelectProgramMode rebuilds its texts and buttons
            // for binding.
            this.SelectProgramMode(Program.Mode.MODE_BIND);
        }

        private void buttonManualCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer's component container only when disposing is true, then passes on
        /// to the base form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, sets the designer texts, sizes and anchors, and wires all event
        /// handlers. Layout is suspended while this runs. The tab control receives the pages in the
        /// order test, full, bind, manual, program info, hardware, system. That is the starting
        /// order before Load and selectTab remove and append pages.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PelnoVio));
            this.tabSystemInfo = new System.Windows.Forms.TabPage();
            this.listViewInfo = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderValue = new System.Windows.Forms.ColumnHeader();
            this.tabHardware = new System.Windows.Forms.TabPage();
            this.pictureHardwareInfo = new System.Windows.Forms.PictureBox();
            this.valueHardwareHash = new System.Windows.Forms.Label();
            this.labelHardwareHash = new System.Windows.Forms.Label();
            this.valueBiosID = new System.Windows.Forms.Label();
            this.labelBiosID = new System.Windows.Forms.Label();
            this.valueLogicalDiskID = new System.Windows.Forms.Label();
            this.valueHarddiskID = new System.Windows.Forms.Label();
            this.valueProcessorID = new System.Windows.Forms.Label();
            this.valueComputerName = new System.Windows.Forms.Label();
            this.labelLogicalDiskID = new System.Windows.Forms.Label();
            this.labelHarddiskID = new System.Windows.Forms.Label();
            this.labelProcessorID = new System.Windows.Forms.Label();
            this.labelComputerName = new System.Windows.Forms.Label();
            this.tabProgramInfo = new System.Windows.Forms.TabPage();
            this.pictureProgramInfo = new System.Windows.Forms.PictureBox();
            this.labelInfoVersion = new System.Windows.Forms.Label();
            this.labelInfoCompany = new System.Windows.Forms.Label();
            this.labelInfoCopyright = new System.Windows.Forms.Label();
            this.labelInfoDescription = new System.Windows.Forms.Label();
            this.tabBindversion = new System.Windows.Forms.TabPage();
            this.buttonBindManual = new System.Windows.Forms.Button();
            this.numericBindDays = new System.Windows.Forms.NumericUpDown();
            this.pictureBind = new System.Windows.Forms.PictureBox();
            this.labelBindComputer = new System.Windows.Forms.Label();
            this.labelBindEnterData = new System.Windows.Forms.Label();
            this.dateTimePickerBind = new System.Windows.Forms.DateTimePicker();
            this.textBoxBindComputerName = new System.Windows.Forms.TextBox();
            this.textBoxBindSerialNo = new System.Windows.Forms.TextBox();
            this.textBoxBindApplication = new System.Windows.Forms.TextBox();
            this.textBoxBindCompany = new System.Windows.Forms.TextBox();
            this.textBoxBindUser = new System.Windows.Forms.TextBox();
            this.labelBindComputerName = new System.Windows.Forms.Label();
            this.labelBindDays = new System.Windows.Forms.Label();
            this.buttonBindComputer = new System.Windows.Forms.Button();
            this.buttonBindStart = new System.Windows.Forms.Button();
            this.buttonBindCancel = new System.Windows.Forms.Button();
            this.labelBindSerialNo = new System.Windows.Forms.Label();
            this.labelBindApplication = new System.Windows.Forms.Label();
            this.labelBindUser = new System.Windows.Forms.Label();
            this.labelBindCompany = new System.Windows.Forms.Label();
            this.tabFullversion = new System.Windows.Forms.TabPage();
            this.pictureFull = new System.Windows.Forms.PictureBox();
            this.labelFullRegisterTestversion = new System.Windows.Forms.Label();
            this.labelFullEnterData = new System.Windows.Forms.Label();
            this.buttonFullRegisterTestversion = new System.Windows.Forms.Button();
            this.buttonFullRegister = new System.Windows.Forms.Button();
            this.buttonFullStart = new System.Windows.Forms.Button();
            this.buttonFullCancel = new System.Windows.Forms.Button();
            this.textBoxFullLicenceKey64 = new System.Windows.Forms.TextBox();
            this.textBoxFullApplication = new System.Windows.Forms.TextBox();
            this.textBoxFullCompany = new System.Windows.Forms.TextBox();
            this.textBoxFullUser = new System.Windows.Forms.TextBox();
            this.textBoxFullSerialNo = new System.Windows.Forms.TextBox();
            this.labelLicenceKey64 = new System.Windows.Forms.Label();
            this.labelFullApplication = new System.Windows.Forms.Label();
            this.labelFullUser = new System.Windows.Forms.Label();
            this.labelFullCompany = new System.Windows.Forms.Label();
            this.labelFullSerialNo = new System.Windows.Forms.Label();
            this.tabTestversion = new System.Windows.Forms.TabPage();
            this.pictureTest = new System.Windows.Forms.PictureBox();
            this.labelTestRegisterFullversion = new System.Windows.Forms.Label();
            this.labelTestEnterData = new System.Windows.Forms.Label();
            this.buttonTestRegisterFullversion = new System.Windows.Forms.Button();
            this.buttonTestStart = new System.Windows.Forms.Button();
            this.buttonTestCancel = new System.Windows.Forms.Button();
            this.textBoxTestExpDate = new System.Windows.Forms.TextBox();
            this.textBoxTestApplication = new System.Windows.Forms.TextBox();
            this.textBoxTestCompany = new System.Windows.Forms.TextBox();
            this.textBoxTestUser = new System.Windows.Forms.TextBox();
            this.labelTestDate = new System.Windows.Forms.Label();
            this.labelTestApplication = new System.Windows.Forms.Label();
            this.buttonTestRegister = new System.Windows.Forms.Button();
            this.labelTestUser = new System.Windows.Forms.Label();
            this.labelTestCompany = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabManualBind = new System.Windows.Forms.TabPage();
            this.numericBindManDays = new System.Windows.Forms.NumericUpDown();
            this.dateTimePickerBindMan = new System.Windows.Forms.DateTimePicker();
            this.labelBindManDays = new System.Windows.Forms.Label();
            this.buttonManualBind = new System.Windows.Forms.Button();
            this.labelManualDescription = new System.Windows.Forms.Label();
            this.textBoxManualMail = new System.Windows.Forms.TextBox();
            this.pictureManual = new System.Windows.Forms.PictureBox();
            this.labelManualComputer = new System.Windows.Forms.Label();
            this.buttonManualComputer = new System.Windows.Forms.Button();
            this.buttonManualStart = new System.Windows.Forms.Button();
            this.buttonManualCancel = new System.Windows.Forms.Button();
            this.tabSystemInfo.SuspendLayout();
            this.tabHardware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureHardwareInfo)).BeginInit();
            this.tabProgramInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureProgramInfo)).BeginInit();
            this.tabBindversion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBindDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBind)).BeginInit();
            this.tabFullversion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFull)).BeginInit();
            this.tabTestversion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTest)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabManualBind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBindManDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureManual)).BeginInit();
            this.SuspendLayout();
            // 
            // tabSystemInfo
            // 
            this.tabSystemInfo.Controls.Add(this.listViewInfo);
            this.tabSystemInfo.Location = new System.Drawing.Point(4, 22);
            this.tabSystemInfo.Name = "tabSystemInfo";
            this.tabSystemInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabSystemInfo.Size = new System.Drawing.Size(687, 412);
            this.tabSystemInfo.TabIndex = 3;
            this.tabSystemInfo.Text = "System Info";
            this.tabSystemInfo.UseVisualStyleBackColor = true;
            // 
            // listViewInfo
            // 
            this.listViewInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderValue});
            this.listViewInfo.Location = new System.Drawing.Point(0, 2);
            this.listViewInfo.Name = "listViewInfo";
            this.listViewInfo.Size = new System.Drawing.Size(670, 404);
            this.listViewInfo.TabIndex = 4;
            this.listViewInfo.UseCompatibleStateImageBehavior = false;
            this.listViewInfo.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 227;
            // 
            // columnHeaderValue
            // 
            this.columnHeaderValue.Text = "Value";
            this.columnHeaderValue.Width = 436;
            // 
            // tabHardware
            // 
            this.tabHardware.Controls.Add(this.pictureHardwareInfo);
            this.tabHardware.Controls.Add(this.valueHardwareHash);
            this.tabHardware.Controls.Add(this.labelHardwareHash);
            this.tabHardware.Controls.Add(this.valueBiosID);
            this.tabHardware.Controls.Add(this.labelBiosID);
            this.tabHardware.Controls.Add(this.valueLogicalDiskID);
            this.tabHardware.Controls.Add(this.valueHarddiskID);
            this.tabHardware.Controls.Add(this.valueProcessorID);
            this.tabHardware.Controls.Add(this.valueComputerName);
            this.tabHardware.Controls.Add(this.labelLogicalDiskID);
            this.tabHardware.Controls.Add(this.labelHarddiskID);
            this.tabHardware.Controls.Add(this.labelProcessorID);
            this.tabHardware.Controls.Add(this.labelComputerName);
            this.tabHardware.Location = new System.Drawing.Point(4, 22);
            this.tabHardware.Name = "tabHardware";
            this.tabHardware.Padding = new System.Windows.Forms.Padding(3);
            this.tabHardware.Size = new System.Drawing.Size(687, 412);
            this.tabHardware.TabIndex = 2;
            this.tabHardware.Text = "Hardware Info";
            this.tabHardware.UseVisualStyleBackColor = true;
            // 
            // pictureHardwareInfo
            // 
            this.pictureHardwareInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureHardwareInfo.Location = new System.Drawing.Point(6, 6);
            this.pictureHardwareInfo.Name = "pictureHardwareInfo";
            this.pictureHardwareInfo.Size = new System.Drawing.Size(235, 400);
            this.pictureHardwareInfo.TabIndex = 23;
            this.pictureHardwareInfo.TabStop = false;
            // 
            // valueHardwareHash
            // 
            this.valueHardwareHash.AutoSize = true;
            this.valueHardwareHash.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueHardwareHash.Location = new System.Drawing.Point(392, 191);
            this.valueHardwareHash.Name = "valueHardwareHash";
            this.valueHardwareHash.Size = new System.Drawing.Size(13, 13);
            this.valueHardwareHash.TabIndex = 11;
            this.valueHardwareHash.Text = "?";
            // 
            // labelHardwareHash
            // 
            this.labelHardwareHash.AutoSize = true;
            this.labelHardwareHash.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHardwareHash.Location = new System.Drawing.Point(266, 191);
            this.labelHardwareHash.Name = "labelHardwareHash";
            this.labelHardwareHash.Size = new System.Drawing.Size(84, 13);
            this.labelHardwareHash.TabIndex = 10;
            this.labelHardwareHash.Text = "Hardware Hash:";
            // 
            // valueBiosID
            // 
            this.valueBiosID.AutoSize = true;
            this.valueBiosID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueBiosID.Location = new System.Drawing.Point(392, 59);
            this.valueBiosID.Name = "valueBiosID";
            this.valueBiosID.Size = new System.Drawing.Size(13, 13);
            this.valueBiosID.TabIndex = 3;
            this.valueBiosID.Text = "?";
            // 
            // labelBiosID
            // 
            this.labelBiosID.AutoSize = true;
            this.labelBiosID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBiosID.Location = new System.Drawing.Point(266, 59);
            this.labelBiosID.Name = "labelBiosID";
            this.labelBiosID.Size = new System.Drawing.Size(49, 13);
            this.labelBiosID.TabIndex = 2;
            this.labelBiosID.Text = "BIOS ID:";
            // 
            // valueLogicalDiskID
            // 
            this.valueLogicalDiskID.AutoSize = true;
            this.valueLogicalDiskID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueLogicalDiskID.Location = new System.Drawing.Point(392, 158);
            this.valueLogicalDiskID.Name = "valueLogicalDiskID";
            this.valueLogicalDiskID.Size = new System.Drawing.Size(13, 13);
            this.valueLogicalDiskID.TabIndex = 9;
            this.valueLogicalDiskID.Text = "?";
            // 
            // valueHarddiskID
            // 
            this.valueHarddiskID.AutoSize = true;
            this.valueHarddiskID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueHarddiskID.Location = new System.Drawing.Point(392, 125);
            this.valueHarddiskID.Name = "valueHarddiskID";
            this.valueHarddiskID.Size = new System.Drawing.Size(13, 13);
            this.valueHarddiskID.TabIndex = 7;
            this.valueHarddiskID.Text = "?";
            // 
            // valueProcessorID
            // 
            this.valueProcessorID.AutoSize = true;
            this.valueProcessorID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueProcessorID.Location = new System.Drawing.Point(392, 92);
            this.valueProcessorID.Name = "valueProcessorID";
            this.valueProcessorID.Size = new System.Drawing.Size(13, 13);
            this.valueProcessorID.TabIndex = 5;
            this.valueProcessorID.Text = "?";
            // 
            // valueComputerName
            // 
            this.valueComputerName.AutoSize = true;
            this.valueComputerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.valueComputerName.Location = new System.Drawing.Point(392, 27);
            this.valueComputerName.Name = "valueComputerName";
            this.valueComputerName.Size = new System.Drawing.Size(13, 13);
            this.valueComputerName.TabIndex = 1;
            this.valueComputerName.Text = "?";
            // 
            // labelLogicalDiskID
            // 
            this.labelLogicalDiskID.AutoSize = true;
            this.labelLogicalDiskID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLogicalDiskID.Location = new System.Drawing.Point(266, 158);
            this.labelLogicalDiskID.Name = "labelLogicalDiskID";
            this.labelLogicalDiskID.Size = new System.Drawing.Size(79, 13);
            this.labelLogicalDiskID.TabIndex = 8;
            this.labelLogicalDiskID.Text = "LogicalDisk ID:";
            // 
            // labelHarddiskID
            // 
            this.labelHarddiskID.AutoSize = true;
            this.labelHarddiskID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHarddiskID.Location = new System.Drawing.Point(266, 125);
            this.labelHarddiskID.Name = "labelHarddiskID";
            this.labelHarddiskID.Size = new System.Drawing.Size(66, 13);
            this.labelHarddiskID.TabIndex = 6;
            this.labelHarddiskID.Text = "Harddisk ID:";
            // 
            // labelProcessorID
            // 
            this.labelProcessorID.AutoSize = true;
            this.labelProcessorID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProcessorID.Location = new System.Drawing.Point(266, 92);
            this.labelProcessorID.Name = "labelProcessorID";
            this.labelProcessorID.Size = new System.Drawing.Size(71, 13);
            this.labelProcessorID.TabIndex = 4;
            this.labelProcessorID.Text = "Processor ID:";
            // 
            // labelComputerName
            // 
            this.labelComputerName.AutoSize = true;
            this.labelComputerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelComputerName.Location = new System.Drawing.Point(266, 27);
            this.labelComputerName.Name = "labelComputerName";
            this.labelComputerName.Size = new System.Drawing.Size(86, 13);
            this.labelComputerName.TabIndex = 0;
            this.labelComputerName.Text = "Computer Name:";
            // 
            // tabProgramInfo
            // 
            this.tabProgramInfo.Controls.Add(this.pictureProgramInfo);
            this.tabProgramInfo.Controls.Add(this.labelInfoVersion);
            this.tabProgramInfo.Controls.Add(this.labelInfoCompany);
            this.tabProgramInfo.Controls.Add(this.labelInfoCopyright);
            this.tabProgramInfo.Controls.Add(this.labelInfoDescription);
            this.tabProgramInfo.Location = new System.Drawing.Point(4, 22);
            this.tabProgramInfo.Name = "tabProgramInfo";
            this.tabProgramInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabProgramInfo.Size = new System.Drawing.Size(687, 412);
            this.tabProgramInfo.TabIndex = 4;
            this.tabProgramInfo.Text = "Info";
            this.tabProgramInfo.UseVisualStyleBackColor = true;
            // 
            // pictureProgramInfo
            // 
            this.pictureProgramInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureProgramInfo.Location = new System.Drawing.Point(6, 6);
            this.pictureProgramInfo.Name = "pictureProgramInfo";
            this.pictureProgramInfo.Size = new System.Drawing.Size(240, 400);
            this.pictureProgramInfo.TabIndex = 22;
            this.pictureProgramInfo.TabStop = false;
            // 
            // labelInfoVersion
            // 
            this.labelInfoVersion.AutoSize = true;
            this.labelInfoVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfoVersion.Location = new System.Drawing.Point(266, 59);
            this.labelInfoVersion.Name = "labelInfoVersion";
            this.labelInfoVersion.Size = new System.Drawing.Size(98, 13);
            this.labelInfoVersion.TabIndex = 1;
            this.labelInfoVersion.Text = "<AssemblyVersion>";
            // 
            // labelInfoCompany
            // 
            this.labelInfoCompany.AutoSize = true;
            this.labelInfoCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfoCompany.Location = new System.Drawing.Point(266, 91);
            this.labelInfoCompany.Name = "labelInfoCompany";
            this.labelInfoCompany.Size = new System.Drawing.Size(107, 13);
            this.labelInfoCompany.TabIndex = 2;
            this.labelInfoCompany.Text = "<AssemblyCompany>";
            // 
            // labelInfoCopyright
            // 
            this.labelInfoCopyright.AutoSize = true;
            this.labelInfoCopyright.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfoCopyright.Location = new System.Drawing.Point(266, 125);
            this.labelInfoCopyright.Name = "labelInfoCopyright";
            this.labelInfoCopyright.Size = new System.Drawing.Size(107, 13);
            this.labelInfoCopyright.TabIndex = 3;
            this.labelInfoCopyright.Text = "<AssemblyCopyright>";
            // 
            // labelInfoDescription
            // 
            this.labelInfoDescription.AutoSize = true;
            this.labelInfoDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfoDescription.Location = new System.Drawing.Point(266, 27);
            this.labelInfoDescription.Name = "labelInfoDescription";
            this.labelInfoDescription.Size = new System.Drawing.Size(116, 13);
            this.labelInfoDescription.TabIndex = 0;
            this.labelInfoDescription.Text = "<AssemblyDescription>";
            // 
            // tabBindversion
            // 
            this.tabBindversion.Controls.Add(this.buttonBindManual);
            this.tabBindversion.Controls.Add(this.numericBindDays);
            this.tabBindversion.Controls.Add(this.pictureBind);
            this.tabBindversion.Controls.Add(this.labelBindComputer);
            this.tabBindversion.Controls.Add(this.labelBindEnterData);
            this.tabBindversion.Controls.Add(this.dateTimePickerBind);
            this.tabBindversion.Controls.Add(this.textBoxBindComputerName);
            this.tabBindversion.Controls.Add(this.textBoxBindSerialNo);
            this.tabBindversion.Controls.Add(this.textBoxBindApplication);
            this.tabBindversion.Controls.Add(this.textBoxBindCompany);
            this.tabBindversion.Controls.Add(this.textBoxBindUser);
            this.tabBindversion.Controls.Add(this.labelBindComputerName);
            this.tabBindversion.Controls.Add(this.labelBindDays);
            this.tabBindversion.Controls.Add(this.buttonBindComputer);
            this.tabBindversion.Controls.Add(this.buttonBindStart);
            this.tabBindversion.Controls.Add(this.buttonBindCancel);
            this.tabBindversion.Controls.Add(this.labelBindSerialNo);
            this.tabBindversion.Controls.Add(this.labelBindApplication);
            this.tabBindversion.Controls.Add(this.labelBindUser);
            this.tabBindversion.Controls.Add(this.labelBindCompany);
            this.tabBindversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabBindversion.Location = new System.Drawing.Point(4, 22);
            this.tabBindversion.Name = "tabBindversion";
            this.tabBindversion.Padding = new System.Windows.Forms.Padding(3);
            this.tabBindversion.Size = new System.Drawing.Size(687, 412);
            this.tabBindversion.TabIndex = 9;
            this.tabBindversion.Text = "Bind Full Version";
            this.tabBindversion.UseVisualStyleBackColor = true;
            // 
            // buttonBindManual
            // 
            this.buttonBindManual.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonBindManual.Location = new System.Drawing.Point(545, 331);
            this.buttonBindManual.Name = "buttonBindManual";
            this.buttonBindManual.Size = new System.Drawing.Size(117, 23);
            this.buttonBindManual.TabIndex = 27;
            this.buttonBindManual.Text = "Enter key manually";
            this.buttonBindManual.UseVisualStyleBackColor = true;
            this.buttonBindManual.Click += new System.EventHandler(this.buttonBindManual_Click);
            // 
            // numericBindDays
            // 
            this.numericBindDays.Location = new System.Drawing.Point(352, 216);
            this.numericBindDays.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericBindDays.Name = "numericBindDays";
            this.numericBindDays.Size = new System.Drawing.Size(186, 20);
            this.numericBindDays.TabIndex = 0;
            this.numericBindDays.ValueChanged += new System.EventHandler(this.numericBindDays_ValueChanged);
            // 
            // pictureBind
            // 
            this.pictureBind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBind.Location = new System.Drawing.Point(6, 6);
            this.pictureBind.Name = "pictureBind";
            this.pictureBind.Size = new System.Drawing.Size(235, 400);
            this.pictureBind.TabIndex = 26;
            this.pictureBind.TabStop = false;
            // 
            // labelBindComputer
            // 
            this.labelBindComputer.AutoSize = true;
            this.labelBindComputer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindComputer.Location = new System.Drawing.Point(266, 255);
            this.labelBindComputer.Name = "labelBindComputer";
            this.labelBindComputer.Size = new System.Drawing.Size(264, 13);
            this.labelBindComputer.TabIndex = 13;
            this.labelBindComputer.Text = "Select this Button to bind the Program to this Computer";
            // 
            // labelBindEnterData
            // 
            this.labelBindEnterData.AutoSize = true;
            this.labelBindEnterData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindEnterData.Location = new System.Drawing.Point(265, 187);
            this.labelBindEnterData.Name = "labelBindEnterData";
            this.labelBindEnterData.Size = new System.Drawing.Size(341, 13);
            this.labelBindEnterData.TabIndex = 9;
            this.labelBindEnterData.Text = "Please specify how long you want to bind the Program to this Computer";
            // 
            // dateTimePickerBind
            // 
            this.dateTimePickerBind.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerBind.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerBind.Location = new System.Drawing.Point(544, 216);
            this.dateTimePickerBind.Name = "dateTimePickerBind";
            this.dateTimePickerBind.Size = new System.Drawing.Size(118, 20);
            this.dateTimePickerBind.TabIndex = 1;
            this.dateTimePickerBind.CloseUp += new System.EventHandler(this.dateTimePickerBind_CloseUp);
            this.dateTimePickerBind.ValueChanged += new System.EventHandler(this.dateTimePickerBind_ValueChanged);
            this.dateTimePickerBind.DropDown += new System.EventHandler(this.dateTimePickerBind_DropDown);
            // 
            // textBoxBindComputerName
            // 
            this.textBoxBindComputerName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBindComputerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBindComputerName.Location = new System.Drawing.Point(352, 152);
            this.textBoxBindComputerName.Name = "textBoxBindComputerName";
            this.textBoxBindComputerName.ReadOnly = true;
            this.textBoxBindComputerName.Size = new System.Drawing.Size(310, 20);
            this.textBoxBindComputerName.TabIndex = 16;
            this.textBoxBindComputerName.TextChanged += new System.EventHandler(this.textBoxBindComputerName_TextChanged);
            // 
            // textBoxBindSerialNo
            // 
            this.textBoxBindSerialNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBindSerialNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBindSerialNo.Location = new System.Drawing.Point(352, 120);
            this.textBoxBindSerialNo.Name = "textBoxBindSerialNo";
            this.textBoxBindSerialNo.ReadOnly = true;
            this.textBoxBindSerialNo.Size = new System.Drawing.Size(310, 20);
            this.textBoxBindSerialNo.TabIndex = 14;
            // 
            // textBoxBindApplication
            // 
            this.textBoxBindApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBindApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBindApplication.Location = new System.Drawing.Point(352, 24);
            this.textBoxBindApplication.Name = "textBoxBindApplication";
            this.textBoxBindApplication.ReadOnly = true;
            this.textBoxBindApplication.Size = new System.Drawing.Size(310, 20);
            this.textBoxBindApplication.TabIndex = 6;
            // 
            // textBoxBindCompany
            // 
            this.textBoxBindCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBindCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBindCompany.Location = new System.Drawing.Point(352, 88);
            this.textBoxBindCompany.Name = "textBoxBindCompany";
            this.textBoxBindCompany.ReadOnly = true;
            this.textBoxBindCompany.Size = new System.Drawing.Size(310, 20);
            this.textBoxBindCompany.TabIndex = 10;
            // 
            // textBoxBindUser
            // 
            this.textBoxBindUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxBindUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxBindUser.Location = new System.Drawing.Point(352, 56);
            this.textBoxBindUser.Name = "textBoxBindUser";
            this.textBoxBindUser.ReadOnly = true;
            this.textBoxBindUser.Size = new System.Drawing.Size(310, 20);
            this.textBoxBindUser.TabIndex = 8;
            // 
            // labelBindComputerName
            // 
            this.labelBindComputerName.AutoSize = true;
            this.labelBindComputerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindComputerName.Location = new System.Drawing.Point(265, 155);
            this.labelBindComputerName.Name = "labelBindComputerName";
            this.labelBindComputerName.Size = new System.Drawing.Size(86, 13);
            this.labelBindComputerName.TabIndex = 15;
            this.labelBindComputerName.Text = "Computer Name:";
            // 
            // labelBindDays
            // 
            this.labelBindDays.AutoSize = true;
            this.labelBindDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindDays.Location = new System.Drawing.Point(265, 219);
            this.labelBindDays.Name = "labelBindDays";
            this.labelBindDays.Size = new System.Drawing.Size(34, 13);
            this.labelBindDays.TabIndex = 10;
            this.labelBindDays.Text = "Days:";
            // 
            // buttonBindComputer
            // 
            this.buttonBindComputer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonBindComputer.AutoSize = true;
            this.buttonBindComputer.Location = new System.Drawing.Point(545, 255);
            this.buttonBindComputer.Name = "buttonBindComputer";
            this.buttonBindComputer.Size = new System.Drawing.Size(118, 23);
            this.buttonBindComputer.TabIndex = 2;
            this.buttonBindComputer.Text = "Offline Mode";
            this.buttonBindComputer.UseVisualStyleBackColor = true;
            this.buttonBindComputer.Click += new System.EventHandler(this.buttonBindComputer_Click);
            // 
            // buttonBindStart
            // 
            this.buttonBindStart.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonBindStart.Location = new System.Drawing.Point(545, 293);
            this.buttonBindStart.Name = "buttonBindStart";
            this.buttonBindStart.Size = new System.Drawing.Size(117, 23);
            this.buttonBindStart.TabIndex = 3;
            this.buttonBindStart.Text = "Start Program";
            this.buttonBindStart.UseVisualStyleBackColor = true;
            this.buttonBindStart.Click += new System.EventHandler(this.buttonBindStart_Click);
            // 
            // buttonBindCancel
            // 
            this.buttonBindCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonBindCancel.Location = new System.Drawing.Point(545, 370);
            this.buttonBindCancel.Name = "buttonBindCancel";
            this.buttonBindCancel.Size = new System.Drawing.Size(117, 23);
            this.buttonBindCancel.TabIndex = 4;
            this.buttonBindCancel.Text = "Close";
            this.buttonBindCancel.UseVisualStyleBackColor = true;
            this.buttonBindCancel.Click += new System.EventHandler(this.buttonBindCancel_Click);
            // 
            // labelBindSerialNo
            // 
            this.labelBindSerialNo.AutoSize = true;
            this.labelBindSerialNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindSerialNo.Location = new System.Drawing.Point(265, 123);
            this.labelBindSerialNo.Name = "labelBindSerialNo";
            this.labelBindSerialNo.Size = new System.Drawing.Size(76, 13);
            this.labelBindSerialNo.TabIndex = 13;
            this.labelBindSerialNo.Text = "Serial Number:";
            // 
            // labelBindApplication
            // 
            this.labelBindApplication.AutoSize = true;
            this.labelBindApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindApplication.Location = new System.Drawing.Point(266, 27);
            this.labelBindApplication.Name = "labelBindApplication";
            this.labelBindApplication.Size = new System.Drawing.Size(62, 13);
            this.labelBindApplication.TabIndex = 5;
            this.labelBindApplication.Text = "Application:";
            // 
            // labelBindUser
            // 
            this.labelBindUser.AutoSize = true;
            this.labelBindUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindUser.Location = new System.Drawing.Point(265, 59);
            this.labelBindUser.Name = "labelBindUser";
            this.labelBindUser.Size = new System.Drawing.Size(63, 13);
            this.labelBindUser.TabIndex = 7;
            this.labelBindUser.Text = "User Name:";
            // 
            // labelBindCompany
            // 
            this.labelBindCompany.AutoSize = true;
            this.labelBindCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindCompany.Location = new System.Drawing.Point(265, 91);
            this.labelBindCompany.Name = "labelBindCompany";
            this.labelBindCompany.Size = new System.Drawing.Size(69, 13);
            this.labelBindCompany.TabIndex = 9;
            this.labelBindCompany.Text = "Organisation:";
            // 
            // tabFullversion
            // 
            this.tabFullversion.Controls.Add(this.pictureFull);
            this.tabFullversion.Controls.Add(this.labelFullRegisterTestversion);
            this.tabFullversion.Controls.Add(this.labelFullEnterData);
            this.tabFullversion.Controls.Add(this.buttonFullRegisterTestversion);
            this.tabFullversion.Controls.Add(this.buttonFullRegister);
            this.tabFullversion.Controls.Add(this.buttonFullStart);
            this.tabFullversion.Controls.Add(this.buttonFullCancel);
            this.tabFullversion.Controls.Add(this.textBoxFullLicenceKey64);
            this.tabFullversion.Controls.Add(this.textBoxFullApplication);
            this.tabFullversion.Controls.Add(this.textBoxFullCompany);
            this.tabFullversion.Controls.Add(this.textBoxFullUser);
            this.tabFullversion.Controls.Add(this.textBoxFullSerialNo);
            this.tabFullversion.Controls.Add(this.labelLicenceKey64);
            this.tabFullversion.Controls.Add(this.labelFullApplication);
            this.tabFullversion.Controls.Add(this.labelFullUser);
            this.tabFullversion.Controls.Add(this.labelFullCompany);
            this.tabFullversion.Controls.Add(this.labelFullSerialNo);
            this.tabFullversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabFullversion.Location = new System.Drawing.Point(4, 22);
            this.tabFullversion.Name = "tabFullversion";
            this.tabFullversion.Padding = new System.Windows.Forms.Padding(3);
            this.tabFullversion.Size = new System.Drawing.Size(687, 412);
            this.tabFullversion.TabIndex = 8;
            this.tabFullversion.Text = "Full Version";
            this.tabFullversion.UseVisualStyleBackColor = true;
            // 
            // pictureFull
            // 
            this.pictureFull.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureFull.Location = new System.Drawing.Point(6, 6);
            this.pictureFull.Name = "pictureFull";
            this.pictureFull.Size = new System.Drawing.Size(240, 400);
            this.pictureFull.TabIndex = 22;
            this.pictureFull.TabStop = false;
            // 
            // labelFullRegisterTestversion
            // 
            this.labelFullRegisterTestversion.AutoSize = true;
            this.labelFullRegisterTestversion.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullRegisterTestversion.Location = new System.Drawing.Point(265, 321);
            this.labelFullRegisterTestversion.Name = "labelFullRegisterTestversion";
            this.labelFullRegisterTestversion.Size = new System.Drawing.Size(247, 13);
            this.labelFullRegisterTestversion.TabIndex = 10;
            this.labelFullRegisterTestversion.Text = "Alternative: Select this Button to get a Test Version";
            // 
            // labelFullEnterData
            // 
            this.labelFullEnterData.AutoSize = true;
            this.labelFullEnterData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullEnterData.Location = new System.Drawing.Point(265, 192);
            this.labelFullEnterData.Name = "labelFullEnterData";
            this.labelFullEnterData.Size = new System.Drawing.Size(213, 13);
            this.labelFullEnterData.TabIndex = 7;
            this.labelFullEnterData.Text = "Please enter your Data and select \'Register\'";
            // 
            // buttonFullRegisterTestversion
            // 
            this.buttonFullRegisterTestversion.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonFullRegisterTestversion.AutoSize = true;
            this.buttonFullRegisterTestversion.Location = new System.Drawing.Point(544, 316);
            this.buttonFullRegisterTestversion.Name = "buttonFullRegisterTestversion";
            this.buttonFullRegisterTestversion.Size = new System.Drawing.Size(118, 23);
            this.buttonFullRegisterTestversion.TabIndex = 11;
            this.buttonFullRegisterTestversion.Text = "Test Version";
            this.buttonFullRegisterTestversion.UseVisualStyleBackColor = true;
            this.buttonFullRegisterTestversion.Click += new System.EventHandler(this.buttonFullRegisterTestversion_Click);
            // 
            // buttonFullRegister
            // 
            this.buttonFullRegister.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonFullRegister.AutoSize = true;
            this.buttonFullRegister.Location = new System.Drawing.Point(544, 220);
            this.buttonFullRegister.Name = "buttonFullRegister";
            this.buttonFullRegister.Size = new System.Drawing.Size(118, 23);
            this.buttonFullRegister.TabIndex = 8;
            this.buttonFullRegister.Text = "Register";
            this.buttonFullRegister.UseVisualStyleBackColor = true;
            this.buttonFullRegister.Click += new System.EventHandler(this.buttonFullRegister_Click);
            // 
            // buttonFullStart
            // 
            this.buttonFullStart.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonFullStart.AutoSize = true;
            this.buttonFullStart.Location = new System.Drawing.Point(544, 261);
            this.buttonFullStart.Name = "buttonFullStart";
            this.buttonFullStart.Size = new System.Drawing.Size(118, 23);
            this.buttonFullStart.TabIndex = 9;
            this.buttonFullStart.Text = "Start Full Version";
            this.buttonFullStart.UseVisualStyleBackColor = true;
            this.buttonFullStart.Click += new System.EventHandler(this.buttonFullStart_Click);
            // 
            // buttonFullCancel
            // 
            this.buttonFullCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonFullCancel.Location = new System.Drawing.Point(544, 370);
            this.buttonFullCancel.Name = "buttonFullCancel";
            this.buttonFullCancel.Size = new System.Drawing.Size(118, 23);
            this.buttonFullCancel.TabIndex = 12;
            this.buttonFullCancel.Text = "Close";
            this.buttonFullCancel.UseVisualStyleBackColor = true;
            this.buttonFullCancel.Click += new System.EventHandler(this.buttonFullCancel_Click);
            // 
            // textBoxFullLicenceKey64
            // 
            this.textBoxFullLicenceKey64.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFullLicenceKey64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFullLicenceKey64.Location = new System.Drawing.Point(368, 152);
            this.textBoxFullLicenceKey64.Name = "textBoxFullLicenceKey64";
            this.textBoxFullLicenceKey64.Size = new System.Drawing.Size(294, 20);
            this.textBoxFullLicenceKey64.TabIndex = 6;
            this.textBoxFullLicenceKey64.TextChanged += new System.EventHandler(this.textBoxFullLicenceKey64_TextChanged);
            // 
            // textBoxFullApplication
            // 
            this.textBoxFullApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFullApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFullApplication.Location = new System.Drawing.Point(368, 24);
            this.textBoxFullApplication.Name = "textBoxFullApplication";
            this.textBoxFullApplication.ReadOnly = true;
            this.textBoxFullApplication.Size = new System.Drawing.Size(294, 20);
            this.textBoxFullApplication.TabIndex = 14;
            // 
            // textBoxFullCompany
            // 
            this.textBoxFullCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFullCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFullCompany.Location = new System.Drawing.Point(368, 88);
            this.textBoxFullCompany.Name = "textBoxFullCompany";
            this.textBoxFullCompany.Size = new System.Drawing.Size(294, 20);
            this.textBoxFullCompany.TabIndex = 2;
            this.textBoxFullCompany.TextChanged += new System.EventHandler(this.textBoxFullCompany_TextChanged);
            // 
            // textBoxFullUser
            // 
            this.textBoxFullUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFullUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFullUser.Location = new System.Drawing.Point(368, 56);
            this.textBoxFullUser.Name = "textBoxFullUser";
            this.textBoxFullUser.Size = new System.Drawing.Size(294, 20);
            this.textBoxFullUser.TabIndex = 0;
            this.textBoxFullUser.TextChanged += new System.EventHandler(this.textBoxFullUser_TextChanged);
            // 
            // textBoxFullSerialNo
            // 
            this.textBoxFullSerialNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFullSerialNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFullSerialNo.Location = new System.Drawing.Point(368, 120);
            this.textBoxFullSerialNo.Name = "textBoxFullSerialNo";
            this.textBoxFullSerialNo.Size = new System.Drawing.Size(294, 20);
            this.textBoxFullSerialNo.TabIndex = 4;
            this.textBoxFullSerialNo.TextChanged += new System.EventHandler(this.textBoxFullSerialNo_TextChanged);
            // 
            // labelLicenceKey64
            // 
            this.labelLicenceKey64.AutoSize = true;
            this.labelLicenceKey64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenceKey64.Location = new System.Drawing.Point(265, 155);
            this.labelLicenceKey64.Name = "labelLicenceKey64";
            this.labelLicenceKey64.Size = new System.Drawing.Size(69, 13);
            this.labelLicenceKey64.TabIndex = 5;
            this.labelLicenceKey64.Text = "Licence Key:";
            // 
            // labelFullApplication
            // 
            this.labelFullApplication.AutoSize = true;
            this.labelFullApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullApplication.Location = new System.Drawing.Point(265, 27);
            this.labelFullApplication.Name = "labelFullApplication";
            this.labelFullApplication.Size = new System.Drawing.Size(62, 13);
            this.labelFullApplication.TabIndex = 13;
            this.labelFullApplication.Text = "Application:";
            // 
            // labelFullUser
            // 
            this.labelFullUser.AutoSize = true;
            this.labelFullUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullUser.Location = new System.Drawing.Point(265, 59);
            this.labelFullUser.Name = "labelFullUser";
            this.labelFullUser.Size = new System.Drawing.Size(63, 13);
            this.labelFullUser.TabIndex = 15;
            this.labelFullUser.Text = "User Name:";
            // 
            // labelFullCompany
            // 
            this.labelFullCompany.AutoSize = true;
            this.labelFullCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullCompany.Location = new System.Drawing.Point(265, 91);
            this.labelFullCompany.Name = "labelFullCompany";
            this.labelFullCompany.Size = new System.Drawing.Size(69, 13);
            this.labelFullCompany.TabIndex = 1;
            this.labelFullCompany.Text = "Organisation:";
            // 
            // labelFullSerialNo
            // 
            this.labelFullSerialNo.AutoSize = true;
            this.labelFullSerialNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFullSerialNo.Location = new System.Drawing.Point(265, 123);
            this.labelFullSerialNo.Name = "labelFullSerialNo";
            this.labelFullSerialNo.Size = new System.Drawing.Size(76, 13);
            this.labelFullSerialNo.TabIndex = 3;
            this.labelFullSerialNo.Text = "Serial Number:";
            // 
            // tabTestversion
            // 
            this.tabTestversion.Controls.Add(this.pictureTest);
            this.tabTestversion.Controls.Add(this.labelTestRegisterFullversion);
            this.tabTestversion.Controls.Add(this.labelTestEnterData);
            this.tabTestversion.Controls.Add(this.buttonTestRegisterFullversion);
            this.tabTestversion.Controls.Add(this.buttonTestStart);
            this.tabTestversion.Controls.Add(this.buttonTestCancel);
            this.tabTestversion.Controls.Add(this.textBoxTestExpDate);
            this.tabTestversion.Controls.Add(this.textBoxTestApplication);
            this.tabTestversion.Controls.Add(this.textBoxTestCompany);
            this.tabTestversion.Controls.Add(this.textBoxTestUser);
            this.tabTestversion.Controls.Add(this.labelTestDate);
            this.tabTestversion.Controls.Add(this.labelTestApplication);
            this.tabTestversion.Controls.Add(this.buttonTestRegister);
            this.tabTestversion.Controls.Add(this.labelTestUser);
            this.tabTestversion.Controls.Add(this.labelTestCompany);
            this.tabTestversion.Location = new System.Drawing.Point(4, 22);
            this.tabTestversion.Name = "tabTestversion";
            this.tabTestversion.Padding = new System.Windows.Forms.Padding(3);
            this.tabTestversion.Size = new System.Drawing.Size(687, 412);
            this.tabTestversion.TabIndex = 7;
            this.tabTestversion.Text = "Test Version";
            this.tabTestversion.UseVisualStyleBackColor = true;
            // 
            // pictureTest
            // 
            this.pictureTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureTest.Location = new System.Drawing.Point(6, 6);
            this.pictureTest.Name = "pictureTest";
            this.pictureTest.Size = new System.Drawing.Size(240, 400);
            this.pictureTest.TabIndex = 21;
            this.pictureTest.TabStop = false;
            // 
            // labelTestRegisterFullversion
            // 
            this.labelTestRegisterFullversion.AutoSize = true;
            this.labelTestRegisterFullversion.Location = new System.Drawing.Point(265, 305);
            this.labelTestRegisterFullversion.Name = "labelTestRegisterFullversion";
            this.labelTestRegisterFullversion.Size = new System.Drawing.Size(214, 13);
            this.labelTestRegisterFullversion.TabIndex = 8;
            this.labelTestRegisterFullversion.Text = "Select this Button to register the Full Version";
            this.labelTestRegisterFullversion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTestEnterData
            // 
            this.labelTestEnterData.AutoSize = true;
            this.labelTestEnterData.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestEnterData.Location = new System.Drawing.Point(265, 123);
            this.labelTestEnterData.Name = "labelTestEnterData";
            this.labelTestEnterData.Size = new System.Drawing.Size(275, 13);
            this.labelTestEnterData.TabIndex = 3;
            this.labelTestEnterData.Text = "Please enter your Data and select \'Register Test Version\'";
            // 
            // buttonTestRegisterFullversion
            // 
            this.buttonTestRegisterFullversion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTestRegisterFullversion.AutoSize = true;
            this.buttonTestRegisterFullversion.Location = new System.Drawing.Point(536, 316);
            this.buttonTestRegisterFullversion.Name = "buttonTestRegisterFullversion";
            this.buttonTestRegisterFullversion.Size = new System.Drawing.Size(126, 23);
            this.buttonTestRegisterFullversion.TabIndex = 9;
            this.buttonTestRegisterFullversion.Text = "Full Version";
            this.buttonTestRegisterFullversion.UseVisualStyleBackColor = true;
            this.buttonTestRegisterFullversion.Click += new System.EventHandler(this.buttonTestRegisterFull_Click);
            // 
            // buttonTestStart
            // 
            this.buttonTestStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTestStart.AutoSize = true;
            this.buttonTestStart.Location = new System.Drawing.Point(536, 219);
            this.buttonTestStart.Name = "buttonTestStart";
            this.buttonTestStart.Size = new System.Drawing.Size(126, 23);
            this.buttonTestStart.TabIndex = 7;
            this.buttonTestStart.Text = "Start Test Version";
            this.buttonTestStart.UseVisualStyleBackColor = true;
            this.buttonTestStart.Click += new System.EventHandler(this.buttonTestStart_Click);
            // 
            // buttonTestCancel
            // 
            this.buttonTestCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTestCancel.Location = new System.Drawing.Point(536, 370);
            this.buttonTestCancel.Name = "buttonTestCancel";
            this.buttonTestCancel.Size = new System.Drawing.Size(126, 23);
            this.buttonTestCancel.TabIndex = 10;
            this.buttonTestCancel.Text = "Cancel";
            this.buttonTestCancel.UseVisualStyleBackColor = true;
            this.buttonTestCancel.Click += new System.EventHandler(this.buttonTestCancel_Click);
            // 
            // textBoxTestExpDate
            // 
            this.textBoxTestExpDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTestExpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTestExpDate.Location = new System.Drawing.Point(368, 187);
            this.textBoxTestExpDate.Name = "textBoxTestExpDate";
            this.textBoxTestExpDate.ReadOnly = true;
            this.textBoxTestExpDate.Size = new System.Drawing.Size(294, 20);
            this.textBoxTestExpDate.TabIndex = 6;
            // 
            // textBoxTestApplication
            // 
            this.textBoxTestApplication.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTestApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTestApplication.Location = new System.Drawing.Point(368, 24);
            this.textBoxTestApplication.Name = "textBoxTestApplication";
            this.textBoxTestApplication.ReadOnly = true;
            this.textBoxTestApplication.Size = new System.Drawing.Size(294, 20);
            this.textBoxTestApplication.TabIndex = 12;
            // 
            // textBoxTestCompany
            // 
            this.textBoxTestCompany.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTestCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTestCompany.Location = new System.Drawing.Point(368, 88);
            this.textBoxTestCompany.Name = "textBoxTestCompany";
            this.textBoxTestCompany.Size = new System.Drawing.Size(294, 20);
            this.textBoxTestCompany.TabIndex = 2;
            this.textBoxTestCompany.TextChanged += new System.EventHandler(this.textBoxTestCompany_TextChanged);
            // 
            // textBoxTestUser
            // 
            this.textBoxTestUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTestUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTestUser.Location = new System.Drawing.Point(368, 56);
            this.textBoxTestUser.Name = "textBoxTestUser";
            this.textBoxTestUser.Size = new System.Drawing.Size(294, 20);
            this.textBoxTestUser.TabIndex = 0;
            this.textBoxTestUser.TextChanged += new System.EventHandler(this.textBoxTestUser_TextChanged);
            // 
            // labelTestDate
            // 
            this.labelTestDate.AutoSize = true;
            this.labelTestDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestDate.Location = new System.Drawing.Point(265, 187);
            this.labelTestDate.Name = "labelTestDate";
            this.labelTestDate.Size = new System.Drawing.Size(82, 13);
            this.labelTestDate.TabIndex = 5;
            this.labelTestDate.Text = "Expiration Date:";
            // 
            // labelTestApplication
            // 
            this.labelTestApplication.AutoSize = true;
            this.labelTestApplication.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestApplication.Location = new System.Drawing.Point(265, 27);
            this.labelTestApplication.Name = "labelTestApplication";
            this.labelTestApplication.Size = new System.Drawing.Size(62, 13);
            this.labelTestApplication.TabIndex = 11;
            this.labelTestApplication.Text = "Application:";
            // 
            // buttonTestRegister
            // 
            this.buttonTestRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTestRegister.AutoSize = true;
            this.buttonTestRegister.Location = new System.Drawing.Point(536, 155);
            this.buttonTestRegister.Name = "buttonTestRegister";
            this.buttonTestRegister.Size = new System.Drawing.Size(126, 23);
            this.buttonTestRegister.TabIndex = 4;
            this.buttonTestRegister.Text = "Testversion registrieren";
            this.buttonTestRegister.UseVisualStyleBackColor = true;
            this.buttonTestRegister.Click += new System.EventHandler(this.buttonTestRegister_Click);
            // 
            // labelTestUser
            // 
            this.labelTestUser.AutoSize = true;
            this.labelTestUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestUser.Location = new System.Drawing.Point(265, 59);
            this.labelTestUser.Name = "labelTestUser";
            this.labelTestUser.Size = new System.Drawing.Size(63, 13);
            this.labelTestUser.TabIndex = 13;
            this.labelTestUser.Text = "User Name:";
            // 
            // labelTestCompany
            // 
            this.labelTestCompany.AutoSize = true;
            this.labelTestCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTestCompany.Location = new System.Drawing.Point(265, 91);
            this.labelTestCompany.Name = "labelTestCompany";
            this.labelTestCompany.Size = new System.Drawing.Size(69, 13);
            this.labelTestCompany.TabIndex = 1;
            this.labelTestCompany.Text = "Organisation:";
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabTestversion);
            this.tabControl.Controls.Add(this.tabFullversion);
            this.tabControl.Controls.Add(this.tabBindversion);
            this.tabControl.Controls.Add(this.tabManualBind);
            this.tabControl.Controls.Add(this.tabProgramInfo);
            this.tabControl.Controls.Add(this.tabHardware);
            this.tabControl.Controls.Add(this.tabSystemInfo);
            this.tabControl.ItemSize = new System.Drawing.Size(51, 18);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(695, 438);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabManualBind
            // 
            this.tabManualBind.Controls.Add(this.numericBindManDays);
            this.tabManualBind.Controls.Add(this.dateTimePickerBindMan);
            this.tabManualBind.Controls.Add(this.labelBindManDays);
            this.tabManualBind.Controls.Add(this.buttonManualBind);
            this.tabManualBind.Controls.Add(this.labelManualDescription);
            this.tabManualBind.Controls.Add(this.textBoxManualMail);
            this.tabManualBind.Controls.Add(this.pictureManual);
            this.tabManualBind.Controls.Add(this.labelManualComputer);
            this.tabManualBind.Controls.Add(this.buttonManualComputer);
            this.tabManualBind.Controls.Add(this.buttonManualStart);
            this.tabManualBind.Controls.Add(this.buttonManualCancel);
            this.tabManualBind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabManualBind.Location = new System.Drawing.Point(4, 22);
            this.tabManualBind.Name = "tabManualBind";
            this.tabManualBind.Padding = new System.Windows.Forms.Padding(3);
            this.tabManualBind.Size = new System.Drawing.Size(687, 412);
            this.tabManualBind.TabIndex = 10;
            this.tabManualBind.Text = "Bind manually";
            this.tabManualBind.UseVisualStyleBackColor = true;
            // 
            // numericBindManDays
            // 
            this.numericBindManDays.Location = new System.Drawing.Point(354, 55);
            this.numericBindManDays.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericBindManDays.Name = "numericBindManDays";
            this.numericBindManDays.Size = new System.Drawing.Size(186, 20);
            this.numericBindManDays.TabIndex = 32;
            this.numericBindManDays.ValueChanged += new System.EventHandler(this.numericBindManDays_ValueChanged);
            // 
            // dateTimePickerBindMan
            // 
            this.dateTimePickerBindMan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dateTimePickerBindMan.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerBindMan.Location = new System.Drawing.Point(546, 55);
            this.dateTimePickerBindMan.Name = "dateTimePickerBindMan";
            this.dateTimePickerBindMan.Size = new System.Drawing.Size(115, 20);
            this.dateTimePickerBindMan.TabIndex = 33;
            this.dateTimePickerBindMan.CloseUp += new System.EventHandler(this.dateTimePickerBindMan_CloseUp);
            this.dateTimePickerBindMan.ValueChanged += new System.EventHandler(this.dateTimePickerBindMan_ValueChanged);
            this.dateTimePickerBindMan.DropDown += new System.EventHandler(this.dateTimePickerBindMan_DropDown);
            // 
            // labelBindManDays
            // 
            this.labelBindManDays.AutoSize = true;
            this.labelBindManDays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBindManDays.Location = new System.Drawing.Point(265, 57);
            this.labelBindManDays.Name = "labelBindManDays";
            this.labelBindManDays.Size = new System.Drawing.Size(34, 13);
            this.labelBindManDays.TabIndex = 34;
            this.labelBindManDays.Text = "Days:";
            // 
            // buttonManualBind
            // 
            this.buttonManualBind.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonManualBind.Location = new System.Drawing.Point(545, 331);
            this.buttonManualBind.Name = "buttonManualBind";
            this.buttonManualBind.Size = new System.Drawing.Size(117, 23);
            this.buttonManualBind.TabIndex = 31;
            this.buttonManualBind.Text = "Get key from server";
            this.buttonManualBind.UseVisualStyleBackColor = true;
            this.buttonManualBind.Click += new System.EventHandler(this.buttonManualBind_Click);
            // 
            // labelManualDescription
            // 
            this.labelManualDescription.AutoSize = true;
            this.labelManualDescription.Location = new System.Drawing.Point(265, 13);
            this.labelManualDescription.Name = "labelManualDescription";
            this.labelManualDescription.Size = new System.Drawing.Size(194, 39);
            this.labelManualDescription.TabIndex = 29;
            this.labelManualDescription.Text = "Please provide the following Information\r\nvia phone \r\nor eMail\r\n";
            // 
            // textBoxManualMail
            // 
            this.textBoxManualMail.Location = new System.Drawing.Point(268, 81);
            this.textBoxManualMail.Multiline = true;
            this.textBoxManualMail.Name = "textBoxManualMail";
            this.textBoxManualMail.ReadOnly = true;
            this.textBoxManualMail.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxManualMail.Size = new System.Drawing.Size(393, 168);
            this.textBoxManualMail.TabIndex = 27;
            // 
            // pictureManual
            // 
            this.pictureManual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureManual.Location = new System.Drawing.Point(6, 6);
            this.pictureManual.Name = "pictureManual";
            this.pictureManual.Size = new System.Drawing.Size(235, 400);
            this.pictureManual.TabIndex = 26;
            this.pictureManual.TabStop = false;
            // 
            // labelManualComputer
            // 
            this.labelManualComputer.AutoSize = true;
            this.labelManualComputer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelManualComputer.Location = new System.Drawing.Point(265, 260);
            this.labelManualComputer.Name = "labelManualComputer";
            this.labelManualComputer.Size = new System.Drawing.Size(264, 13);
            this.labelManualComputer.TabIndex = 13;
            this.labelManualComputer.Text = "Select this Button to bind the Program to this Computer";
            // 
            // buttonManualComputer
            // 
            this.buttonManualComputer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonManualComputer.AutoSize = true;
            this.buttonManualComputer.Location = new System.Drawing.Point(544, 255);
            this.buttonManualComputer.Name = "buttonManualComputer";
            this.buttonManualComputer.Size = new System.Drawing.Size(118, 23);
            this.buttonManualComputer.TabIndex = 2;
            this.buttonManualComputer.Text = "Offline Mode";
            this.buttonManualComputer.UseVisualStyleBackColor = true;
            this.buttonManualComputer.Click += new System.EventHandler(this.buttonManualComputer_Click);
            // 
            // buttonManualStart
            // 
            this.buttonManualStart.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonManualStart.Location = new System.Drawing.Point(544, 293);
            this.buttonManualStart.Name = "buttonManualStart";
            this.buttonManualStart.Size = new System.Drawing.Size(117, 23);
            this.buttonManualStart.TabIndex = 3;
            this.buttonManualStart.Text = "Start Program";
            this.buttonManualStart.UseVisualStyleBackColor = true;
            this.buttonManualStart.Click += new System.EventHandler(this.buttonManualStart_Click);
            // 
            // buttonManualCancel
            // 
            this.buttonManualCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonManualCancel.Location = new System.Drawing.Point(545, 370);
            this.buttonManualCancel.Name = "buttonManualCancel";
            this.buttonManualCancel.Size = new System.Drawing.Size(117, 23);
            this.buttonManualCancel.TabIndex = 4;
            this.buttonManualCancel.Text = "Close";
            this.buttonManualCancel.UseVisualStyleBackColor = true;
            this.buttonManualCancel.Click += new System.EventHandler(this.buttonManualCancel_Click);
            // 
            // PelnoVio
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 462);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PelnoVio";
            this.Text = "WelreZo Licence Dialog";
            this.Load += new System.EventHandler(this.PelnoVio_Load);
            this.tabSystemInfo.ResumeLayout(false);
            this.tabHardware.ResumeLayout(false);
            this.tabHardware.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureHardwareInfo)).EndInit();
            this.tabProgramInfo.ResumeLayout(false);
            this.tabProgramInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureProgramInfo)).EndInit();
            this.tabBindversion.ResumeLayout(false);
            this.tabBindversion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBindDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBind)).EndInit();
            this.tabFullversion.ResumeLayout(false);
            this.tabFullversion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFull)).EndInit();
            this.tabTestversion.ResumeLayout(false);
            this.tabTestversion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureTest)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabManualBind.ResumeLayout(false);
            this.tabManualBind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBindManDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureManual)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
