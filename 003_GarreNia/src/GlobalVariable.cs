/*
 * Keeps process-wide session state for a Windows Forms application in one static class: logon
 * credentials, connection strings, company profile, report, print and export options, and grid and
 * copy-paste settings. Every member is static, so a value set by one form is seen by every later
 * caller until it is overwritten, and nothing here synchronizes access across threads. Most
 * properties are plain get/set pairs over private m_ fields. A few derive their result:
 * DataConnString and AppConnString build strings through GetConnString, CoTIN also fills
 * CoFormattedTIN, ActiveSystemGroupID and DBLinkKey remember the value they replace, ReadOnly
 * yields to AlwaysReadOnly, and FetchN and OffsetN fall back to "0". LoginId and LoginPassword are
 * read on every DataConnString read, so they should be set before a connection string is taken.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace GarreNia
{
    /// <summary>
    /// All fields are static and have initializers, so they are filled before the class is first
    /// used. That includes reading the ThemeRoller setting and the key resource, which must
    /// therefore be available by then.
    /// </summary>
    public static class GlobalVariable
    {
        /// <summary>
        /// Holds the connection string exactly as it was assigned, without credentials.
        /// DataConnString adds the login on every read instead of storing the combined text.
        /// </summary>
        private static string m_ConnString = "";
        /// <summary>
        /// 7200 is the default here, and it is also the value the CommandTimeout getter falls back
        /// to for any stored value of zero or less.
        /// </summary>
        private static int m_CommandTimeout = 7200;

        /// <summary>
        /// GetConnString reads these two values on every DataConnString read, so changing them
        /// changes every connection string built afterwards.
        /// </summary>
        private static string m_LoginId = "";
        private static string m_LoginPassword = "";

        /// <summary>
        /// Kept apart from LoginId. GetAllGlobalVariables prints UserId but shows only "***" for
        /// the password lines.
        /// </summary>
        private static string m_UserId = "";
        private static string m_UserDSNPassword = "";

        private static string m_UserApplicationPassword = "";

        private static string m_CoID = "";
        private static string m_CoAlias = "";
        private static string m_CoName = "";
        private static string m_CoAddress = "";
        private static string m_CoTIN = "";
        /// <summary>
        /// Has no initializer, so it stays null until CoTIN or CoFormattedTIN is assigned.
        /// </summary>
        private static string m_CoFormattedTIN;
        private static string m_CoVatable = "";
        private static decimal m_CoVatRate = 0;
        private static string m_SystemPath = "";
        private static string m_CloudDrive = "";
        private static string m_CoLogoID = "";
        private static string m_CoLogoFileName = "";
        private static string m_IntegratedHelpFile = "";
        private static string m_MenuGroupID = "";
        private static string m_CoDomainName = "";
        /// <summary>
        /// Starts as "ALL" rather than empty, unlike most of the text fields here.
        /// </summary>
        private static string m_LocationID = "ALL";
        private static string m_ActiveSystemGroupID = "";
        private static bool m_AllowSetupAccess = false;

        private static string m_BIRAlphalistValidationFile = string.Empty;
        private static string m_BIRReliefValidationFile = string.Empty;

        private static string m_NewsAlert = string.Empty;

        private static string m_NumberFormat = string.Empty;
        private static string m_DateFormat = string.Empty;
        private static string m_Tag = string.Empty;
        /// <summary>
        /// These flags are kept as "Y"/"N" text rather than bool, so callers compare them as
        /// strings.
        /// </summary>
        private static string m_NegativeNumbersInParenthesis = "N";
        private static string m_AllCAPS = "N";
        private static string m_EnableHyperlinkPrintButton = "N";
        private static string m_FormFlattening = "Y";
        private static string m_FlexTextField = string.Empty;
        private static string m_FlexDateField = string.Empty;
        private static string m_FlexNumericField = string.Empty;
        private static string m_FileName = string.Empty;
        private static string m_ReportCatalogID = string.Empty;
        private static string m_FileType = string.Empty;
        private static string m_FileNamePassword = string.Empty;
        private static string m_FileNameDatasource = string.Empty;
        /// <summary>
        /// These options are kept as short values rather than bool.
        /// </summary>
        private static short m_ConvertExcelReportToPDF = 0;
        private static string m_MailMerge = "N";
        private static short m_UseFileTemplate = 0;
        private static short m_UseExternalDatasourceTablesOnly = 0;
        private static bool m_ViewReportDatasourceSchema = false;
        private static string m_BusinessIndustryCode = string.Empty;

        /// <summary>
        /// Read once from application settings at type initialization. A later change to that
        /// setting is not seen here unless Theme is assigned.
        /// </summary>
        private static string m_Theme = Properties.Settings.Default.ThemeRoller;

        /// <summary>
        /// Loaded from resources once, and one Bitmap instance is handed to every caller.
        /// </summary>
        private static System.Drawing.Bitmap m_KeyLockedImage = Properties.Resources.key;
        private static DataTable m_CommandLineDataTable = null;
        private static string m_SystemBackgroundImageFile = string.Empty;
        private static string m_SystemBackgroundImageLayout = string.Empty;
        private static System.Drawing.Image m_SystemBackgroundImage = null;
        /// <summary>
        /// Paging values kept as text. The FetchN and OffsetN getters turn empty or non-positive
        /// text into "0".
        /// </summary>
        private static string m_FetchN = string.Empty;
        private static string m_OffsetN = string.Empty;
        private static string m_OrderBy = "Asc";
        private static string m_DateFr = string.Empty;
        private static string m_DateTo = string.Empty;
        /// <summary>
        /// One copy by default. Page bounds start at 0, and the setters below accept any value
        /// without checking it.
        /// </summary>
        private static int m_PrinterNumberOfCopies = 1;
        private static int m_PrinterStartingPage = 0;
        private static int m_PrinterEndingPage = 0;
        private static string m_PrinterName = string.Empty;
        private static bool m_PrintToPrinter = false;

        private static bool m_ShowGlobalSettings = false;

        private static bool m_ReadOnly = false;
        private static bool m_AlwaysReadOnly = false;

        private static string m_ErrorLevelAlert = "Low";

        /// <summary>
        /// Stays null until a caller assigns an array. The getter returns the same array reference,
        /// not a copy.
        /// </summary>
        private static string[,] m_SelectedCellValues = null;

        /// <summary>
        /// Bulk copy starts "On", and copy-paste cells default to tab separation.
        /// </summary>
        private static string m_BulkCopy = "On";
        private static char m_CopyPasteDelimiter = '\t';

        private static bool m_CustomLock = false;

        private static string m_CoPhoneNo = string.Empty;
        private static string m_CoEmailAdd = string.Empty;
        private static string m_CoWebsiteAdd = string.Empty;

        private static DataTable m_CentralMenuDataTable = null;
        private static DataTable m_FavouriteMenuDataTable = null;

        /// <summary>
        /// Null until set. While it is null or shorter than five characters, AppConnString falls
        /// back to DataConnString.
        /// </summary>
        private static string m_AppConnString = null;

        /// <summary>
        /// DBLinkKey's setter copies the old value into m_PreviousDBLinkKey whenever the key
        /// changes.
        /// </summary>
        private static string m_DBLinkKey = string.Empty;
        private static string m_PreviousDBLinkKey = string.Empty;

        private static bool m_SuppressZero = false;
        private static string m_ZeroDisplayValue = "0";

        private static bool m_ExcelRowInsertAtTheBeginning = true;

        private static bool m_ExcelRowFromTheTop = true;
        private static bool m_ExcelDeleteExcessRowFromTheTop = false;
        private static bool m_ExcelDeleteExcessRowFromTheBottom = false;

        private static bool m_ShowPdfInFlexReport = false;
        /// <summary>
        /// Has no initializer, so it is null until it is assigned.
        /// </summary>
        private static string m_DirectoryCurrentPath;
        private static string m_HelpSourceType = "G";

        private static bool m_AppendRecordNotFound = true;
        private static bool m_AppendTableNotFound = false;

        private static bool m_ShowExcelInsideT10Panel = false;
        private static bool m_UpdatingViaCode = false;
        private static string m_Folder = string.Empty;

        private static string m_DirectionAfterEnum = "N";
        private static bool m_ShowGridRowNumber = true;
        private static bool m_LoadGridLayout = true;

        private static bool m_IncludeAuditTrailedColumns = false;
        private static bool m_IncludeHiddenColumns = false;
        private static string m_ExportExcelSetting = "Current";

        private static bool m_ShowParentChildGridCaption = false;

        private static bool m_TableLookupValidation = true;
        private static bool m_AlwaysShowColumnFilterBar = false;
        private static bool m_AlwaysShowColumnFooter = false;

        private static bool m_ConvertToExcelTable = false;

        private static bool m_ExportAllRecordsToExcel = false;

        private static string m_RecomputeFormulaEnum = string.Empty;
        private static DataTable m_NumberFormatEnum = null;
        private static bool m_DTSCompletedSuccessfully = true;

        /// <summary>
        /// Compared against the current DBLinkKey by ConstraintOverruled.
        /// </summary>
        private static string m_DBLinkKeyConstraintOverruled = string.Empty;
        private static string m_Overruledby = string.Empty;

        private static string m_HelpDBLinkKey = string.Empty;

        private static bool m_CopyPasteDelimiterHiden = false;
        private static bool m_ContinueUpdateOnError = false;
        private static int m_ConcurrencyViolationCounter = 0;

        private static bool m_SuppressErrorAlert = false;

        private static string m_ExcelCellValueEncloseInParenthesis = string.Empty;

        private static DataTable m_ReportFilesDataTable;
        private static string m_ReportID;

        private static string m_EmpID;

        /// <summary>
        /// Starts from the local machine clock when the type initializes. It keeps that value until
        /// CurrentServerDate is assigned; it is not refreshed on later reads.
        /// </summary>
        private static DateTime m_CurrentServerDate = System.DateTime.Now;

        private static string[] m_FindWhatItem;
        private static string[] m_ReplaceWithItem;

        private static string m_SystemID;

        private static bool m_WorksheetCleanup = true;

        /// <summary>
        /// Written by the ActiveSystemGroupID setter whenever the active group changes.
        /// </summary>
        private static string m_PreviousSystemGroupID = string.Empty;
        private static float m_ScalePercent = 0;

        private static bool m_LimitedAccess = false;
        private static bool m_ExcelCellDefaultValueToZero = false;

        /// <summary>
        /// These connection strings are stored and returned as given. Unlike DataConnString, they
        /// do not pass through GetConnString.
        /// </summary>
        private static string m_ConnStrDBASE = string.Empty;
        private static string m_ConnStrEBIRForms = string.Empty;
        private static string m_ConnStrOLEDB = string.Empty;
        private static bool m_RecomputeFormula = true;
        private static string m_ExcelDestinationFile = string.Empty;
        /// <summary>
        /// Integer paging values read through Offsetxxx and Fetchxxx. They are separate from the
        /// text fields behind FetchN and OffsetN, so setting one pair does not change the other.
        /// </summary>
        private static int m_Offset = 0;
        private static int m_Fetch = 0;
        private static string m_NotificationGroupID;
        private static string m_FileMgrGroupID;

        private static int m_MailMergeFetchN = 0;
        private static int m_MailMergeOffsetN = 0;

        private static bool m_PrimaryKeyAutoNumbering = true;
        private static string m_DatabaseName = string.Empty;

        /// <summary>
        /// These fields are public and are also wrapped by the CopyPaste and RowCount properties
        /// near the end of the class. Writing either the field or its property changes the same
        /// value.
        /// </summary>
        public static int m_CopyPasteNoOfColumnsToCopy = 0;
        public static int m_CopyPasteNoOfColumnsToPaste = 0;
        public static string m_CopyPasteColumnDirection = string.Empty;
        public static bool m_CopyPasteWithColumnHeader = false;
        public static int m_RowCount = 0;
        /// <summary>
        /// Rounding mode kept as lowercase text, defaulting to "awayfromzero".
        /// </summary>
        public static string m_MidpointRounding = "awayfromzero";
        /// <summary>
        /// A public field with no wrapping property; callers read and write it directly.
        /// </summary>
        public static bool KeyPressSearch = false;

        /// <summary>
        /// The getter rebuilds the string on every read from the stored text and the current
        /// LoginId and LoginPassword. The setter stores only the raw text.
        /// </summary>
        public static string DataConnString
        {
            get { return GetConnString(m_ConnString, m_LoginId, m_LoginPassword); }
            set { m_ConnString = value; }
        }

        /// <summary>
        /// Joins a connection string with a login. A trailing semicolon is added unless ecRight(1)
        /// already returns ";". For example, "Server=s;Database=d" with loginId "u" and password
        /// "p" yields "Server=s;Database=d;User id=u; Password=p; " when the text does not end in a
        /// semicolon. connStr must not be null, because ToLower is called on it.
        /// </summary>
        public static string GetConnString(string connStr, string loginId, string loginPassword)
        {
            string connStrWithSemicolon = string.Empty;
            if (connStr.ecRight(1) == ";") connStrWithSemicolon = connStr; else connStrWithSemicolon = connStr + ";";

            // When the given connection string already names a user id, the string is returned with
            // only the trailing semicolon added and no credentials are appended.
            if (connStr.ToLower().IndexOf("user id") >= 0) return connStrWithSemicolon;

            // Credentials are appended in this fixed "User id=…; Password=…; " form after the
            // semicolon-terminated original text.
            return connStrWithSemicolon + "User id=" + loginId + "; Password=" + loginPassword + "; ";
        }

        /// <summary>
        /// Uses the application login from settings only when an application connection string of
        /// at least five characters has been set. Otherwise it returns DataConnString, which
        /// carries the user's login. For example, assigning "" makes the getter return
        /// DataConnString.
        /// </summary>
        public static string AppConnString
        {
            get
            {
                if (m_AppConnString == null || m_AppConnString.Length < 5) return DataConnString;
                else return GetConnString(m_AppConnString, Properties.Settings.Default.AppLoginID, Properties.Settings.Default.AppLoginPwd);
            }
            set { m_AppConnString = value; }
        }

        /// <summary>
        /// The setter stores any value, including zero or a negative number. Such values are never
        /// returned, because the getter substitutes 7200 for them.
        /// </summary>
        public static int CommandTimeout
        {
            get
            {
                if (m_CommandTimeout > 0) return m_CommandTimeout; else return 7200;
            }
            set { m_CommandTimeout = value; }
        }

        public static string LoginId
        {
            get { return m_LoginId; }
            set { m_LoginId = value; }
        }

        public static string LoginPassword
        {
            get { return m_LoginPassword; }
            set { m_LoginPassword = value; }
        }

        public static string UserId
        {
            get { return m_UserId; }
            set { m_UserId = value; }
        }

        public static string UserDSNPassword
        {
            get { return m_UserDSNPassword; }
            set { m_UserDSNPassword = value; }
        }

        public static string UserApplicationPassword
        {
            get { return m_UserApplicationPassword; }
            set { m_UserApplicationPassword = value; }
        }

        public static string CoID
        {
            get { return m_CoID; }
            set { m_CoID = value; }
        }

        public static string CoAlias
        {
            get { return m_CoAlias; }
            set { m_CoAlias = value; }
        }

        public static string CoName
        {
            get { return m_CoName; }
            set { m_CoName = value; }
        }

        public static string CoAddress
        {
            get { return m_CoAddress; }
            set { m_CoAddress = value; }
        }

        /// <summary>
        /// Setting the TIN also rebuilds CoFormattedTIN. Hyphens are removed and the text is
        /// regrouped by length. "123456789" becomes "123-456-789". "123-456-789-000" is stripped to
        /// 12 characters and becomes "123-456-789-000". Text shorter than nine characters is kept
        /// with its hyphens removed, so "12-34" becomes "1234". The value must not be null, because
        /// Replace is called on it.
        /// </summary>
        public static string CoTIN
        {
            get { return m_CoTIN; }
            set
            {
                m_CoTIN = value;
                m_CoFormattedTIN = m_CoTIN.Replace("-", "");
                if (m_CoFormattedTIN.Length == 9) m_CoFormattedTIN = m_CoFormattedTIN.Substring(0, 3) + "-" + m_CoFormattedTIN.Substring(3, 3) + "-" + m_CoFormattedTIN.Substring(6);
                else if (m_CoFormattedTIN.Length > 9) m_CoFormattedTIN = m_CoFormattedTIN.Substring(0, 3) + "-" + m_CoFormattedTIN.Substring(3, 3) + "-" + m_CoFormattedTIN.Substring(6, 3) + "-" + m_CoFormattedTIN.Substring(9);
            }
        }

        /// <summary>
        /// Can be set on its own, but the next CoTIN assignment overwrites it with the regrouped
        /// value.
        /// </summary>
        public static string CoFormattedTIN
        {
            get { return m_CoFormattedTIN; }
            set { m_CoFormattedTIN = value; }
        }

        public static string CoVatable
        {
            get { return m_CoVatable; }
            set { m_CoVatable = value; }
        }

        public static decimal CoVatRate
        {
            get { return m_CoVatRate; }
            set { m_CoVatRate = value; }
        }

        public static string CoSystemPath
        {
            get { return m_SystemPath; }
            set { m_SystemPath = value; }
        }

        public static string CloudDrive
        {
            get { return m_CloudDrive; }
            set { m_CloudDrive = value; }
        }

        /// <summary>
        /// This setter, and the CoLogoFileName, IntegratedHelpFile and CoDomainName setters below,
        /// pass the value through ecReplaceGlobalVariables before storing it. The getters therefore
        /// return the processed text, not what was assigned.
        /// </summary>
        public static string CoLogoID
        {
            get { return m_CoLogoID; }
            set { m_CoLogoID = value.ecReplaceGlobalVariables(); }
        }

        public static string CoLogoFileName
        {
            get { return m_CoLogoFileName; }
            set { m_CoLogoFileName = value.ecReplaceGlobalVariables(); }
        }

        public static string IntegratedHelpFile
        {
            get { return m_IntegratedHelpFile; }
            set { m_IntegratedHelpFile = value.ecReplaceGlobalVariables(); }
        }

        public static string CoDomainName
        {
            get { return m_CoDomainName; }
            set { m_CoDomainName = value.ecReplaceGlobalVariables(); }
        }

        /// <summary>
        /// Read-only, and read from Application.StartupPath on every call rather than cached.
        /// </summary>
        public static string StartupPath
        {
            get
            {
                return System.Windows.Forms.Application.StartupPath;
            }
        }

        public static string MenuGroupID
        {
            get { return m_MenuGroupID; }
            set { m_MenuGroupID = value; }
        }

        public static string LocationID
        {
            get { return m_LocationID; }
            set { m_LocationID = value; }
        }

        /// <summary>
        /// The previous group is recorded only when the value actually changes. Setting "A" and
        /// then "B" leaves "A" as the previous group. Setting "B" a second time keeps "A", because
        /// the equal-value check skips the copy.
        /// </summary>
        public static string ActiveSystemGroupID
        {
            get { return m_ActiveSystemGroupID; }
            set
            {
                if (m_ActiveSystemGroupID != value) m_PreviousSystemGroupID = m_ActiveSystemGroupID;
                m_ActiveSystemGroupID = value;
            }
        }

        /// <summary>
        /// Follows the same rule as ActiveSystemGroupID: an assignment equal to the current key
        /// leaves PreviousDBLinkKey untouched.
        /// </summary>
        public static string DBLinkKey
        {
            get { return m_DBLinkKey; }
            set
            {
                if (m_DBLinkKey != value) m_PreviousDBLinkKey = m_DBLinkKey;
                m_DBLinkKey = value;
            }
        }

        /// <summary>
        /// Callers can overwrite the remembered key directly, but the next real change to DBLinkKey
        /// replaces it again.
        /// </summary>
        public static string PreviousDBLinkKey
        {
            get { return m_PreviousDBLinkKey; }
            set { m_PreviousDBLinkKey = value; }
        }

        public static bool AllowSetupAccess
        {
            get { return m_AllowSetupAccess; }
            set { m_AllowSetupAccess = value; }
        }

        /// <summary>
        /// Builds a multi-line text dump of the session state. Every line ends with "\n\r" except
        /// the final Theme line. Password values are never inserted; literal "***" is shown
        /// instead.
        /// </summary>
        public static string GetAllGlobalVariables
        {
            get
            {
                string variables = "";
                variables = "LoginId: " + m_LoginId + "\n\r";
                variables += "LoginPassword: ***\n\r";
                variables = variables + "UserId: " + m_UserId + "\n\r";
                variables += "UserPassword: ***\n\r";
                variables = variables + "EmpID: " + m_EmpID + "\n\r";
                variables = variables + "LocationID: " + m_LocationID + "\n\r";
                variables = variables + "CoID: " + m_CoID + "\n\r";
                variables = variables + "CoAlias: " + m_CoAlias + "\n\r";
                variables = variables + "CoName: " + m_CoName + "\n\r";
                variables = variables + "CoAddress: " + m_CoAddress + "\n\r";
                variables = variables + "CoTIN: " + m_CoTIN + "\n\r";
                variables = variables + "CoPhoneNo: " + m_CoPhoneNo + "\n\r";
                variables = variables + "CoEmailAdd: " + m_CoEmailAdd + "\n\r";
                variables = variables + "CoWebsiteAdd: " + m_CoWebsiteAdd + "\n\r";
                variables = variables + "CoVatable: " + m_CoVatable + "\n\r";
                variables = variables + "CoVatRate: " + m_CoVatRate + "\n\r";
                variables = variables + "CoLogoID: " + m_CoLogoID + "\n\r";
                variables = variables + "CoLogoFileName: " + m_CoLogoFileName + "\n\r";
                variables = variables + "CloudDrive: " + m_CloudDrive + "\n\r";
                variables = variables + "CoDomainName: " + m_CoDomainName + "\n\r";
                variables = variables + "SystemPath: " + m_SystemPath + "\n\r";
                variables = variables + "StartupPath: " + StartupPath + "\n\r";
                variables = variables + "ApplicationPath: " + ecFunction.GetApplicationPath() + "\n\r";
                variables = variables + "IntegratedHelpFile: " + m_IntegratedHelpFile + "\n\r";

                string[] connStrParts = DataConnString.ecToStringArray(';', true, true);
                if (connStrParts != null) if (connStrParts.Length >= 1)
                    {
                        if (connStrParts[0].ToLower().IndexOf("www.") > 0) variables = variables + "ConnString: " + connStrParts[1] + "\n\r";
                        else variables = variables + "ConnString: " + connStrParts[0] + "; " + connStrParts[1] + "\n\r";
                    }

                variables = variables + "ActiveSystemGroupID: " + m_ActiveSystemGroupID + "\n\r";
                variables = variables + "ActiveReportCatalogID: " + m_ReportCatalogID + "\n\r";
                variables = variables + "ActiveReportFileName: " + m_FileName + "\n\r";

                variables = variables + "DBLinkKey: " + m_DBLinkKey + "\n\r";
                variables = variables + "Theme: " + m_Theme;

                return variables;
            }
        }

        /// <summary>
        /// An SQL condition fragment with spaces on both sides so it can be concatenated into a
        /// WHERE clause. ISNULL makes a row with no Status count as 'A', so that row passes the
        /// filter.
        /// </summary>
        public static string StatusNotCancelled
        {
            get { return " ISNULL(Status,'A') NOT IN ('C','I') "; }
        }

        /// <summary>
        /// Starts with line breaks so it can be appended directly after another message.
        /// </summary>
        public static string ErrorMessageOnAccessPermission
        {
            get { return "\n\r" + " \n\r You may not have enough access permission on this module. Please call your T10 administrator for possible solution."; }
        }

        public static string BIRAlphalistValidationFile
        {
            get { return m_BIRAlphalistValidationFile; }
            set { m_BIRAlphalistValidationFile = value; }
        }

        public static string BIRReliefValidationFile
        {
            get { return m_BIRReliefValidationFile; }
            set { m_BIRReliefValidationFile = value; }
        }

        public static string NewsAlert
        {
            get { return m_NewsAlert; }
            set { m_NewsAlert = value; }
        }

        public static string NumberFormat
        {
            get { return m_NumberFormat; }
            set { m_NumberFormat = value; }
        }

        public static string DateFormat
        {
            get { return m_DateFormat; }
            set { m_DateFormat = value; }
        }

        public static string Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public static string NegativeNumbersInParenthesis
        {
            get { return m_NegativeNumbersInParenthesis; }
            set { m_NegativeNumbersInParenthesis = value; }
        }

        public static string AllCAPS
        {
            get { return m_AllCAPS; }
            set { m_AllCAPS = value; }
        }

        public static bool SuppressZero
        {
            get { return m_SuppressZero; }
            set { m_SuppressZero = value; }
        }

        public static string ZeroDisplayValue
        {
            get { return m_ZeroDisplayValue; }
            set { m_ZeroDisplayValue = value; }
        }

        public static string EnableHyperlinkPrintButton
        {
            get { return m_EnableHyperlinkPrintButton; }
            set { m_EnableHyperlinkPrintButton = value; }
        }

        public static string FormFlattening
        {
            get { return m_FormFlattening; }
            set { m_FormFlattening = value; }
        }

        public static string FlexTextField
        {
            get { return m_FlexTextField; }
            set { m_FlexTextField = value; }
        }

        public static string FlexDateField
        {
            get { return m_FlexDateField; }
            set { m_FlexDateField = value; }
        }

        public static string FlexNumericField
        {
            get { return m_FlexNumericField; }
            set { m_FlexNumericField = value; }
        }

        public static string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        public static string ReportCatalogID
        {
            get { return m_ReportCatalogID; }
            set { m_ReportCatalogID = value; }
        }

        public static string FileType
        {
            get { return m_FileType; }
            set { m_FileType = value; }
        }

        public static string FileNamePassword
        {
            get { return m_FileNamePassword; }
            set { m_FileNamePassword = value; }
        }

        public static string FileNameDatasource
        {
            get { return m_FileNameDatasource; }
            set { m_FileNameDatasource = value; }
        }

        public static short ConvertExcelReportToPDF
        {
            get { return m_ConvertExcelReportToPDF; }
            set { m_ConvertExcelReportToPDF = value; }
        }

        public static short UseFileTemplate
        {
            get { return m_UseFileTemplate; }
            set { m_UseFileTemplate = value; }
        }

        public static short UseExternalDatasourceTablesOnly
        {
            get { return m_UseExternalDatasourceTablesOnly; }
            set { m_UseExternalDatasourceTablesOnly = value; }
        }

        public static string BusinessIndustryCode
        {
            get { return m_BusinessIndustryCode; }
            set { m_BusinessIndustryCode = value; }
        }

        public static string MailMerge
        {
            get { return m_MailMerge; }
            set { m_MailMerge = value; }
        }

        public static bool ViewReportDatasourceSchema
        {
            get { return m_ViewReportDatasourceSchema; }
            set { m_ViewReportDatasourceSchema = value; }
        }

        public static string Theme
        {
            get { return m_Theme; }
            set { m_Theme = value; }
        }

        public static System.Drawing.Bitmap KeyLockedImage
        {
            get { return m_KeyLockedImage; }
            set { m_KeyLockedImage = value; }
        }

        /// <summary>
        /// The table is held by reference, so changes a caller makes to its rows are seen by every
        /// other caller.
        /// </summary>
        public static DataTable CommandLineDataTable
        {
            get { return m_CommandLineDataTable; }
            set { m_CommandLineDataTable = value; }
        }

        public static string SystemBackgroundImageFile
        {
            get { return m_SystemBackgroundImageFile; }
            set { m_SystemBackgroundImageFile = value; }
        }

        public static string SystemBackgroundImageLayout
        {
            get { return m_SystemBackgroundImageLayout; }
            set { m_SystemBackgroundImageLayout = value; }
        }

        public static System.Drawing.Image SystemBackgroundImage
        {
            get { return m_SystemBackgroundImage; }
            set { m_SystemBackgroundImage = value; }
        }

        /// <summary>
        /// Returns "0" when the stored text is empty or converts to zero or less through
        /// ecToNumber&lt;int&gt;. Otherwise it returns the stored text unchanged. For example, "25"
        /// gives "25", while "-3" and "" both give "0".
        /// </summary>
        public static string FetchN
        {
            get
            {
                if (m_FetchN.ecToNumber<int>() <= 0 || m_FetchN.Length == 0) return "0"; else return m_FetchN;
            }
            set { m_FetchN = value; }
        }

        /// <summary>
        /// Applies the same rule as FetchN: empty or non-positive text reads back as "0".
        /// </summary>
        public static string OffsetN
        {
            get { if (m_OffsetN.ecToNumber<int>() <= 0 || m_OffsetN.Length == 0) return "0"; else return m_OffsetN; }
            set { m_OffsetN = value; }
        }

        public static string OrderBy
        {
            get { return m_OrderBy; }
            set { m_OrderBy = value; }
        }

        public static string DateFr
        {
            get { return m_DateFr; }
            set { m_DateFr = value; }
        }

        public static string DateTo
        {
            get { return m_DateTo; }
            set { m_DateTo = value; }
        }

        public static int PrinterNumberOfCopies
        {
            get { return m_PrinterNumberOfCopies; }
            set { m_PrinterNumberOfCopies = value; }
        }

        public static int PrinterStartingPage
        {
            get { return m_PrinterStartingPage; }
            set { m_PrinterStartingPage = value; }
        }

        public static int PrinterEndingPage
        {
            get { return m_PrinterEndingPage; }
            set { m_PrinterEndingPage = value; }
        }

        public static string PrinterName
        {
            get { return m_PrinterName; }
            set { m_PrinterName = value; }
        }

        public static bool PrintToPrinter
        {
            get { return m_PrintToPrinter; }
            set { m_PrintToPrinter = value; }
        }

        public static bool ShowGlobalSettings
        {
            get { return m_ShowGlobalSettings; }
            set { m_ShowGlobalSettings = value; }
        }

        /// <summary>
        /// AlwaysReadOnly overrides the stored flag. Setting ReadOnly to false while AlwaysReadOnly
        /// is true has no visible effect, but the stored false is returned once AlwaysReadOnly is
        /// cleared.
        /// </summary>
        public static bool ReadOnly
        {
            get
            {
                if (m_AlwaysReadOnly) return true; else return m_ReadOnly;
            }
            set { m_ReadOnly = value; }
        }

        public static bool AlwaysReadOnly
        {
            get { return m_AlwaysReadOnly; }
            set { m_AlwaysReadOnly = value; }
        }

        public static string ErrorLevelAlert
        {
            get { return m_ErrorLevelAlert; }
            set { m_ErrorLevelAlert = value; }
        }

        /// <summary>
        /// True only for the exact, case-sensitive text "High". "high" or "HIGH" gives false.
        /// </summary>
        public static bool IsErrorLevelHigh
        {
            get { if (m_ErrorLevelAlert == "High") return true; else return false; }
        }

        public static string[,] SelectedCellValues
        {
            get { return m_SelectedCellValues; }
            set { m_SelectedCellValues = value; }
        }

        public static string BulkCopy
        {
            get { return m_BulkCopy; }
            set { m_BulkCopy = value; }
        }

        public static char CopyPasteDelimiter
        {
            get { return m_CopyPasteDelimiter; }
            set { m_CopyPasteDelimiter = value; }
        }

        public static bool CustomLock
        {
            get { return m_CustomLock; }
            set { m_CustomLock = value; }
        }

        public static string CoPhoneNo
        {
            get { return m_CoPhoneNo; }
            set { m_CoPhoneNo = value; }
        }

        public static string CoEmailAdd
        {
            get { return m_CoEmailAdd; }
            set { m_CoEmailAdd = value; }
        }

        public static string CoWebsiteAdd
        {
            get { return m_CoWebsiteAdd; }
            set { m_CoWebsiteAdd = value; }
        }

        public static bool ExcelRowInsertAtTheBeginning
        {
            get { return m_ExcelRowInsertAtTheBeginning; }
            set { m_ExcelRowInsertAtTheBeginning = value; }
        }

        public static bool ExcelFillRowFromTheTop
        {
            get { return m_ExcelRowFromTheTop; }
            set { m_ExcelRowFromTheTop = value; }
        }

        public static bool ExcelDeleteExcessRowFromTheTop
        {
            get { return m_ExcelDeleteExcessRowFromTheTop; }
            set { m_ExcelDeleteExcessRowFromTheTop = value; }
        }

        public static bool ExcelDeleteExcessRowFromTheBottom
        {
            get { return m_ExcelDeleteExcessRowFromTheBottom; }
            set { m_ExcelDeleteExcessRowFromTheBottom = value; }
        }

        public static bool ShowPdfInFlexReport
        {
            get { return m_ShowPdfInFlexReport; }
            set { m_ShowPdfInFlexReport = value; }
        }

        public static bool AppendRecordNotFound
        {
            get { return m_AppendRecordNotFound; }
            set { m_AppendRecordNotFound = value; }
        }

        public static bool AppendTableNotFound
        {
            get { return m_AppendTableNotFound; }
            set { m_AppendTableNotFound = value; }
        }

        public static DataTable CentralMenuDataTable
        {
            get { return m_CentralMenuDataTable; }
            set { m_CentralMenuDataTable = value; }
        }

        public static DataTable FavouriteMenuDataTable
        {
            get { return m_FavouriteMenuDataTable; }
            set { m_FavouriteMenuDataTable = value; }
        }

        public static string DirectoryCurrentPath
        {
            get { return m_DirectoryCurrentPath; }
            set { m_DirectoryCurrentPath = value; }
        }

        public static string HelpSourceType
        {
            get { return m_HelpSourceType; }
            set { m_HelpSourceType = value; }
        }

        public static DataTable ReportFilesDataTable
        {
            get { return m_ReportFilesDataTable; }
            set { m_ReportFilesDataTable = value; }
        }

        public static string ReportID
        {
            get { return m_ReportID; }
            set { m_ReportID = value; }
        }

        public static string EmpID
        {
            get { return m_EmpID; }
            set { m_EmpID = value; }
        }

        public static bool ShowExcelInsideT10Panel
        {
            get { return false; }
            set { m_ShowExcelInsideT10Panel = value; }
        }

        public static bool UpdatingViaCode
        {
            get { return m_UpdatingViaCode; }
            set { m_UpdatingViaCode = value; }
        }

        public static string Folder
        {
            get { return m_Folder; }
            set { m_Folder = value; }
        }

        public static string DirectionAfterEnum
        {
            get { return m_DirectionAfterEnum; }
            set { m_DirectionAfterEnum = value; }
        }

        public static bool ShowGridRowNumber
        {
            get { return m_ShowGridRowNumber; }
            set { m_ShowGridRowNumber = value; }
        }

        public static bool LoadGridLayout
        {
            get { return m_LoadGridLayout; }
            set { m_LoadGridLayout = value; }
        }

        public static bool IncludeAuditTrailedColumns
        {
            get { return m_IncludeAuditTrailedColumns; }
            set { m_IncludeAuditTrailedColumns = value; }
        }

        public static bool IncludeHiddenColumns
        {
            get { return m_IncludeHiddenColumns; }
            set { m_IncludeHiddenColumns = value; }
        }

        public static string ExportExcelSetting
        {
            get { return m_ExportExcelSetting; }
            set { m_ExportExcelSetting = value; }
        }

        public static bool ShowParentChildGridCaption
        {
            get { return m_ShowParentChildGridCaption; }
            set { m_ShowParentChildGridCaption = value; }
        }

        public static bool TableLookupValidation
        {
            get { return m_TableLookupValidation; }
            set { m_TableLookupValidation = value; }
        }

        public static bool AlwaysShowColumnFilterBar
        {
            get { return m_AlwaysShowColumnFilterBar; }
            set { m_AlwaysShowColumnFilterBar = value; }
        }

        public static bool AlwaysShowColumnFooter
        {
            get { return m_AlwaysShowColumnFooter; }
            set { m_AlwaysShowColumnFooter = value; }
        }

        public static bool ConvertToExcelTable
        {
            get { return m_ConvertToExcelTable; }
            set { m_ConvertToExcelTable = value; }
        }

        public static bool ExportAllRecordsToExcel
        {
            get { return m_ExportAllRecordsToExcel; }
            set { m_ExportAllRecordsToExcel = value; }
        }

        public static string RecomputeFormulaEnum
        {
            get { return m_RecomputeFormulaEnum; }
            set { m_RecomputeFormulaEnum = value; }
        }

        public static DataTable NumberFormatEnum
        {
            get { return m_NumberFormatEnum; }
            set { m_NumberFormatEnum = value; }
        }

        public static bool DTSCompletedSuccessfully
        {
            get { return m_DTSCompletedSuccessfully; }
            set { m_DTSCompletedSuccessfully = value; }
        }

        public static string DBLinkKeyConstraintOverruled
        {
            get { return m_DBLinkKeyConstraintOverruled; }
            set { m_DBLinkKeyConstraintOverruled = value; }
        }

        public static string Overruledby
        {
            get { return m_Overruledby; }
            set { m_Overruledby = value; }
        }

        /// <summary>
        /// True only when an overruled key has been recorded and it equals the current DBLinkKey.
        /// If "K1" is recorded and DBLinkKey is "K1", the result is true. Switching DBLinkKey to
        /// "K2" makes it false without clearing the recorded key, and switching back to "K1" makes
        /// it true again.
        /// </summary>
        public static bool ConstraintOverruled
        {
            get { if (DBLinkKeyConstraintOverruled.Length == 0 || DBLinkKeyConstraintOverruled != DBLinkKey) return false; else return true; }
        }

        public static string HelpDBLinkKey
        {
            get { return m_HelpDBLinkKey; }
            set { m_HelpDBLinkKey = value; }
        }

        public static bool CopyPasteDelimiterHiden
        {
            get { return m_CopyPasteDelimiterHiden; }
            set { m_CopyPasteDelimiterHiden = value; }
        }

        public static bool ContinueUpdateOnError
        {
            get { return m_ContinueUpdateOnError; }
            set { m_ContinueUpdateOnError = value; }
        }

        /// <summary>
        /// A plain counter with no bounds or reset of its own. Callers increment it and clear it
        /// themselves.
        /// </summary>
        public static int ConcurrencyViolationCounter
        {
            get { return m_ConcurrencyViolationCounter; }
            set { m_ConcurrencyViolationCounter = value; }
        }

        public static bool SuppressErrorAlert
        {
            get { return m_SuppressErrorAlert; }
            set { m_SuppressErrorAlert = value; }
        }

        public static string ExcelCellValueEncloseInParenthesis
        {
            get { return m_ExcelCellValueEncloseInParenthesis; }
            set { m_ExcelCellValueEncloseInParenthesis = value; }
        }

        /// <summary>
        /// Replaces the local-clock value that the field received at type initialization.
        /// </summary>
        public static DateTime CurrentServerDate
        {
            get { return m_CurrentServerDate; }
            set { m_CurrentServerDate = value; }
        }

        /// <summary>
        /// This array and ReplaceWithItem are returned by reference, so callers share and can
        /// modify the same arrays.
        /// </summary>
        public static string[] FindWhatItem
        {
            get { return m_FindWhatItem; }
            set { m_FindWhatItem = value; }
        }

        public static string[] ReplaceWithItem
        {
            get { return m_ReplaceWithItem; }
            set { m_ReplaceWithItem = value; }
        }

        public static string SystemID
        {
            get { return m_SystemID; }
            set { m_SystemID = value; }
        }

        public static bool WorksheetCleanup
        {
            get { return m_WorksheetCleanup; }
            set { m_WorksheetCleanup = value; }
        }

        public static string PreviousSystemGroupID
        {
            get { return m_PreviousSystemGroupID; }
            set { m_PreviousSystemGroupID = value; }
        }

        /// <summary>
        /// A float defaulting to 0, with no range check on assignment.
        /// </summary>
        public static float ScalePercent
        {
            get { return m_ScalePercent; }
            set { m_ScalePercent = value; }
        }

        public static bool LimitedAccess
        {
            get { return m_LimitedAccess; }
            set { m_LimitedAccess = value; }
        }

        public static bool ExcelCellDefaultValueToZero
        {
            get { return m_ExcelCellDefaultValueToZero; }
            set { m_ExcelCellDefaultValueToZero = value; }
        }

        public static string ConnStrDBASE
        {
            get { return m_ConnStrDBASE; }
            set { m_ConnStrDBASE = value; }
        }

        /// <summary>
        /// Maps to m_ConnStrEBIRForms; the property name differs from the field name.
        /// </summary>
        public static string EBIRFormsConnection
        {
            get { return m_ConnStrEBIRForms; }
            set { m_ConnStrEBIRForms = value; }
        }

        public static string ConnStrOLEDB
        {
            get { return m_ConnStrOLEDB; }
            set { m_ConnStrOLEDB = value; }
        }

        public static bool RecomputeFormula
        {
            get { return m_RecomputeFormula; }
            set { m_RecomputeFormula = value; }
        }

        public static string ExcelDestinationFile
        {
            get { return m_ExcelDestinationFile; }
            set { m_ExcelDestinationFile = value; }
        }

        public static string NotificationGroupID
        {
            get { return m_NotificationGroupID; }
            set { m_NotificationGroupID = value; }
        }

        public static string FileMgrGroupID
        {
            get { return m_FileMgrGroupID; }
            set { m_FileMgrGroupID = value; }
        }

        /// <summary>
        /// Negative stored values read back as 0, but the setter keeps them. Fetchxxx follows the
        /// same rule.
        /// </summary>
        public static int Offsetxxx
        {
            get { if (m_Offset > 0) return m_Offset; else return 0; }
            set { m_Offset = value; }
        }

        public static int Fetchxxx
        {
            get { if (m_Fetch > 0) return m_Fetch; else return 0; }
            set { m_Fetch = value; }
        }

        /// <summary>
        /// Unlike Offsetxxx and Fetchxxx, these mail-merge paging values are returned exactly as
        /// stored, negatives included.
        /// </summary>
        public static int MailMergeFetchN
        {
            get { return m_MailMergeFetchN; }
            set { m_MailMergeFetchN = value; }
        }

        public static int MailMergeOffsetN
        {
            get { return m_MailMergeOffsetN; }
            set { m_MailMergeOffsetN = value; }
        }

        public static bool PrimaryKeyAutoNumbering
        {
            get { return m_PrimaryKeyAutoNumbering; }
            set { m_PrimaryKeyAutoNumbering = value; }
        }

        public static string DatabaseName
        {
            get { return m_DatabaseName; }
            set { m_DatabaseName = value; }
        }

        /// <summary>
        /// This property and the three that follow wrap the public m_CopyPaste fields declared
        /// above.
        /// </summary>
        public static int CopyPasteNoOfColumnsToCopy
        {
            get { return m_CopyPasteNoOfColumnsToCopy; }
            set { m_CopyPasteNoOfColumnsToCopy = value; }
        }

        public static int CopyPasteNoOfColumnsToPaste
        {
            get { return m_CopyPasteNoOfColumnsToPaste; }
            set { m_CopyPasteNoOfColumnsToPaste = value; }
        }

        public static string CopyPasteColumnDirection
        {
            get { return m_CopyPasteColumnDirection; }
            set { m_CopyPasteColumnDirection = value; }
        }

        public static bool CopyPasteWithColumnHeader
        {
            get { return m_CopyPasteWithColumnHeader; }
            set { m_CopyPasteWithColumnHeader = value; }
        }

        /// <summary>
        /// Wraps the public m_RowCount field, which callers can also write directly.
        /// </summary>
        public static int RowCount
        {
            get { return m_RowCount; }
            set { m_RowCount = value; }
        }

        /// <summary>
        /// Returns the rounding text as stored, with no check that it names a known mode.
        /// </summary>
        public static string MidpointRounding
        {
            get { return m_MidpointRounding; }
            set { m_MidpointRounding = value; }
        }
    }
}
