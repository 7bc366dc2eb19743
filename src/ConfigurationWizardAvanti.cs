/*
 * Provides a relay configuration wizard whose pages are handed to a host wizard control, and
 * steers that control between an online path and an offline path. SetWizardControl must run before
 * SetTargetObject, because SetTargetObject sets the host title and Init creates the reset event
 * used later. GetWizardPages merges this class's pages with those of an embedded communication
 * wizard and records a per-page skip count for each path, which the Next and Back handlers use
 * together with a stack of page indices. On the configuration page, an IEC61850 object in online
 * mode downloads a configuration file from the device over a small FTP client built on raw sockets
 * and imports it as SCL. Any other case runs the object's "WizardImport" verbs. The test page
 * reads two parameters through a communication wrapper and waits on a reset event that the
 * wrapper's callbacks signal.
 */
using System;
using Crownwood.DotNetMagic.Controls;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using DRAVEVIO.PCM.PCMInterfaces;
using System.IO;
using DRAVEVIO.PCM.PCMInterfaces.Communication;
using DRAVEVIO.PCM.Utility.Exceptions;
using DRAVEVIO.PCM.Communication;
using DRAVEVIO.PCM.PCMConfigurationWizard;
using DRAVEVIO.PCM.Data.EnumTypes;
using System.Security.Cryptography;
using System.Threading;
using Debug = System.Diagnostics.Debug;
using System.Resources;
using Crownwood.DotNetMagic.Common;
using System.Windows.Forms.VisualStyles;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Text;


namespace DRAVEVIO.FI.ConfigurationWizardAvanti
{
    /// <summary>
    /// The wizard pages are built by the designer on this dialog but shown inside the host control.
    /// IDisposable is implemented again, so a call through an IDisposable reference runs the
    /// explicit Dispose below rather than the form's own Dispose.
    /// </summary>
    public class ConfigurationWizardAvanti : Crownwood.DotNetMagic.Forms.WizardDialog,
                                             IPCMConfigurationWizard, IDisposable
    {
        #region Constants
        /// <summary>
        /// Folder under the package path that holds the language and standard subfolders searched
        /// by Init.
        /// </summary>
        private const string HELP_FILE_PATH = "Help";
        private const string HELP_FILE_NAME = "IED Configuration Wizard RE_ 610 series.chm";

        /// <summary>
        /// Stores the navigator object and takes the host title from its IEDType property, or else
        /// from its caption. If neither is available, the title stays unchanged. The title is
        /// written through parentWizard, so SetWizardControl must have run first. Init runs last
        /// because the help lookup queries the user management tool through the stored object.
        /// </summary>
        public void SetTargetObject(IPCMNavigatorStructureObject nso)
        {
            sIED = "";
            this.nso = nso;
            // The data location decides where ReadGatewayConfiguration stores the downloaded file.
            // An empty value makes it use the folder next to the executing assembly.
            PCMDataLocation = nso.Kernel.PCMDataLocation;
            // The embedded communication wizard gets the same object, so its pages edit the same
            // target.
            communicationWizard.SetTargetObject(nso);
            if (nso != null && nso.Dso.HasProperty("IEDType"))
                sIED = nso.Dso.GetPropertyValue("IEDType").ToString();

            // Example: IEDType "X" gives the title "X " followed by the localized wizard text. An
            // empty IEDType falls back to the caption.
            if (sIED != "")
                parentWizard.Title = sIED + " " + resourceManager.GetString("configurationWizard");
            else if (nso.Caption != null)
                parentWizard.Title = nso.Caption + " " + resourceManager.GetString("configurationWizard");

            Init();
        }
        #endregion
        #region IPCMWizard functions

        /// <summary>
        /// Returns the wizard pages required by the relay's configuration wizard.
        /// </summary>
        /// <returns>An array of WizardPages (DotNetMagic) that contain the relay
        /// configuration in a user friendly UI.</returns>
        public WizardPage[] GetWizardPages()
        {
            // The page array and the offset tables are rebuilt first, then installed in the
            // control. Calling this again rebuilds everything and selects page 0 again.
            InitializeWizardPageArray();
            AddWizardPagesToWizardControl();
            return wizardPages;
        }
        /// <summary>
        /// Sets the wizard control on which the wizard pages should be added. This is used by the Navigator when 
        /// embedding the wizard pages within a wizard.
        /// </summary>
        /// <param name="wizardControl">The common WizardControl in the Navigator.</param>
        public void SetWizardControl(IPCMConfigurationWizardControl wizardControl)
        {
            // The host raises Next, Back and Finish for every page, including the embedded
            // communication pages. The handlers below therefore decide which moves they take over
            // and which pass through.
            parentWizard = wizardControl;

            parentWizard.NextClick += new CancelEventHandler(wizardControl_NextClick);
            parentWizard.BackClick += new CancelEventHandler(wizardControl_BackClick);
            parentWizard.FinishClick += new EventHandler(wizardControl_FinishClick);

            // The communication wizard shares the same host, so its pages use the same buttons and
            // title area.
            communicationWizard.SetWizardControl(parentWizard);

            // Finish stays hidden until FinishPage_Enter shows it, and BackClick hides it again
            // when leaving the last page.
            parentWizard.ShowFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
        }
        #endregion
        #region Private Methods
        void Init()
        {
            string separator = Path.DirectorySeparatorChar.ToString();

            // The path is split and joined on the platform's directory separator, and its last two
            // segments are dropped. Example: "C:\A\B\C\D" splits into 5 parts, and the first 3 give
            // "C:\A\B". The path needs at least one separator, otherwise the count is negative and
            // String.Join throws.
            string[] stringArray = ConnectivityPackagePath.Split(Path.DirectorySeparatorChar);

            if (stringArray.Length > 0)
                ConPackRootPath = String.Join(separator, stringArray, 0, (stringArray.Length - 2));

            // The event is created here rather than in the constructor, so
            // ReadIdentificationParameters needs SetTargetObject to have run first. It starts
            // unsignalled.
            mre = new ManualResetEvent(false); //mre is used for identification of retrieved parameters.

            #region Code to make Help functionality working.
            #region Enable Help
            // Stays empty when no object is set, which leaves the help provider without a file.
            string stringHelpNamespace = "";
            try
            {
                if (nso != null)
                {
                    stringHelpNamespace = Path.Combine(Path.Combine(Path.Combine(Path.Combine(ConnectivityPackagePath, HELP_FILE_PATH), GetLanguage()), GetStandard()), HELP_FILE_NAME);
                    if (!File.Exists(stringHelpNamespace))
                    {
						//if HelpFile(CHM) does not exist in the language & standard folder then
                        //try to get the help file from the EN/IEC Folder .
						stringHelpNamespace = Path.Combine(Path.Combine(Path.Combine(Path.Combine(ConnectivityPackagePath, HELP_FILE_PATH), GetLanguage()), "IEC"), HELP_FILE_NAME);
                        // This check covers only the next line. The check after it runs either
                        // way, but it finds the file present whenever an earlier candidate
                        // matched.
                        if (!File.Exists(stringHelpNamespace))
						stringHelpNamespace = Path.Combine(Path.Combine(Path.Combine(Path.Combine(ConnectivityPackagePath, HELP_FILE_PATH), "EN"), GetStandard()), HELP_FILE_NAME);
                        if (!File.Exists(stringHelpNamespace))                        
								stringHelpNamespace = Path.Combine(Path.Combine(Path.Combine(Path.Combine(ConnectivityPackagePath, HELP_FILE_PATH), "EN"), "IEC"), HELP_FILE_NAME);                                                           
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while building or probing the paths reaches the caller as a
                // PCMToolException that wraps the original.
                throw new PCMToolException(ex);
            }

            // Each page's help keyword and navigator are set in InitializeComponent. This supplies
            // the file they refer to, and the page Enter handlers pass it on to the host.
            helpProvider1.HelpNamespace = stringHelpNamespace;

            #endregion
            #endregion
        }
        //Initializes the WizardPages
        void InitializeWizardPageArray()
        {
            // The embedded wizard's pages are fetched on every call, so its page count can change
            // between calls.
            importedWizardPages = communicationWizard.GetWizardPages();

            numOfCommunicationWizardPages = importedWizardPages.Length;
            //if does not contain any other pages
            if (numOfCommunicationWizardPages == 0)
            {
                // Without communication pages the layout is mode page, configuration page and
                // finish page, and there is no test page.
                wizardPages = new WizardPage[3];
                wizardPages[0] = this.OnlineOfflinePage;
                wizardPages[1] = this.GenerateConfPage;
                wizardPages[2] = this.FinishPage;
                // The entries are skip counts that the Next handler adds to the current index.
                // Entries not set explicitly stay at zero.
                WizardPageOfflineOffsetValues = new int[3];
                WizardPageOnlineOffsetValues = new int[3];
                WizardPageOnlineOffsetValues[1] = 1; //in online path the GenerateConfPage does not get activated.
                WizardPageOfflineOffsetValues[2] = 1; //in offline path the FinishPage does not get activated. 
            }
            else
            {
                // Four own pages plus the imported ones. Example with two communication pages: 0
                // is the mode page, 1 and 2 are communication pages, 3 is GenerateConfPage, 4 is
                // TestCommunicationPage and 5 is FinishPage.
                wizardPages = new WizardPage[4 + (importedWizardPages.GetLength(0))];

                wizardPages[0] = this.OnlineOfflinePage;

                //add the communication wizard pages
                for (int i = 0; i < (importedWizardPages.GetLength(0)); i++)
                    wizardPages[i + 1] = importedWizardPages[i];

                //copy the remaining pages.
                wizardPages[importedWizardPages.GetLength(0) + 1] = this.GenerateConfPage;
                wizardPages[importedWizardPages.GetLength(0) + 2] = this.TestCommunicationPage;
                wizardPages[importedWizardPages.GetLength(0) + 3] = this.FinishPage;

                // The tables have one entry per page, so the Next handler can index them by
                // SelectedIndex for any page, imported ones included.
                WizardPageOnlineOffsetValues = new int[wizardPages.Length];

                for (int n = 0; n < WizardPageOnlineOffsetValues.Length; ++n)
                    WizardPageOnlineOffsetValues[n] = 0;


                WizardPageOfflineOffsetValues = new int[wizardPages.Length];
                for (int n = 0; n < WizardPageOfflineOffsetValues.Length; ++n)
                    WizardPageOfflineOffsetValues[n] = 0;

                // Index n+1 is GenerateConfPage. Offline, Next from it skips one page. Example: with
                // two communication pages the index is 3, and Next goes to 5, bypassing
                // TestCommunicationPage at 4. Online, Next goes on to TestCommunicationPage.
                WizardPageOfflineOffsetValues[(numOfCommunicationWizardPages + 1)] = 1;
                // Online, nothing is skipped after the configuration page, so Next from it reaches
                // the test page.
                WizardPageOnlineOffsetValues[(numOfCommunicationWizardPages + 1)] = 0;
            }
        }

        //This function adds all the WizardPages that are created in the GetWizardPages() function
        void AddWizardPagesToWizardControl()
        {
            // InitializeComponent already added the four own pages in a fixed order. Clearing
            // first replaces them with the merged list and keeps repeated calls from adding the
            // pages twice.
            wizardControl.WizardPages.Clear();
            wizardControl.WizardPages.AddRange(wizardPages);
            // Set the first page in the collection to be the selected page
            wizardControl.SelectedIndex = 0;
        }
        //Sets the default picture to the Wizard
        void SetDRAVEVIOLogo()
        {
            // The logo path drops the last two segments of the package path, as Init does, and has
            // the same need for at least one separator.
            string separator = Path.DirectorySeparatorChar.ToString();

            string[] stringArray = ConnectivityPackagePath.Split(Path.DirectorySeparatorChar);

            string logoPath = "";
            if (stringArray.Length > 0)
                logoPath = String.Join(separator, stringArray, 0, (stringArray.Length - 2));
            try
            {
                // The image is shrunk to a 64 by 32 thumbnail, which is a separate image, so the
                // source can be disposed and its file released right after.
                Image image = Image.FromFile(Path.Combine(logoPath, "FI IED Common", "Configuration Wizard", "dravevio_logo.gif"));
                parentWizard.Picture = image.GetThumbnailImage(64, 32, null, System.IntPtr.Zero);
                image.Dispose();
            }
            catch (FileNotFoundException)
            {
                // Only a missing file becomes a tool exception with a localized message. Other
                // load errors propagate unchanged.
                throw new PCMToolException(resourceManager.GetString("wizPicNotFound"));
            }
        }
        /// <summary>
        /// Loads "&lt;IEDType&gt;.jpg" from the package folder, or "RE_.jpg" when the object has no
        /// IEDType. A missing file falls back to the logo.
        /// </summary>
        void SetWizardRelayImage()
        {
            //check for default otherwise use code below
            string iedType = "RE_";
            if (nso.Dso.HasProperty("IEDType"))
                iedType = nso.Dso.GetPropertyValue("IEDType").ToString();
            try
            {
                Image image = Image.FromFile(System.IO.Path.Combine(ConnectivityPackagePath, iedType + ".jpg"));
                // The new image takes the size of the picture already on the host, so the host
                // must already have a picture here.
                Size oldSize = parentWizard.Picture.Size;
                parentWizard.Picture = image.GetThumbnailImage(oldSize.Width, oldSize.Height, null, System.IntPtr.Zero);
                image.Dispose();
            }
            catch (FileNotFoundException)
            {
                SetDRAVEVIOLogo();
            }
        }
        //Changes the path between online and offline.
        void ChangeOnlineOffline(bool onlineSelected)
        {
            // The flag set here decides the offset table used by the Next handler and the labels
            // set in GenerateConfPage_Enter.
            onlinePathSelected = onlineSelected;
            if (onlinePathSelected)
                OfflinePathNotInitialized = true;
            else
                OnlinePathNotInitialized = true;
        }

        //Returns the protocol name of the object or of its nearest parent that has one.
        string GetProtocol(IPCMNavigatorStructureObject nso)
        {
            // Returns the first ProtocolName found walking up from the object, or "" when none is
            // found before the top of the tree or a station node. A station node stops the walk
            // before its own properties are read.
            bool protocolFound = false;
            IPCMNavigatorStructureObject tempObject = null;
            string protocol = "";
            //If the active structure is not Eng., init tempObject from the Eng. structure.
            if (!nso.Kernel.Navigator.ActiveStructure.Equals(DataStructureType.Engineering))
            {
                IPCMNavigatorStructure[] structures = nso.Kernel.Navigator.GetStructures();
                IPCMNavigatorStructure engStructure = null;

                // When no Engineering structure exists, engStructure stays null. The GetObject
                // call below then throws inside the try, and the method returns "".
                foreach (IPCMNavigatorStructure structure in structures) if (structure.StructureType.Equals(DataStructureType.Engineering))
                    {
                        engStructure = structure;
                        break;
                    }

                try
                {
                    // Objects that are not part of the Engineering structure have no protocol to
                    // look up, so the result is "".
                    if (!nso.Dso.DataStructureTypeCollection.Contains(DataStructureType.Engineering))
                        return "";
                    tempObject = engStructure.GetObject(nso.Dso);
                }
                catch
                {
                    return "";
                }
            }
            else tempObject = nso;
            //Search path upwards until the protocol is found or the next parent is a station
            while (!protocolFound)
            {
                if (tempObject == null)
                {
                    break;
                }
                // Example: an object without the property whose parent has it returns the parent's
                // value. If the parent is a station node, the result is "".
                if (tempObject.Dso.DataStructureObjectType.Equals(DataStructureObjectType.StationNode))
                {
                    break;
                }
                if (tempObject.Dso.HasProperty("ProtocolName"))
                {
                    protocol = (string)tempObject.Dso.GetPropertyValue("ProtocolName");
                    protocolFound = true;
                }
                tempObject = tempObject.GetParent();
            }

            return protocol;
        }
        //gets the name of the IED object from the SCL file
        string GetIEDNameFromSCL(string filePath)
        {
            // The resolver is set to null, so external DTDs and entities named in the file are not
            // fetched while parsing.
            XmlTextReader textReader = new XmlTextReader(filePath);
            textReader.XmlResolver = null;
            string iedName = "";
            try
            {
                // Only the first element named IED that has attributes counts. Its name attribute
                // is returned, and a parse error stops the scan and keeps whatever was found,
                // usually "".
                while (textReader.Read())
                {
                    if (textReader.LocalName == "IED" && textReader.HasAttributes)
                    {
                        iedName = textReader.GetAttribute("name");
                        break;
                    }
                }
            }
            catch
            {
            }
            textReader.Close();
            return iedName;
        }
        //imports the SCL File 
        bool ImportFile(string sclFileName)
        {
            // Starts as success. Only the import branches clear it, and only a failed re-lookup of
            // the object returns false after the imports.
            bool result = true;
            bool fgenericSCLH = false;
            // The IED name is read before any import, and an empty name cancels with a message and
            // returns false.
            string iedName = GetIEDNameFromSCL(sclFileName);

            if (nso.Dso.HasProperty("IEDType"))
                nso.Dso.SetPropertyValue("IEDType", nso.Dso.GetPropertyValue("IEDType"));

            // The import can replace the navigator object. Its guid, kernel and structure type are
            // kept so that the object can be looked up again afterwards.
            Guid OldID = nso.GuidValue;
            IPCMKernel kernel = nso.Kernel;
            DataStructureType structureType = nso.StructureType;

            if (iedName == "")
            {
                System.Windows.Forms.MessageBox.Show(resourceManager.GetString("operationWasCanceled") + "\n\n" + resourceManager.GetString("iedNameEmpty"), resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (nso.StructureType == DataStructureType.Engineering)
            {
                // In the Engineering structure the import goes through the tool registered as
                // "SCLImport". A missing tool or an exception shows a message and fails the
                // import.
                ISCLImport scli = (ISCLImport)nso.Kernel.GetToolDescriptorInstance("SCLImport");

                if (scli == null)
                {
                    System.Windows.Forms.MessageBox.Show(resourceManager.GetString("operationWasCanceled") + "\n\n"
                        + resourceManager.GetString("sclImportToolNotFound"), resourceManager.GetString("import"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                try
                {
                    scli.Import(sclFileName, iedName, nso);
                }
                catch (Exception exp)
                {
                    System.Windows.Forms.MessageBox.Show(resourceManager.GetString("operationWasCanceled") + "\n\n" + exp.Message, resourceManager.GetString("import"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = false;
                }
            }
            else if (nso.StructureType == DataStructureType.Proj)
            {
                try
                {
                    // In the Proj structure a reflective call with explicit options is tried
                    // first. Any exception while loading the assembly, reading the enum fields or
                    // building the options lands in the outer catch and falls back to the plain
                    // handler interface below.
                    object objectUnknownsHandling = null;
                    object objMode = null;
                    object objectTechKeyDesig = null;
                    object options = null;
                    object hmi600SclImport = null;

                    //get the types of the enums and the corresponding enum values before "asking" for the assembly. This is little
                    //tricky approach, but is required to make this work properly for all .NET framework versions
                    Assembly sclHandlerCommon = Assembly.LoadWithPartialName("DRAVEVIO.PCM.SCLHandlerCommon");
                    Type importType = sclHandlerCommon.GetType("DRAVEVIO.PCM.SCLHandlerCommon.enumImportType");
                    Type objectTypeHandling = sclHandlerCommon.GetType("DRAVEVIO.PCM.SCLHandlerCommon.enumObjectTypeHandling");
                    Type techKeyDesignation = sclHandlerCommon.GetType("DRAVEVIO.PCM.SCLHandlerCommon.enumTechKeyDesignation");


                    //get the values before acquiring the assembly
                    if (importType.IsEnum)
                        objMode = importType.GetField("Update").GetValue("Update");

                    if (objectTypeHandling.IsEnum)
                        objectUnknownsHandling = objectTypeHandling.GetField("DontImportUnknown").GetValue("DontImportUnknown");

                    if (techKeyDesignation.IsEnum)
                        objectTechKeyDesig = techKeyDesignation.GetField("UseSCLNames").GetValue("UseSCLNames");

                    // The options are built from the Update mode, SCL naming and skipping of
                    // unknown object types, plus three further arguments that are passed through
                    // as they stand.
                    options = sclHandlerCommon.CreateInstance("DRAVEVIO.PCM.SCLHandlerCommon.SCLImportOptions", true,
                                BindingFlags.Default,
                                null, new Object[] { objMode, objectTechKeyDesig, objectUnknownsHandling, null, false, true }, null, null);

                    hmi600SclImport = nso.Kernel.GetToolDescriptorInstance("SCLHandler");
                    // A missing handler returns false at once, without the fallback path.
                    if (hmi600SclImport == null)
                    {
                        MessageBox.Show(resourceManager.GetString("operationWasCanceled") + "\n\n" + resourceManager.GetString("sclHandlerNotFound"), resourceManager.GetString("import"),
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    try
                    {
                        // The working directory is set to the application base before the handler
                        // runs, and it stays changed after the call.
                        Directory.SetCurrentDirectory(System.AppDomain.CurrentDomain.BaseDirectory);
                        hmi600SclImport.GetType().InvokeMember("ImportSCL", BindingFlags.InvokeMethod,
                                        null, hmi600SclImport, new Object[] { nso, sclFileName, options });
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(resourceManager.GetString("operationWasCanceled") + "\n\n" + exp.Message, resourceManager.GetString("import"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        result = false;
                        // On failure the object is looked up again by guid before returning, so
                        // the field does not keep a replaced object.
                        nso = kernel.Navigator.GetStructure(structureType).GetObject(OldID);
                        return false;
                    }
                    fgenericSCLH = true;
                }
                catch
                {
                    fgenericSCLH = false;
                }
                // Reached only when the reflective setup threw. The same "SCLHandler" tool is then
                // used through its interface instead.
                if (!fgenericSCLH)
                {
                    //get the SCL handler. If null then show a warning message
                    IPCMSCLHandler sclHandler = (IPCMSCLHandler)nso.Kernel.GetToolDescriptorInstance("SCLHandler");

                    if (sclHandler == null)
                    {
                        System.Windows.Forms.MessageBox.Show(resourceManager.GetString("operationWasCanceled") + "\n\n"
                            + resourceManager.GetString("sclHandlerNotFound"), resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }

                    //now put the SCL to HMI proj 
                    try
                    {
                        Directory.SetCurrentDirectory(System.AppDomain.CurrentDomain.BaseDirectory);
                        sclHandler.ImportSCL(nso, sclFileName);
                    }
                    catch (Exception exp)
                    {
                        System.Windows.Forms.MessageBox.Show(resourceManager.GetString("operationWasCanceled") + "\n\n" + exp.Message, resourceManager.GetString("import"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        result = false;
                    }
                }
            }
            // The object is looked up again by guid after any import. A structure type other than
            // Engineering or Proj performs no import and still returns true if the object exists.
            nso = kernel.Navigator.GetStructure(structureType).GetObject(OldID);
            if (result)
                if (nso != null && nso.Dso != null)
                {
                    // On success the type recorded by the SCL import becomes the object's IEDType.
                    // A failed write is ignored.
                    if (nso.Dso.HasProperty("SCLIedType"))
                    {
                        object sclIedType = nso.Dso.GetPropertyValue("SCLIedType");
                        try
                        {
                            nso.Dso.SetPropertyValue("IEDType", sclIedType);
                        }
                        catch { }
                    }
                }
                else
                {
                    // Creating the tool message records the failure, and the import then reports
                    // false.
                    new PCMToolMessage(resourceManager.GetString("incompleteNso"), DRAVEVIO.PCM.Utility.Logging.Category.Failure);
                    return false;
                }
            return result;
        }
        //Gets the current Language.
        string GetLanguage()
        {
            // Returns the first two letters of the current culture name, for example "de" from
            // "de-DE". A missing tool or a culture name shorter than two characters throws, and
            // the exception is swallowed, so the result is "EN".
            string language = "";
            try
            {
                IPCMUserManagement UMS = (IPCMUserManagement)nso.Kernel.GetToolDescriptorInstance("UMS");
                language = UMS.GetCurrentCulture().Name.Substring(0, 2);
            }
            catch
            {
            }
            if (language == "")
                return "EN";
            else
                return language;
        }
        //Gets the current Standard.
        string GetStandard()
        {
            // Defaults to IEC. Only a UseIEC call that returns false gives "ANSI", and any
            // exception keeps the default.
            bool useIEC = true;

            try
            {
                IPCMUserManagement UMS = (IPCMUserManagement)nso.Kernel.GetToolDescriptorInstance("UMS");
                Type type = UMS.GetType();

                // UseIEC is looked up by reflection, so a user management tool that lacks it still
                // works. In debug mode the missing method is reported through a tool exception
                // that is created but not thrown.
                if (type.GetMethod("UseIEC") != null)
                {
                    BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.InvokeMethod;
                    useIEC = (bool)type.InvokeMember("UseIEC", flags, null, UMS, null);
                }
                else
                    if (nso.Kernel.DebugModeEnabled)
                new PCMToolException("UseIEC() missing in DRAVEVIO.PCM.PCMInterfaces\n", DRAVEVIO.PCM.Utility.Logging.Category.Debug);
            }
            catch
            {
            }

            if (!useIEC)
                return "ANSI";
            else
                return "IEC";
        }
        //Sets the help file on WizardControl .
        void SetWizardControlHelp(string helpFile, HelpNavigator helpNavigator, string helpKeyword)
        {
            // Works only on hosts whose type exposes both methods. The old help is removed before
            // the new file, navigator and keyword are set, and any other host is left alone.
            Type parentWizardType = parentWizard.GetType();

            if (parentWizardType.GetMethod("UnsetWizardControlHelp") != null && parentWizardType.GetMethod("SetWizardControlHelp") != null)
            {
                BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod;

                object[] parameters = { helpFile, helpNavigator, helpKeyword };
                parentWizardType.InvokeMember("UnsetWizardControlHelp", flags, null, parentWizard, null);
                parentWizardType.InvokeMember("SetWizardControlHelp", flags, null, parentWizard, parameters);
            }
        }
        //Unsets the help file on WizardControl .
        void UnsetWizardControlHelp()
        {
            // Called at the start of Next and Back. The Enter handler of the page that becomes
            // active then installs its own help.
            Type parentWizardType = parentWizard.GetType();

            if (parentWizardType.GetMethod("UnsetWizardControlHelp") != null)
            {
                BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod;

                parentWizardType.InvokeMember("UnsetWizardControlHelp", flags, null, parentWizard, null);
            }
        }



        #endregion
        #region IDisposable Members

        /// <summary>
        /// Only drops references to the object, the wizards and the wrapper. Designer components
        /// are released by Dispose(bool) below.
        /// </summary>
        void IDisposable.Dispose()
        {
            nso = null;
            communicationWizard = null;
            communicationWrapper = null;
            parentWizard = null;
        }
        #endregion
        #region Identification by reading parameters
        /// <summary>
        /// Runs two parameter reads in sequence on one session. Each read resets the event, raises
        /// the retries to 20 with a delay of 3000, starts a forced read, waits up to 1000 × 60 =
        /// 60000 ms for a callback, and sets the retries back to 1. Every exit ends the session and
        /// writes a result to TestResultLabel.
        /// </summary>
        void ReadIdentificationParameters()
        {
            communicationWrapper = new PCMCommunicationWrapper();
            communicationWrapper.BeginSession(nso, "127.0.0.1", "ObjectTypeWizard", "xx");
            // The callbacks are registered before any job starts, so a quick answer cannot be
            // missed.
            communicationWrapper.PCMParameterJobReadyEventHandler =
                                new PCMParameterJobReadyEvent(ParameterJobReadyEvent);
            communicationWrapper.PCMParameterJobStatusEventHandler =
                                new PCMParameterJobStatusEvent(ParameterStatusEvent);
            //Get the IED type parameter.
            PCMParameterDescription[] PARAM_DESCR = new PCMParameterDescription[1];
            PARAM_DESCR[0] = new PCMParameterDescription("F");

            // The reset clears any signal left from an earlier job, so WaitOne waits for this job
            // only.
            mre.Reset();
            communicationWrapper.RetryCount = 20;
            communicationWrapper.RetryDelay = 3000;
            communicationWrapper.StartParameterReadJob(PARAM_DESCR, ParameterJobControl.PARAMETER_FORCE_READ);
            // The wait cursor is set after the job starts, and every exit path below puts back the
            // cursor saved here.
            Cursor cur = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // WaitOne returns false after 60000 ms without a signal, which the else branch reports
            // as a timeout.
            bool success = mre.WaitOne(1000 * 60, false);
            communicationWrapper.RetryCount = 1;
            communicationWrapper.RetryDelay = 1;
            if (success)
                switch (jobStatus)
                {
                    case ParameterJobStatus.COMMUNICATION_ERROR:
                        communicationWrapper.EndSession();
                        TestResultLabel.Text = communicationFailed;
                        Cursor.Current = cur;
                        return;
                    case ParameterJobStatus.PARAMETER_READ_OK:
                        {
                            try
                            {
                                // A missing description or a null value throws here, and the catch
                                // reports the type scan as failed.
                                actualType = jobDesc[0].Value.ToString().Trim();
                            }
                            catch
                            {
                                communicationWrapper.EndSession();
                                TestResultLabel.Text = resourceManager.GetString("iedTypeScanFail");
                                Cursor.Current = cur;
                                return;
                            }
                        }
                        break;
                    // Any status other than a successful read ends the session with the
                    // communication failure text.
                    default:
                        communicationWrapper.EndSession();
                        TestResultLabel.Text = communicationFailed;
                        Cursor.Current = cur;
                        return;
                }
            else
            {
                communicationWrapper.EndSession();
                TestResultLabel.Text = timeOut;
                Cursor.Current = cur;
                return;
            }

            //Get the IED revision parameter.
            PARAM_DESCR = new PCMParameterDescription[1];
            PARAM_DESCR[0] = new PCMParameterDescription("000V228");

            mre.Reset();
            // The second read uses the same retry and wait values as the first.
            communicationWrapper.RetryCount = 20;
            communicationWrapper.RetryDelay = 3000;
            communicationWrapper.StartParameterReadJob(PARAM_DESCR, ParameterJobControl.PARAMETER_FORCE_READ);

            success = mre.WaitOne(1000 * 60, false);
            communicationWrapper.RetryCount = 1;
            communicationWrapper.RetryDelay = 1;
            if (success)
                switch (jobStatus)
                {
                    case ParameterJobStatus.COMMUNICATION_ERROR:
                        communicationWrapper.EndSession();
                        TestResultLabel.Text = communicationFailed;
                        Cursor.Current = cur;
                        break;
                    case ParameterJobStatus.PARAMETER_READ_OK:
                        {
                            try
                            {
                                actualRevision = jobDesc[0].Value.ToString().Trim();
                                communicationWrapper.EndSession();
                                // The label shows the scan result, followed by the type and
                                // revision separated by a space.
                                TestResultLabel.Text = resourceManager.GetString("scanCompleteCommEstablished") + actualType + " " + actualRevision;
                                // Next is enabled only for these three exact trimmed type strings.
                                // Any other identified type keeps the user on the test page.
                                if ((actualType == "REU 610" || actualType == "REF 610" || actualType == "RET 610"))
                                    parentWizard.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;
                                else parentWizard.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
                                Cursor.Current = cur;
                            }
                            catch
                            {
                                communicationWrapper.EndSession();
                                TestResultLabel.Text = resourceManager.GetString("iedRevisionScanFail");
                                Cursor.Current = cur;
                                return;
                            }
                        }
                        break;
                    default:
                        communicationWrapper.EndSession();
                        TestResultLabel.Text = communicationFailed;
                        Cursor.Current = cur;
                        break;
                }
            else
            {
                communicationWrapper.EndSession();
                TestResultLabel.Text = timeOut;
                Cursor.Current = cur;
            }
            return;
        }
        #endregion
        #region Wizard Events
        /// <summary>
        /// The Next target is the current index, plus the skip count for that index, plus one.
        /// </summary>
        void wizardControl_NextClick(object sender, CancelEventArgs e)
        {
            WizardControl wiz = (WizardControl)sender;

            UnsetWizardControlHelp();
            // Users selected online operating mode
            if (onlinePathSelected)
            {
                // The target page is the current index, plus the skip count stored for that index,
                // plus one. Targets from 2 up to the number of communication pages are left to
                // normal handling, so those pages can move among themselves. Every other move is
                // made here: the current index is pushed onto BackIndex and the default move is
                // cancelled. Example with two communication pages: 0→1 is handled here and pushes
                // 0, 1→2 passes through, and 2→3 is handled here and pushes 2. Online nothing is
                // skipped, so GenerateConfPage at 3 leads to TestCommunicationPage at 4.
                int newIndex = wizardControl.SelectedIndex + WizardPageOnlineOffsetValues[wizardControl.SelectedIndex] + 1;

                //Allow to pass through as many times as there are wizard pages because the other wizard pages
                //can be visited multiple number of times.
                if (newIndex > 1 && newIndex <= importedWizardPages.GetLength(0))
                {
                    //pass through do nothing.
                }
                else
                {
                    // With no communication pages the range from 2 up to 0 is empty, so every move
                    // is handled here and pushed.
                    BackIndex.Push(wizardControl.SelectedIndex);
                    wiz.SelectedIndex += WizardPageOnlineOffsetValues[wizardControl.SelectedIndex] + 1;
                    e.Cancel = true;//Prevent normal handling
                }
            }// Users selected offline operating method
            else
            {
                // Offline trace with two communication pages: 0→1 is handled and pushes 0, 1→2
                // passes through, 2→3 is handled and pushes 2, and 3→5 is handled and pushes 3,
                // skipping the test page.
                int new_index = wizardControl.SelectedIndex + WizardPageOfflineOffsetValues[wizardControl.SelectedIndex] + 1;
                //Allow to pass through as many times as there are wizard pages because the other wizard pages
                //can be visited multiple number of times.
                if (new_index > 1 && new_index <= importedWizardPages.GetLength(0))
                {
                    //pass through do nothing.
                }
                else
                {
                    BackIndex.Push(wizardControl.SelectedIndex);
                    wiz.SelectedIndex += WizardPageOfflineOffsetValues[wiz.SelectedIndex] + 1;
                    e.Cancel = true;//Prevent normal handling
                }
            }
            // After any Next, Back is shown and enabled. OnlineOfflinePage_Enter disables it again
            // only on the first page.
            parentWizard.ShowBackButton = Crownwood.DotNetMagic.Controls.Status.Yes;
            parentWizard.EnableBackButton = Crownwood.DotNetMagic.Controls.Status.Yes;
        }

        /// <summary>
        /// Back uses the current index, not the target, to decide between passing through and
        /// popping the stack. The check matches the range where Next let the host move by itself.
        /// </summary>
        void wizardControl_BackClick(object sender, CancelEventArgs e)
        {
            WizardControl wiz = (WizardControl)sender;

            UnsetWizardControlHelp();

            // The last page is index Count - 1, for example 5 of 6 pages. Leaving it hides Finish
            // again.
            if (wiz.SelectedIndex == wiz.WizardPages.Count -1)
                parentWizard.ShowFinishButton = Crownwood.DotNetMagic.Controls.Status.No;

            //Allow to pass through as many times as there are wizard pages because the other wizard pages
            //can be visited multiple number of times.
            if (wiz.SelectedIndex > 1 && wiz.SelectedIndex <= importedWizardPages.GetLength(0))
            {
                //Do nothing.
            }
            else
            {
                // This pops the index pushed by the matching Next. The pass-through range here is
                // the same one Next uses, so every push is paired with one pop. Example with two
                // communication pages, offline: Back from FinishPage at 5 returns to 3, not to the
                // skipped TestCommunicationPage at 4; online it returns to 4.
                wiz.SelectedIndex = (int)BackIndex.Pop();
                e.Cancel = true;//Prevent normal handling
            }
            // Going back always shows and enables Next, including when returning to a page whose
            // Enter handler disabled it earlier.
            parentWizard.ShowNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;
            parentWizard.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;
        }
        void wizardControl_FinishClick(object sender, EventArgs e)
        {
        }
        #endregion
        #region Page Events

        /// <summary>
        /// Resizes the host form to 440 by 450 every time the first page is entered.
        /// </summary>
        private void OnlineOfflinePage_Enter(object sender, System.EventArgs e)
        {
            ((WizardPage)sender).FindForm().Size = new Size(440, 450);
            SetWizardRelayImage();
            try
            {
                // CheckedChanged fires only on a change, so the path flag is read again from the
                // radio button each time this page is entered. An exception here is ignored.
                ChangeOnlineOffline(OnlineRadioButton.Checked);
            }
            catch { }
            //The back button is disabled on the first page
            parentWizard.EnableBackButton = Crownwood.DotNetMagic.Controls.Status.No;
            parentWizard.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;

            // Each page hands its own help keyword and navigator, together with the help file from
            // Init, to the host.
            SetWizardControlHelp(helpProvider1.HelpNamespace, helpProvider1.GetHelpNavigator(this.OnlineOfflinePage), helpProvider1.GetHelpKeyword(this.OnlineOfflinePage));

        }
        private void GenerateConfPage_Enter(object sender, System.EventArgs e)
        {
            // GetProtocol walks the object tree each time the page is entered. The labels below
            // must match what GenerateButton_Click will do for the same protocol and path.
            if (GetProtocol(nso).StartsWith("IEC61850"))
            {
                // An IEC61850 object scans the gateway when online and imports a CID file when
                // offline. Any other protocol generates the configuration.
                if (onlinePathSelected)
                {
                    GenerateButton.Text = resourceManager.GetString("scan");
                    GenerateLabel.Text = resourceManager.GetString("scanFromGateway");
                }
                else
                {
                    GenerateButton.Text = resourceManager.GetString("import");
                    GenerateLabel.Text = resourceManager.GetString("importCID");
                }
            }
            else
            {
                GenerateButton.Text = resourceManager.GetString("generate");
                GenerateLabel.Text = resourceManager.GetString("generateConf");
            }
            SetWizardRelayImage();

            SetWizardControlHelp(helpProvider1.HelpNamespace, helpProvider1.GetHelpNavigator(this.GenerateConfPage), helpProvider1.GetHelpKeyword(this.GenerateConfPage));


        }
        private void TestCommunicationPage_Enter(object sender, System.EventArgs e)
        {
            TestResultLabel.Text = "";
            // Next stays disabled on this page until ReadIdentificationParameters identifies one
            // of the accepted relay types.
            parentWizard.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
            SetWizardRelayImage();

            SetWizardControlHelp(helpProvider1.HelpNamespace, helpProvider1.GetHelpNavigator(this.TestCommunicationPage), helpProvider1.GetHelpKeyword(this.TestCommunicationPage));
        }
        private void FinishPage_Enter(object sender, System.EventArgs e)
        {
            // Finish appears only on this page, and Next is hidden because nothing follows it.
            parentWizard.ShowFinishButton = Crownwood.DotNetMagic.Controls.Status.Yes;
            parentWizard.EnableBackButton = Crownwood.DotNetMagic.Controls.Status.Yes;
            parentWizard.ShowNextButton = Crownwood.DotNetMagic.Controls.Status.No;
            SetWizardRelayImage();

            SetWizardControlHelp(helpProvider1.HelpNamespace, helpProvider1.GetHelpNavigator(this.FinishPage), helpProvider1.GetHelpKeyword(this.FinishPage));

        }
        #endregion
        #region Wizard Parameter Read Events
        /// <summary>
        /// Handle the buffered data and parameter filtering
        /// </summary>
        /// <param name="status">The status of the parameter job</param>
        /// <param name="description">The parameter descriptions</param>
        private void ParameterJobReadyEvent(ParameterJobStatus status, PCMParameterDescription[] description)
        {

            // A communication error is not handled here but through ParameterStatusEvent. The
            // fields are written before the signal, so the waiting code sees this job's results
            // once WaitOne returns.
            if (status != ParameterJobStatus.COMMUNICATION_ERROR)
            {
                jobStatus = status;
                jobDesc = description;
                mre.Set();
            }

        }
        /// <summary>
        /// Receives events from the actual ReadValues job and uses the information for displaying
        /// some status information on the screen or aborting it in case it ends with error
        /// </summary>
        /// <param name="status">The status of the parameter job</param>
        /// <param name="description">The parameter descriptions</param>
        /// <param name="count">The amount of parameters read [currently not used]</param>
        /// <param name="totalCount">The total amount of parameters[currently not used]</param>
        private void ParameterStatusEvent(ParameterJobStatus status, PCMParameterDescription[] description, int count, int totalCount)
        {
            // Only a communication error signals from this event, which ends the wait early
            // instead of letting it run to the 60 s timeout.
            if (status == ParameterJobStatus.COMMUNICATION_ERROR)
            {
                jobStatus = status;
                jobDesc = description;
                mre.Set();
            }
        }
        #endregion

        #region ReadGatewayConfiguration
        /// <summary>
        /// Does nothing for protocols that do not start with IEC61850. Otherwise it connects, logs
        /// in, downloads the CID file, closes the connection and imports the file. Each failure
        /// shows a warning, closes the sockets and returns.
        /// </summary>
        private void ReadGatewayConfiguration()
        {
            bool useSCL = false;
            //get the file path for using as file save dialog box
            string cidFilePath = "";
            // The file goes to an "FIConPackImportedCID" folder under the data location, or next
            // to the executing assembly when the location is empty. The folder is created further
            // down if missing.
            if (PCMDataLocation != "")
                cidFilePath = Path.Combine(Path.Combine(PCMDataLocation, "FIConPackImportedCID"), "spazc40x.cid");
            else
                cidFilePath = Path.Combine(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "FIConPackImportedCID"), "spazc40x.cid");

            string ip = "";
            string userName = "dravevio";
            string password = "<password>";

            //Check the protocol
            if (GetProtocol(nso).StartsWith("IEC61850"))
                useSCL = true;

            if (useSCL)
            {
                if (nso.Kernel != null && nso.Kernel.DebugModeEnabled)
                    SetDebugMode(true);
                //Get the IP-address as it IEC61850
                try
                {
                    // The IP comes from the Engineering parent's "IP" property. A missing property
                    // or any exception while reading it stops with a warning before any socket is
                    // opened.
                    if (nso.Dso.GetParent(DataStructureType.Engineering).HasProperty("IP"))
                        ip = (string)nso.Dso.GetParent(DataStructureType.Engineering).GetPropertyValue("IP");
                    else
                    {
                        MessageBox.Show(this, resourceManager.GetString("unknownIP"), resourceManager.GetString("readConf"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show(this, resourceManager.GetString("unknownIP"), resourceManager.GetString("readConf"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //connect to the gateway
                try
                {
                    // A malformed IP string, a refused connection and a greeting other than 220
                    // all end up in this catch.
                    ConnectToDongle(ip);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, resourceManager.GetString("connectionFailed") + "\n" + ex.Message, resourceManager.GetString("readConf"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cleanup();
                    return;
                }

                //try using default username and password
                try
                {
                    // The built-in credentials are tried first. Only if they fail is the user
                    // asked through the password dialog.
                    FTPAuthentication(userName, password);
                }
                catch (Exception loginError)
                {
                    // The dialog is reused for every try. OK with wrong credentials shows a
                    // warning and opens it again, and Cancel warns, closes the sockets and
                    // returns.
                    bool retryLogin = true;
                    PasswordDialog dlg = new PasswordDialog();
                    dlg.StartPosition = FormStartPosition.CenterParent;
                    while (retryLogin)
                    {
                        retryLogin = false;

                        dlg.ShowDialog();
                        if (dlg.DialogResult == DialogResult.OK)
                        {
                            try
                            {
                                FTPAuthentication(dlg.GetUserName(), dlg.GetPassword());
                            }
                            catch
                            {
                                // The warning shows the text of the first failed login, not the
                                // text of this retry.
                                MessageBox.Show(dlg, resourceManager.GetString("loginFailed") + "\n" + loginError.Message, resourceManager.GetString("readConf"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                retryLogin = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show(dlg, resourceManager.GetString("loginFailed") + "\n" + loginError.Message, resourceManager.GetString("readConf"),
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Cleanup();
                            return;
                        }

                    }
                }

                //Get the file
                try
                {
                    //check to see if the folder exists or not
                    if (PCMDataLocation != "")
                    {
                        // The folder preparation and file deletion ignore errors. If they fail,
                        // the download below reports the problem.
                        if (!Directory.Exists(Path.Combine(PCMDataLocation, "FIConPackImportedCID")))
                            Directory.CreateDirectory(Path.Combine(PCMDataLocation, "FIConPackImportedCID"));
                    }
                    else if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "FIConPackImportedCID")))
                        Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "FIConPackImportedCID"));

                    // The old file is deleted so that the download writes into an empty file.
                    // FTPDownload opens with FileMode.Open, which keeps any existing content.
                    if (File.Exists(cidFilePath))
                        File.Delete(cidFilePath);

                }
                catch { }

                // Resume is off, so the whole file is fetched from offset 0.
                try
                {
                    //Get the file
                    FTPDownload("spazc40x.cid", cidFilePath, false);


                    //Close the connection since the file has downloaded successfully
                    FTPClose();
                }
                catch (Exception downloadError)
                {
                    MessageBox.Show(this, resourceManager.GetString("getConfFailed") + "\n" + downloadError.Message, resourceManager.GetString("readConf"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Cleanup();
                    return;
                }

                //Import the file
                ImportFile(cidFilePath);
            }
        }
        #endregion

        #region Event Handlers
        //Testing the communication.
        private void testCommButton_Click(object sender, System.EventArgs e)
        {
            ReadIdentificationParameters();
        }

        //Generates or imports the configuration.
        private void GenerateButton_Click(object sender, System.EventArgs e)
        {
            // Must match the labels chosen in GenerateConfPage_Enter: only IEC61850 objects on the
            // online path read from the gateway.
            if (GetProtocol(nso).StartsWith("IEC61850") && onlinePathSelected)
            {
                ReadGatewayConfiguration();
            }
            else
            {
                //Collection of the verbs
                PCMVerbCollection verbCollection = new PCMVerbCollection();

                // Running a verb can replace the object, so its guid, kernel and structure type
                // are kept for the lookup after the loop.
                Guid OldID = nso.GuidValue;
                IPCMKernel kernel = nso.Kernel;

                DataStructureType structureType = nso.StructureType;
                // Without an object type the verb collection stays empty and nothing runs.
                if (nso.PCMObjectType != null)
                    verbCollection = nso.PCMObjectType.GetVerbs(nso);

                int count = verbCollection.Count;

                for (int i = 0; i < count; i++)
                {
                    // Every verb whose text starts with "WizardImport" runs, in collection order.
                    if (verbCollection[i].Text.StartsWith("WizardImport"))
                        verbCollection[i].PerformClick(nso);
                }
                nso = kernel.Navigator.GetStructure(structureType).GetObject(OldID);
            }
            // Next is enabled afterwards whatever the gateway read or the verbs did.
            parentWizard.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;

        }

        //Changing between Online and Offline operating mode
        private void OnlineRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Only the online button has a handler. Checking the offline button unchecks this one
            // in the shared group box, which raises this event with false.
            RadioButton rButton = (RadioButton)sender;
            ChangeOnlineOffline(rButton.Checked);
        }


        /// <summary>
        /// Stores the flag that the FTP methods check before writing. Each debug message adds a new
        /// output pane.
        /// </summary>
        void SetDebugMode(bool debugOn)
        {
            if (debugOn)
                debug = true;
            else
                debug = false;
        }

        /// <summary>
        /// Opens an IPv4 TCP control connection to remotePort. IPAddress.Parse throws
        /// FormatException for an invalid string, and that exception reaches the caller unchanged.
        /// </summary>
        void ConnectToDongle(string ip)
        {
            clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            IPEndPoint ep = new IPEndPoint(IPAddress.Parse(ip), remotePort);
            try
            {
                //Connect to the IP address and port using the control socket
                clientSocket.Connect(ep);
            }
            catch (Exception) { throw new IOException("Couldn't connect to remote server"); }

            // The server speaks first after the connection, so the greeting is read before any
            // command is sent.
            ReadFTPReply();
            // 220 is the server greeting. Any other code closes the connection and raises an
            // IOException with the greeting's text, whatever QUIT gets back.
            if (retValue != 220)
            {
                // Substring(4) drops the three-digit code and the character after it, for example
                // "421 busy" becomes "busy".
                string greeting = reply.Substring(4);
                try
                {
                    this.FTPClose();
                }
                catch { }
                throw new IOException(greeting);
            }
            if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("Connected to " + ip);
        }

        /// <summary>
        /// A reply of 230 to USER means logged in without a password. 331 asks for a password, and
        /// PASS must then return 230 or 202. Any other code throws an IOException with the server's
        /// text.
        /// </summary>
        void FTPAuthentication(string username, string pass)
        {
            if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("USER " + username);

            this.SendFTPCommand("USER " + username);  //user name

            if (retValue != 331 && retValue != 230)
                throw new IOException(reply.Substring(4));

            if (retValue != 230)
            {
                // The debug log masks the password.
                if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("PASS xxx");
                this.SendFTPCommand("PASS " + pass); //password
                if (retValue != 230 && retValue != 202)
                    throw new IOException(reply.Substring(4));
            }

        }

        void SetBinaryMode(bool mode)
        {
            if (mode)
                this.SendFTPCommand("TYPE I");  //the file is transfered in binary mode
            else
                this.SendFTPCommand("TYPE A");  //the file is transfered in ASCII mode

            if (retValue != 200)
                throw new IOException(reply.Substring(4));
        }

        /// <summary>
        /// The steps run in this order: binary type, open the local file, PASV data socket,
        /// optional REST, RETR, receive until the data socket closes, then read the completion
        /// reply. The server sends 226/250 after the data transfer, so that reply is read last,
        /// unless a small file was sent before the 150 was read and both came in one read.
        /// </summary>
        void FTPDownload(string remFileName, string locFile, bool resume)
        {
            //---->check the local file and remote files exists<----
            string locFileName = locFile;
            // Binary mode is set before the local file is touched, so a refused TYPE leaves the
            // file unchanged.
            this.SetBinaryMode(true);

            // An empty local name falls back to the remote name, taken as relative to the current
            // working directory.
            if (locFileName.Equals(""))
                locFileName = remFileName;

            // The file is created empty when absent, because FileMode.Open below needs an existing
            // file.
            if (!File.Exists(locFileName))
            {
                Stream st = File.Create(locFileName);
                st.Close();
            }

            //---->open the local file for writing<-----
            FileStream output = new FileStream(locFileName, FileMode.Open);
            bool completed = false;
            try
            {
                if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("File stream open");

                //---->Create the data Socket<-----
                this.CreateDataSocket();

                //check if we want to resume the downloading process from an earlier download
                long offset = 0;
                // Resume takes the local file length as the offset. For example, 1024 bytes sends
                // "REST 1024", and any reply other than 350 restarts from 0.
                if (resume)
                {
                    offset = output.Length;

                    if (offset > 0)
                    {
                        //-->set the REST command to resume downloading<--
                        SendFTPCommand("REST " + offset);

                        if (retValue != 350)
                            //if the FTP server does not support the REST command
                            //then set offset at zero to start all over again.
                            offset = 0;
                    }

                    if (offset > 0)
                    {
                        if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("seeking to " + offset);
                        //-->seek the file stream to the position where the downloading stopped.
                        long npos = output.Seek(offset, SeekOrigin.Begin);

                        if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("new pos=" + npos);
                    }
                }

                //--->send the command to download<---
                SendFTPCommand("RETR " + remFileName);

                // 150 and 125 are the preliminary replies that say the transfer is starting. When the
                // completion reply came in the same read, ReadFTPLine kept that one.
                completed = (retValue == 226 || retValue == 250);
                if (retValue != 150 && retValue != 125 && !completed)
                {
                    throw new IOException(reply.Substring(4));
                }

                //-->download the file<--
                while (true)
                {
                    // Receive returns 0 when the server closes the data connection, which ends the
                    // loop. Writing a count of 0 first changes nothing.
                    bytes = dataSocket.Receive(buffer, buffer.Length, 0);
                    output.Write(buffer, 0, bytes);

                    if (bytes <= 0)
                        break;
                }
            }
            finally
            {
                //---->close streams<----
                output.Close();
            }
            if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("File stream closed");

            //---->close the data socket<----
            if (dataSocket.Connected)
            {
                dataSocket.Close();
                dataSocket = null;
                if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("Data socket closed");
            }

            //---->read the reply from the server<---
            if (!completed)
                ReadFTPReply();

            //if the reply is _not_ 226/250 transfer complete/requested file action complete
            //then raise an exception
            if (retValue != 226 && retValue != 250)
                throw new IOException(reply.Substring(4));
        }

        /// <summary>
        /// QUIT is sent only while a control socket exists, and SendFTPCommand reads its reply.
        /// Both sockets are then closed.
        /// </summary>
        void FTPClose()
        {
            //---->close the connection<-----
            if (clientSocket != null)
                SendFTPCommand("QUIT");

            this.Cleanup();
            if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("Closed");
        }

        /// <summary>
        /// The code is the first three characters, for example "227 Entering Passive Mode" gives
        /// 227. The whole line stays in reply for the error texts.
        /// </summary>
        void ReadFTPReply()
        {
            //Read the response from the server.
            reply = this.ReadFTPLine();
            retValue = int.Parse(reply.Substring(0, 3));
        }

        /// <summary>
        /// Both sockets are cleared after closing, so a second call does nothing.
        /// </summary>
        void Cleanup()
        {
            //---->close the both sockets<----
            if (dataSocket != null)
            {
                dataSocket.Close();
                dataSocket = null;
            }
            if (clientSocket != null)
            {
                clientSocket.Close();
                clientSocket = null;
                if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("Socket closed");
            }
        }

        /// <summary>
        /// Receives into the shared 512-byte buffer until a read returns fewer bytes than the
        /// buffer holds. A read of exactly 512 bytes therefore leads to another Receive.
        /// </summary>
        string ReadFTPLine()
        {
            string resultString = "";

            //reads everything from server socket
            while (true)
            {
                bytes = clientSocket.Receive(buffer, buffer.Length, 0);
                resultString += ASCII.GetString(buffer, 0, bytes);

                if (bytes < buffer.Length)
                    break;
            }

            //Split the string acquired from the buffer at 'new line'
            char[] seperator = { '\n' };
            // Replies end in CR LF, so the element after the last newline is empty and the second
            // to last is the last complete line. Example: "150 Opening\r\n226 Done\r\n" gives "226
            // Done\r". The returned line keeps its carriage return.
            string[] resultLines = resultString.Split(seperator);
            //check to see if the result string has more than 1 line
            if (resultString.Length > 2)
                resultString = resultLines[resultLines.Length - 2];
            else
                resultString = resultLines[0];

            //In case we get '012-', the '-' indicates that more than one response coming up.
            //So if its read like that then call the function again.
            if (!resultString.Substring(3, 1).Equals(" "))
                return ReadFTPLine();

            // In debug mode every complete line of the read is echoed, not only the one returned.
            if (debug)
            {
                for (int i = 0; i < (resultLines.Length - 1); i++)
                    nso.Kernel.Navigator.OutputWindow.AddPane().OutputText(resultLines[i]);
            }
            return resultString;
        }

        /// <summary>
        /// Removing CR and LF keeps a value from adding a second command line. Every command is
        /// followed by one reply read, so retValue and reply always describe the latest command.
        /// </summary>
        void SendFTPCommand(string command)
        {
            //Sends the server specified FTP command.
            command = command.Replace("\r", "").Replace("\n", "");
            byte[] cmd = Encoding.ASCII.GetBytes(command + "\r\n");
            clientSocket.Send(cmd, cmd.Length, 0);
            ReadFTPReply();
        }

        /// <summary>
        /// Sends PASV and expects 227. The six comma-separated numbers between the parentheses are
        /// parsed, and the data socket is connected.
        /// </summary>
        void CreateDataSocket()
        {
            //-->send PASV command<--
            //PASV is a command to the server to open a random port
            //in this case the server is returning that particular port as a reply
            SendFTPCommand("PASV");

            if (retValue != 227)
                throw new IOException(reply.Substring(4));

            //Reply contains the IP and the port address in this format
            //(h1,h2,h3,h4,p1,p2) where the ip address is h1.h2.h3.h4
            //and the port is p1*256 + p2

            //retrieve the data between the parenthesis
            int i1 = reply.IndexOf('(');
            // A reply without both parentheses fails in the Substring call below.
            int i2 = reply.IndexOf(')');

            //extract data between the parenthesis
            string ipData = reply.Substring(i1 + 1, i2 - i1 - 1);

            int[] parts = new int[6];

            int len = ipData.Length;
            int partCount = 0;
            string buf = "";

            //loop thru the chars in the string
            for (int i = 0; i < len && partCount < 6; i++)
            {
                // Digits are collected into buf. A comma or the last character ends a number, any
                // other character throws, and at most six numbers are taken.
                char ch = char.Parse(ipData.Substring(i, 1));

                if (char.IsDigit(ch))
                    buf += ch;
                else if (ch != ',')
                    throw new IOException("Malformed PASV reply: " + reply);

                //if we have a comma or end of the string
                if (ch == ',' || i + 1 == len)
                {
                    try
                    {
                        //parse the integer value
                        parts[partCount++] = int.Parse(buf);
                        buf = "";
                    }
                    catch (Exception)
                    { throw new IOException("Malformed PASV reply: " + reply); }
                }
            }

            //the data connection goes to the host of the control connection
            //and the port is p1*256 + p2
            IPAddress dataAddress = ((IPEndPoint)clientSocket.RemoteEndPoint).Address;
            // The four host numbers are ignored, and the data connection goes to the control
            // connection's remote address. Example: 19,137 gives 19 × 256 + 137 = 5001.
            int port = (parts[4] << 8) + parts[5];

            //---->create new data socket<-----
            dataSocket = new Socket(AddressFamily.InterNetwork,
                                SocketType.Stream, ProtocolType.Tcp);

            //---->create a new end point using the server address and the port from the reply<----
            IPEndPoint ep = new IPEndPoint(dataAddress, port);

            //---->connect to the remote host<----
            try
            {
                dataSocket.Connect(ep);
                if (debug) nso.Kernel.Navigator.OutputWindow.AddPane().OutputText("Data Socket connected");
            }
            catch (Exception)
            { throw new IOException("Can't connect to remote server"); }
        }
        #endregion

        #region Class Members
        private Crownwood.DotNetMagic.Controls.WizardPage OnlineOfflinePage;
        private System.Windows.Forms.GroupBox ConfigurationModeGroupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton OnlineRadioButton;
        private System.Windows.Forms.RadioButton OfflineRadioButton;
        private WizardPage GenerateConfPage;
        private Label GenerateLabel;
        private Button GenerateButton;
        private WizardPage FinishPage;
        private WizardPage TestCommunicationPage;
        private Button testCommButton;
        private Label testCommLabel;
        private Label label2;



        //Contains the IED 
        private string sIED;
        private string actualRevision;
        private string actualType;
        //Contains all the operations that need to be undone when back button is clicked.
        private Stack BackIndex;
        /// <summary>
        /// Skip counts indexed by page index, one table per path, rebuilt by
        /// InitializeWizardPageArray.
        /// </summary>
        private int[] WizardPageOnlineOffsetValues;
        private int[] WizardPageOfflineOffsetValues;
        private bool[] ValidOrderNumberFields;

        #region ConfigurationWizardAvanti Specific Members
        /// <summary>
        /// Replaced after imports and verb runs by looking the object up again by guid, so other
        /// code must not hold on to an old reference.
        /// </summary>
        private IPCMNavigatorStructureObject nso;
        private bool noUpdate = false;

        //To communicate with the device for the identification process
        PCMCommunicationWrapper communicationWrapper = null;

        /// <summary>
        /// Written by the wrapper callbacks and read once WaitOne returns.
        /// </summary>
        volatile PCMParameterDescription[] jobDesc = null;
        volatile ParameterJobStatus jobStatus = 0;

        IPCMConfigurationWizardControl parentWizard;
        /// <summary>
        /// Reset before each parameter read and signalled by the callbacks.
        /// </summary>
        ManualResetEvent mre;

        string PCMDataLocation = "";
        int numOfCommunicationWizardPages = 0;

        private string ConnectivityPackagePath;
        #endregion
        #endregion
        #region Wizard Components
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Supplies every localized message, label and title used by the wizard, from the embedded
        /// Dyn_WizardUITexts resources.
        /// </summary>
        private static System.Resources.ResourceManager resourceManager
            = new System.Resources.ResourceManager("DRAVEVIO.FI.ConfigurationWizardAvanti.Dyn_WizardUITexts",
            Assembly.GetExecutingAssembly());

        private System.Windows.Forms.HelpProvider helpProvider1;
        private Label TestResultLabel;
        #endregion

        #region Variables for the FTP Download logic
        /// <summary>
        /// Shared by FTPDownload and ReadFTPLine to hold the count of the last Receive.
        /// </summary>
        private int bytes;
        /// <summary>
        /// clientSocket carries the FTP commands and dataSocket carries the file data.
        /// </summary>
        private Socket clientSocket = null, dataSocket = null; //default null for server socket
        /// <summary>
        /// Port of the FTP control connection. The data port comes from the PASV reply.
        /// </summary>
        int remotePort = 21;
        bool debug = false;

        //Buffer size is 512, this might be changed if required
        private static int BLOCK_SIZE = 512;
        /// <summary>
        /// One buffer serves both the control replies and the file data, so they are never read at
        /// the same time.
        /// </summary>
        Byte[] buffer = new Byte[BLOCK_SIZE];
        Encoding ASCII = Encoding.ASCII;

        /// <summary>
        /// Code of the most recent server reply, set by ReadFTPReply and checked after each
        /// command.
        /// </summary>
        int retValue = 0;
        private IPCMConfigurationWizard communicationWizard;
        private WizardPage[] wizardPages;
        /// <summary>
        /// Kept from InitializeWizardPageArray. Its length sets the pass-through range in the Next
        /// and Back handlers.
        /// </summary>
        WizardPage[] importedWizardPages;

        /////These variables have been introduced for the identification process
        volatile FileJobStatus fileJobStatus = 0;
        volatile PCMFileDescription fileJobDesc = null;

        string reply = null;

        bool OfflinePathNotInitialized = true;
        bool OnlinePathNotInitialized = true;
        string ConPackRootPath = "";
        #endregion


        #region Class Constructor

        /// <summary>
        /// The package path is the calling assembly's folder. When that folder's parent is named
        /// PCMFrame, compared without case, the path moves up two levels, for example
        /// "X\PCMFrame\bin" becomes "X".
        /// </summary>
        public ConfigurationWizardAvanti()
        {
            string packagePath = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            if (String.Compare(Directory.GetParent(packagePath).Name, "PCMFrame", true) == 0)
                packagePath = Directory.GetParent(packagePath).Parent.FullName;
            ConnectivityPackagePath = packagePath;

            // The timeout and failure texts are loaded once, for use by
            // ReadIdentificationParameters.
            timeOut = resourceManager.GetString("timeout");
            communicationFailed = resourceManager.GetString("communicationError");
            BackIndex = new Stack();

            InitializeComponent();

            // The communication wizard is created after the designer components, and its pages are
            // fetched only in GetWizardPages.
            communicationWizard = new DRAVEVIO.PCM.Communication.CommunicationConfigWizard();
        }

        int progressState = 0;
        /// <summary>
        /// False matches the designer default, where the offline button starts checked.
        /// </summary>
        bool onlinePathSelected = false;
        string timeOut = "";
        string communicationFailed = "";

        /// <summary>
        /// Releases the designer container only when disposing is true, and then defers to the base
        /// dialog.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout. It adds the four own pages in a default order that
        /// AddWizardPagesToWizardControl later replaces, checks the offline button, and wires each
        /// page's Enter handler and help keyword.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DRAVEVIO.FI.ConfigurationWizardAvanti.ConfigurationWizardAvanti));
            this.OnlineOfflinePage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.label1 = new System.Windows.Forms.Label();
            this.ConfigurationModeGroupBox = new System.Windows.Forms.GroupBox();
            this.OfflineRadioButton = new System.Windows.Forms.RadioButton();
            this.OnlineRadioButton = new System.Windows.Forms.RadioButton();
            this.GenerateConfPage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.GenerateButton = new System.Windows.Forms.Button();
            this.GenerateLabel = new System.Windows.Forms.Label();
            this.FinishPage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.label2 = new System.Windows.Forms.Label();
            this.TestCommunicationPage = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.TestResultLabel = new System.Windows.Forms.Label();
            this.testCommLabel = new System.Windows.Forms.Label();
            this.testCommButton = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.OnlineOfflinePage.SuspendLayout();
            this.ConfigurationModeGroupBox.SuspendLayout();
            this.GenerateConfPage.SuspendLayout();
            this.FinishPage.SuspendLayout();
            this.TestCommunicationPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardControl
            // 
            this.wizardControl.HeaderPanel.BackColor = System.Drawing.SystemColors.Window;
            this.wizardControl.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.wizardControl.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.helpProvider1.SetHelpKeyword(this.wizardControl, resources.GetString("wizardControl.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.wizardControl, System.Windows.Forms.HelpNavigator.Topic);
            this.wizardControl.HeaderPanel.Name = "_panelTop";
            this.wizardControl.HeaderPanel.Size = new System.Drawing.Size(432, 71);
            this.wizardControl.HeaderPanel.TabIndex = 1;
            this.wizardControl.SelectedIndex = 0;
            this.wizardControl.Size = new System.Drawing.Size(432, 414);
            this.wizardControl.Title = resources.GetString("wizardControl.Title");
            this.wizardControl.TrailerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.wizardControl.TrailerPanel.Location = new System.Drawing.Point(0, 366);
            this.wizardControl.TrailerPanel.Name = "_panelBottom";
            this.wizardControl.TrailerPanel.Size = new System.Drawing.Size(432, 48);
            this.wizardControl.TrailerPanel.TabIndex = 2;
            this.wizardControl.WizardPages.AddRange(new Crownwood.DotNetMagic.Controls.WizardPage[] {
            this.OnlineOfflinePage,
            this.GenerateConfPage,
            this.TestCommunicationPage,
            this.FinishPage});
            // 
            // OnlineOfflinePage
            // 
            this.OnlineOfflinePage.CaptionTitle = "Configuration mode selection page";
            this.OnlineOfflinePage.Controls.Add(this.label1);
            this.OnlineOfflinePage.Controls.Add(this.ConfigurationModeGroupBox);
            this.OnlineOfflinePage.FullPage = false;
            this.helpProvider1.SetHelpKeyword(this.OnlineOfflinePage, resources.GetString("OnlineOfflinePage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.OnlineOfflinePage, System.Windows.Forms.HelpNavigator.Topic);
            this.OnlineOfflinePage.InactiveBackColor = System.Drawing.Color.Empty;
            this.OnlineOfflinePage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.OnlineOfflinePage.InactiveTextColor = System.Drawing.Color.Empty;
            this.OnlineOfflinePage.Location = new System.Drawing.Point(0, 0);
            this.OnlineOfflinePage.Name = "OnlineOfflinePage";
            this.OnlineOfflinePage.SelectBackColor = System.Drawing.Color.Empty;
            this.OnlineOfflinePage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.OnlineOfflinePage.SelectTextColor = System.Drawing.Color.Empty;
            this.OnlineOfflinePage.Size = new System.Drawing.Size(432, 295);
            this.OnlineOfflinePage.SubTitle = resources.GetString("OnlineOfflinePage.SubTitle");
            this.OnlineOfflinePage.TabIndex = 3;
            this.OnlineOfflinePage.Title = resources.GetString("OnlineOfflinePage.Title");
            this.OnlineOfflinePage.ToolTip = resources.GetString("OnlineOfflinePage.ToolTip");
            this.OnlineOfflinePage.Visible = false;
            this.OnlineOfflinePage.Enter += new System.EventHandler(this.OnlineOfflinePage_Enter);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(432, 207);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ConfigurationModeGroupBox
            // 
            this.ConfigurationModeGroupBox.Controls.Add(this.OfflineRadioButton);
            this.ConfigurationModeGroupBox.Controls.Add(this.OnlineRadioButton);
            this.ConfigurationModeGroupBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ConfigurationModeGroupBox.Location = new System.Drawing.Point(0, 207);
            this.ConfigurationModeGroupBox.Name = "ConfigurationModeGroupBox";
            this.ConfigurationModeGroupBox.Size = new System.Drawing.Size(432, 88);
            this.ConfigurationModeGroupBox.TabIndex = 0;
            this.ConfigurationModeGroupBox.TabStop = false;
            this.ConfigurationModeGroupBox.Text = resources.GetString("ConfigurationModeGroupBox.Text");
            // 
            // OfflineRadioButton
            // 
            this.OfflineRadioButton.Checked = true;
            this.OfflineRadioButton.Location = new System.Drawing.Point(8, 56);
            this.OfflineRadioButton.Name = "OfflineRadioButton";
            this.helpProvider1.SetHelpKeyword(this.OfflineRadioButton, resources.GetString("OfflineRadioButton.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.OfflineRadioButton, System.Windows.Forms.HelpNavigator.Topic);
            this.OfflineRadioButton.Size = new System.Drawing.Size(144, 24);
            this.OfflineRadioButton.TabIndex = 1;
            this.OfflineRadioButton.TabStop = true;
            this.OfflineRadioButton.Text = resources.GetString("OfflineRadioButton.Text");
            // 
            // OnlineRadioButton
            // 
            this.OnlineRadioButton.Location = new System.Drawing.Point(8, 24);
            this.OnlineRadioButton.Name = "OnlineRadioButton";
            this.helpProvider1.SetHelpKeyword(this.OnlineRadioButton, resources.GetString("OnlineRadioButton.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.OnlineRadioButton, System.Windows.Forms.HelpNavigator.Topic);
            this.OnlineRadioButton.Size = new System.Drawing.Size(144, 24);
            this.OnlineRadioButton.TabIndex = 0;
            this.OnlineRadioButton.Text = resources.GetString("OnlineRadioButton.Text");
            this.OnlineRadioButton.CheckedChanged += new System.EventHandler(this.OnlineRadioButton_CheckedChanged);
            // 
            // GenerateConfPage
            // 
            this.GenerateConfPage.CaptionTitle = resources.GetString("GenerateConfPage.CaptionTitle");
            this.GenerateConfPage.Controls.Add(this.GenerateButton);
            this.GenerateConfPage.Controls.Add(this.GenerateLabel);
            this.GenerateConfPage.FullPage = false;
            this.GenerateConfPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.GenerateConfPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.GenerateConfPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.GenerateConfPage.Location = new System.Drawing.Point(0, 0);
            this.GenerateConfPage.Name = "GenerateConfPage";
            this.GenerateConfPage.SelectBackColor = System.Drawing.Color.Empty;
            this.GenerateConfPage.Selected = false;
            this.GenerateConfPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.GenerateConfPage.SelectTextColor = System.Drawing.Color.Empty;
            this.GenerateConfPage.Size = new System.Drawing.Size(432, 295);
            this.GenerateConfPage.SubTitle = resources.GetString("GenerateConfPage.SubTitle");
            this.GenerateConfPage.TabIndex = 4;
            this.GenerateConfPage.ToolTip = resources.GetString("GenerateConfPage.ToolTip");
            this.GenerateConfPage.Visible = false;
            this.helpProvider1.SetHelpKeyword(this.GenerateConfPage, resources.GetString("GenerateConfPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.GenerateConfPage, System.Windows.Forms.HelpNavigator.Topic);
            this.GenerateConfPage.Enter += new System.EventHandler(this.GenerateConfPage_Enter);
            // 
            // GenerateButton
            // 
            this.GenerateButton.Location = new System.Drawing.Point(304, 116);
            this.GenerateButton.Name = "GenerateButton";
            this.GenerateButton.Size = new System.Drawing.Size(75, 23);
            this.GenerateButton.TabIndex = 1;
            this.GenerateButton.Text = resources.GetString("GenerateButton.Text");
            this.helpProvider1.SetHelpKeyword(this.GenerateButton, resources.GetString("GenerateButton.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.GenerateButton, System.Windows.Forms.HelpNavigator.Topic);
            this.GenerateButton.Click += new System.EventHandler(this.GenerateButton_Click);
            // 
            // GenerateLabel
            // 
            this.GenerateLabel.Location = new System.Drawing.Point(16, 104);
            this.GenerateLabel.Name = "GenerateLabel";
            this.GenerateLabel.Size = new System.Drawing.Size(264, 48);
            this.GenerateLabel.TabIndex = 0;
            this.GenerateLabel.Text = resources.GetString("GenerateLabel.Text");
            this.GenerateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FinishPage
            // 
            this.FinishPage.CaptionTitle = resources.GetString("FinishPage.CaptionTitle");
            this.FinishPage.Controls.Add(this.label2);
            this.FinishPage.FullPage = false;
            this.FinishPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.FinishPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.FinishPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.FinishPage.Location = new System.Drawing.Point(0, 0);
            this.FinishPage.Name = "FinishPage";
            this.FinishPage.SelectBackColor = System.Drawing.Color.Empty;
            this.FinishPage.Selected = false;
            this.FinishPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.FinishPage.SelectTextColor = System.Drawing.Color.Empty;
            this.FinishPage.Size = new System.Drawing.Size(432, 295);
            this.FinishPage.SubTitle = resources.GetString("FinishPage.SubTitle");
            this.FinishPage.TabIndex = 5;
            this.FinishPage.ToolTip = resources.GetString("FinishPage.ToolTip");
            this.FinishPage.Visible = false;
            this.helpProvider1.SetHelpKeyword(this.FinishPage, resources.GetString("FinishPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.FinishPage, System.Windows.Forms.HelpNavigator.Topic);
            this.FinishPage.Enter += new System.EventHandler(this.FinishPage_Enter);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(112, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 56);
            this.label2.TabIndex = 0;
            this.label2.Text = resources.GetString("label2.Text");
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TestCommunicationPage
            // 
            this.TestCommunicationPage.CaptionTitle = resources.GetString("TestCommunicationPage.CaptionTitle");
            this.TestCommunicationPage.Controls.Add(this.TestResultLabel);
            this.TestCommunicationPage.Controls.Add(this.testCommLabel);
            this.TestCommunicationPage.Controls.Add(this.testCommButton);
            this.TestCommunicationPage.FullPage = false;
            this.TestCommunicationPage.InactiveBackColor = System.Drawing.Color.Empty;
            this.TestCommunicationPage.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.TestCommunicationPage.InactiveTextColor = System.Drawing.Color.Empty;
            this.TestCommunicationPage.Location = new System.Drawing.Point(0, 0);
            this.TestCommunicationPage.Name = "TestCommunicationPage";
            this.TestCommunicationPage.SelectBackColor = System.Drawing.Color.Empty;
            this.TestCommunicationPage.Selected = false;
            this.TestCommunicationPage.SelectTextBackColor = System.Drawing.Color.Empty;
            this.TestCommunicationPage.SelectTextColor = System.Drawing.Color.Empty;
            this.TestCommunicationPage.Size = new System.Drawing.Size(432, 295);
            this.TestCommunicationPage.SubTitle = resources.GetString("TestCommunicationPage.SubTitle");
            this.TestCommunicationPage.TabIndex = 6;
            this.TestCommunicationPage.ToolTip = resources.GetString("TestCommunicationPage.ToolTip");
            this.TestCommunicationPage.Visible = false;
            this.helpProvider1.SetHelpKeyword(this.TestCommunicationPage, resources.GetString("TestCommunicationPage.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.TestCommunicationPage, System.Windows.Forms.HelpNavigator.Topic);
            this.TestCommunicationPage.Enter += new System.EventHandler(this.TestCommunicationPage_Enter);
            // 
            // TestResultLabel
            // 
            this.TestResultLabel.Location = new System.Drawing.Point(88, 168);
            this.TestResultLabel.Name = "TestResultLabel";
            this.TestResultLabel.Size = new System.Drawing.Size(272, 40);
            this.TestResultLabel.TabIndex = 2;
            this.TestResultLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // testCommLabel
            // 
            this.testCommLabel.Location = new System.Drawing.Point(88, 116);
            this.testCommLabel.Name = "testCommLabel";
            this.testCommLabel.Size = new System.Drawing.Size(192, 23);
            this.testCommLabel.TabIndex = 1;
            this.testCommLabel.Text = resources.GetString("testCommLabel.Text");
            this.testCommLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // testCommButton
            // 
            this.testCommButton.Location = new System.Drawing.Point(304, 116);
            this.testCommButton.Name = "testCommButton";
            this.testCommButton.Size = new System.Drawing.Size(75, 23);
            this.testCommButton.TabIndex = 0;
            this.testCommButton.Text = resources.GetString("testCommButton.Text");
            this.helpProvider1.SetHelpKeyword(this.testCommButton, resources.GetString("testCommButton.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this.testCommButton, System.Windows.Forms.HelpNavigator.Topic);
            this.testCommButton.Click += new System.EventHandler(this.testCommButton_Click);
            // 
            // ConfigurationWizardAvanti
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(432, 414);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationWizardAvanti";
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.OnlineOfflinePage.ResumeLayout(false);
            this.ConfigurationModeGroupBox.ResumeLayout(false);
            this.GenerateConfPage.ResumeLayout(false);
            this.FinishPage.ResumeLayout(false);
            this.TestCommunicationPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
