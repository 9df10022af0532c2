/*
 * Holds the program's shared constant values in one class. A long run of static int fields takes
 * its values at type initialization from Resources.IntResolver.Resolve. Below them sit
 * compile-time const strings, chars and ints, plus two separator arrays. The int fields are
 * computed at run time, so readers see whatever Resolve returned when the type was first
 * initialized. The const members are copied into each calling assembly when it is compiled. No
 * member's value is computed from another member, so the groups can be read in any order.
 */
using System;
using System.Windows.Forms;

namespace PriteVik
{
    /// <summary>
    /// Members are reached through the class name. The class is neither static nor sealed, so it
    /// can also be created with new or derived from, and a derived class reaches every member here
    /// the same way. The static int initializers run once, in declaration order, during type
    /// initialization. If any Resolve call throws, the first access to the class raises a
    /// TypeInitializationException, and the type stays unusable for the rest of the application
    /// domain. The arguments passed to Resolve rise in steps of four, from 33768 for English to
    /// 34440 for Cols_CobP_Code.
    /// </summary>
    public class ConstantsBase
    {

        /// <summary>
        /// English
        /// </summary>
        public static int English = Resources.IntResolver.Resolve(33768);
        /// <summary>
        /// Romana
        /// </summary>
        public static int Romanian = Resources.IntResolver.Resolve(33772);
        /// <summary>
        /// Franceza
        /// </summary>
        public static int French = Resources.IntResolver.Resolve(33776);
        /// <summary>
        /// Germana
        /// </summary>
        public static int German = Resources.IntResolver.Resolve(33780);

        /// Interface_properties
        /// </summary>
        public static int Interface_properties = Resources.IntResolver.Resolve(33784);

        /// Base_color
        /// </summary>
        public static int Base_color = Resources.IntResolver.Resolve(33788);

        /// Base_font
        /// </summary>
        public static int Base_font = Resources.IntResolver.Resolve(33792);


        // Menu

        /// Close
        /// </summary>
        public static int Close = Resources.IntResolver.Resolve(33796);

        /// Open
        /// </summary>
        public static int Open = Resources.IntResolver.Resolve(33800);

        /// System
        /// </summary>
        public static int System = Resources.IntResolver.Resolve(33804);

        /// Help
        /// </summary>
        public static int Help = Resources.IntResolver.Resolve(33808);

        /// Edit
        /// </summary>
        public static int Edit = Resources.IntResolver.Resolve(33812);

        /// About
        /// </summary>
        public static int About = Resources.IntResolver.Resolve(33816);

        /// Exit
        /// </summary>
        public static int Exit = Resources.IntResolver.Resolve(33820);

        /// Get_more_colors
        /// </summary>
        public static int Get_more_colors = Resources.IntResolver.Resolve(33824);

        /// Get_font
        /// </summary>
        public static int Get_font = Resources.IntResolver.Resolve(33828);

        /// Select_language
        /// </summary>
        public static int Select_language = Resources.IntResolver.Resolve(33832);

        /// Admin
        /// </summary>
        public static int Admin = Resources.IntResolver.Resolve(33836);

        /// __Copy
        /// </summary>
        public static int __Copy = Resources.IntResolver.Resolve(33840);

        /// Cut
        /// </summary>
        public static int Cut = Resources.IntResolver.Resolve(33844);

        /// __Paste
        /// </summary>
        public static int __Paste = Resources.IntResolver.Resolve(33848);

        /// Registered_to_
        /// </summary>
        public static int Registered_to_ = Resources.IntResolver.Resolve(33852);

        /// Current_user_name_
        /// </summary>
        public static int Current_user_name_ = Resources.IntResolver.Resolve(33856);

        /// Copyright_
        /// </summary>
        public static int Copyright_ = Resources.IntResolver.Resolve(33860);

        /// Support_website_
        /// </summary>
        public static int Support_website_ = Resources.IntResolver.Resolve(33864);

        /// Support_email_
        /// </summary>
        public static int Support_email_ = Resources.IntResolver.Resolve(33868);

        /// Date
        /// </summary>
        public static int Date = Resources.IntResolver.Resolve(33872);

        /// Ok
        /// </summary>
        public static int Ok = Resources.IntResolver.Resolve(33876);

        /// Cancel
        /// </summary>
        public static int Cancel = Resources.IntResolver.Resolve(33880);

        /// WebView___HTML_Help
        /// </summary>
        public static int WebView___HTML_Help = Resources.IntResolver.Resolve(33884);

        // Common Parteners

        /// Add_new
        /// </summary>
        public static int Add_new = Resources.IntResolver.Resolve(33888);

        /// Select___Close
        /// </summary>
        public static int Select___Close = Resources.IntResolver.Resolve(33892);

        /// Supplier
        /// </summary>
        public static int Supplier = Resources.IntResolver.Resolve(33896);

        /// Suppliers
        /// </summary>
        public static int Suppliers = Resources.IntResolver.Resolve(33900);

        /// Address
        /// </summary>
        public static int Address = Resources.IntResolver.Resolve(33904);

        /// Phone_numbers
        /// </summary>
        public static int Phone_numbers = Resources.IntResolver.Resolve(33908);

        /// Contact
        /// </summary>
        public static int Contact = Resources.IntResolver.Resolve(33912);

        /// Fiscal_ID
        /// </summary>
        public static int Fiscal_ID = Resources.IntResolver.Resolve(33916);

        /// Email
        /// </summary>
        public static int Email = Resources.IntResolver.Resolve(33920);

        /// WEB_Address
        /// </summary>
        public static int WEB_Address = Resources.IntResolver.Resolve(33924);

        // reportWindow

        /// Reports
        /// </summary>
        public static int Reports = Resources.IntResolver.Resolve(33928);

        /// Description
        /// </summary>
        public static int Description = Resources.IntResolver.Resolve(33932);

        /// Reports_in_use
        /// </summary>
        public static int Reports_in_use = Resources.IntResolver.Resolve(33936);

        /// Report
        /// </summary>
        public static int Report = Resources.IntResolver.Resolve(33940);

        /// Status
        /// </summary>
        public static int Status = Resources.IntResolver.Resolve(33944);

        /// Start_at
        /// </summary>
        public static int Start_at = Resources.IntResolver.Resolve(33948);

        /// Finished
        /// </summary>
        public static int Finished = Resources.IntResolver.Resolve(33952);

        /// Change_password
        /// </summary>
        public static int Change_password = Resources.IntResolver.Resolve(33956);

        /// Old_password
        /// </summary>
        public static int Old_password = Resources.IntResolver.Resolve(33960);

        /// New_password
        /// </summary>
        public static int New_password = Resources.IntResolver.Resolve(33964);

        /// Verify_password
        /// </summary>
        public static int Verify_password = Resources.IntResolver.Resolve(33968);

        /// Reports_management
        /// </summary>
        public static int Reports_management = Resources.IntResolver.Resolve(33972);

        /// Reports_Access_Rights
        /// </summary>
        public static int Reports_Access_Rights = Resources.IntResolver.Resolve(33976);

        /// Complete_user_
        /// </summary>
        public static int Complete_user_ = Resources.IntResolver.Resolve(33980);

        /// Complete_password_
        /// </summary>
        public static int Complete_password_ = Resources.IntResolver.Resolve(33984);

        /// User_alredy_exists_
        /// </summary>
        public static int User_alredy_exists_ = Resources.IntResolver.Resolve(33988);

        /// User_name_should_be_alphanumeric_
        /// </summary>
        public static int User_name_should_be_alphanumeric_ = Resources.IntResolver.Resolve(33992);

        /// Yes
        /// </summary>
        public static int Yes = Resources.IntResolver.Resolve(33996);

        /// No
        /// </summary>
        public static int No = Resources.IntResolver.Resolve(34000);

        /// Windows
        /// </summary>
        public static int Windows = Resources.IntResolver.Resolve(34004);

        /// Cascade
        /// </summary>
        public static int Cascade = Resources.IntResolver.Resolve(34008);

        /// TileH
        /// </summary>
        public static int TileH = Resources.IntResolver.Resolve(34012);

        /// TileV
        /// </summary>
        public static int TileV = Resources.IntResolver.Resolve(34016);

        /// MinimizeAll
        /// </summary>
        public static int MinimizeAll = Resources.IntResolver.Resolve(34020);

        /// MaximizeAll
        /// </summary>
        public static int MaximizeAll = Resources.IntResolver.Resolve(34024);

        /// CloseAll
        /// </summary>
        public static int CloseAll = Resources.IntResolver.Resolve(34028);

        /// MenuHorizontal
        /// </summary>
        public static int MenuHorizontal = Resources.IntResolver.Resolve(34032);

        /// MenuVertical
        /// </summary>
        public static int MenuVertical = Resources.IntResolver.Resolve(34036);

        /// Value
        /// </summary>
        public static int Value = Resources.IntResolver.Resolve(34040);

        /// Filter
        /// </summary>
        public static int Filter = Resources.IntResolver.Resolve(34044);

        /// Filters
        /// </summary>
        public static int Filters = Resources.IntResolver.Resolve(34048);

        /// Settings
        /// </summary>
        public static int Settings = Resources.IntResolver.Resolve(34052);

        /// Show_filters__settings
        /// </summary>
        public static int Show_filters__settings = Resources.IntResolver.Resolve(34056);

        /// Hide_filters__settings
        /// </summary>
        public static int Hide_filters__settings = Resources.IntResolver.Resolve(34060);

        /// Extension
        /// </summary>
        public static int Extension = Resources.IntResolver.Resolve(34064);

        /// Add
        /// </summary>
        public static int Add = Resources.IntResolver.Resolve(34068);

        /// Modify
        /// </summary>
        public static int Modify = Resources.IntResolver.Resolve(34072);

        /// Delete
        /// </summary>
        public static int Delete = Resources.IntResolver.Resolve(34076);

        /// Add_root
        /// </summary>
        public static int Add_root = Resources.IntResolver.Resolve(34080);

        /// Result
        /// </summary>
        public static int Result = Resources.IntResolver.Resolve(34084);

        /// Order
        /// </summary>
        public static int Order = Resources.IntResolver.Resolve(34088);

        /// View
        /// </summary>
        public static int View = Resources.IntResolver.Resolve(34092);

        /// Lookup
        /// </summary>
        public static int Lookup = Resources.IntResolver.Resolve(34096);

        /// User_management
        /// </summary>
        public static int User_management = Resources.IntResolver.Resolve(34100);

        /// Found__0__records_
        /// </summary>
        public static int Found__0__records_ = Resources.IntResolver.Resolve(34104);

        /// Not_completed_
        /// </summary>
        public static int Not_completed_ = Resources.IntResolver.Resolve(34108);

        /// Current_filter_is_wrong_fill_
        /// </summary>
        public static int Current_filter_is_wrong_fill_ = Resources.IntResolver.Resolve(34112);

        /// Attention_
        /// </summary>
        public static int Attention_ = Resources.IntResolver.Resolve(34116);

        /// Do_you_want_to_delete_
        /// </summary>
        public static int Do_you_want_to_delete_ = Resources.IntResolver.Resolve(34120);

        /// Document_is_used_
        /// </summary>
        public static int Document_is_used_ = Resources.IntResolver.Resolve(34124);

        /// File
        /// </summary>
        public static int File = Resources.IntResolver.Resolve(34128);

        /// Folder
        /// </summary>
        public static int Folder = Resources.IntResolver.Resolve(34132);

        /// Access
        /// </summary>
        public static int Access = Resources.IntResolver.Resolve(34136);

        /// Read
        /// </summary>
        public static int Read = Resources.IntResolver.Resolve(34140);

        /// Write
        /// </summary>
        public static int Write = Resources.IntResolver.Resolve(34144);

        /// Full_access
        /// </summary>
        public static int Full_access = Resources.IntResolver.Resolve(34148);

        /// There_are_required_fields__Do_you_want_to_close_
        /// </summary>
        public static int There_are_required_fields__Do_you_want_to_close_ = Resources.IntResolver.Resolve(34152);

        /// Field_is_required
        /// </summary>
        public static int Field_is_required = Resources.IntResolver.Resolve(34156);

        /// Do_you_want_to_save_
        /// </summary>
        public static int Do_you_want_to_save_ = Resources.IntResolver.Resolve(34160);

        /// Do_you_want_to_cancel_
        /// </summary>
        public static int Do_you_want_to_cancel_ = Resources.IntResolver.Resolve(34164);

        /// Do_you_want_to_close_
        /// </summary>
        public static int Do_you_want_to_close_ = Resources.IntResolver.Resolve(34168);

        /// Must_use_attribute_EditorClass_
        /// </summary>
        public static int Must_use_attribute_EditorClass_ = Resources.IntResolver.Resolve(34172);

        /// You_have_not_completed_context
        /// </summary>
        public static int You_have_not_completed_context = Resources.IntResolver.Resolve(34176);

        /// Column_not_found
        /// </summary>
        public static int Column_not_found = Resources.IntResolver.Resolve(34180);

        /// Table_not_found
        /// </summary>
        public static int Table_not_found = Resources.IntResolver.Resolve(34184);

        /// Do_you_want_to_insert_
        /// </summary>
        public static int Do_you_want_to_insert_ = Resources.IntResolver.Resolve(34188);

        /// The_user_is_already_in_use
        /// </summary>
        public static int The_user_is_already_in_use = Resources.IntResolver.Resolve(34192);

        /// The_group_is_already_in_use
        /// </summary>
        public static int The_group_is_already_in_use = Resources.IntResolver.Resolve(34196);

        /// Do_you_want_to_delete_file_
        /// </summary>
        public static int Do_you_want_to_delete_file_ = Resources.IntResolver.Resolve(34200);

        /// Initial_file
        /// </summary>
        public static int Initial_file = Resources.IntResolver.Resolve(34204);

        /// no_file
        /// </summary>
        public static int no_file = Resources.IntResolver.Resolve(34208);

        /// Document_not_save_on_server__Access_denied_
        /// </summary>
        public static int Document_not_save_on_server__Access_denied_ = Resources.IntResolver.Resolve(34212);

        /// Upload_failed__File_not_exist_
        /// </summary>
        public static int Upload_failed__File_not_exist_ = Resources.IntResolver.Resolve(34216);

        /// Download_failed__File_not_exist_
        /// </summary>
        public static int Download_failed__File_not_exist_ = Resources.IntResolver.Resolve(34220);

        /// Name_of_document_is_mandatory__Do_you_want_to_close_
        /// </summary>
        public static int Name_of_document_is_mandatory__Do_you_want_to_close_ = Resources.IntResolver.Resolve(34224);

        /// Choose_device_
        /// </summary>
        public static int Choose_device_ = Resources.IntResolver.Resolve(34228);

        /// Active
        /// </summary>
        public static int Active = Resources.IntResolver.Resolve(34232);

        /// Version
        /// </summary>
        public static int Version = Resources.IntResolver.Resolve(34236);

        /// Name_must_be_unique_in_same_folder_
        /// </summary>
        public static int Name_must_be_unique_in_same_folder_ = Resources.IntResolver.Resolve(34240);

        /// Number
        /// </summary>
        public static int Number = Resources.IntResolver.Resolve(34244);

        /// Resolved
        /// </summary>
        public static int Resolved = Resources.IntResolver.Resolve(34248);

        /// Error_Details
        /// </summary>
        public static int Error_Details = Resources.IntResolver.Resolve(34252);

        /// Errors
        /// </summary>
        public static int Errors = Resources.IntResolver.Resolve(34256);

        /// Date_add
        /// </summary>
        public static int Date_add = Resources.IntResolver.Resolve(34260);

        /// Date_resolved
        /// </summary>
        public static int Date_resolved = Resources.IntResolver.Resolve(34264);

        /// Name
        /// </summary>
        public static int Name = Resources.IntResolver.Resolve(34268);

        /// File_Size_(MB)
        /// </summary>
        public static int File_Size__MB_ = Resources.IntResolver.Resolve(34272);

        /// Note
        /// </summary>
        public static int Note = Resources.IntResolver.Resolve(34276);

        /// Size
        /// </summary>
        public static int Size = Resources.IntResolver.Resolve(34280);

        /// Content
        /// </summary>
        public static int Content = Resources.IntResolver.Resolve(34284);

        /// Select_a_folder_in_the_list
        /// </summary>
        public static int Select_a_folder_in_the_list = Resources.IntResolver.Resolve(34288);

        /// days_in_the_future
        /// </summary>
        public static int days_in_the_future = Resources.IntResolver.Resolve(34292);

        /// Approved
        /// </summary>
        public static int Approved = Resources.IntResolver.Resolve(34296);

        /// Add_department
        /// </summary>
        public static int Add_department = Resources.IntResolver.Resolve(34300);

        /// Archive
        /// </summary>
        public static int Archive = Resources.IntResolver.Resolve(34304);

        /// Documents_flow
        /// </summary>
        public static int Documents_flow = Resources.IntResolver.Resolve(34308);

        /// Flow
        /// </summary>
        public static int Flow = Resources.IntResolver.Resolve(34312);

        /// Type_document
        /// </summary>
        public static int Type_document = Resources.IntResolver.Resolve(34316);

        /// Inbox
        /// </summary>
        public static int Inbox = Resources.IntResolver.Resolve(34320);

        /// Unsigned
        /// </summary>
        public static int Unsigned = Resources.IntResolver.Resolve(34324);

        /// Rejected
        /// </summary>
        public static int Rejected = Resources.IntResolver.Resolve(34328);

        /// Additional_support
        /// </summary>
        public static int Additional_support = Resources.IntResolver.Resolve(34332);

        /// Signed
        /// </summary>
        public static int Signed = Resources.IntResolver.Resolve(34336);

        /// Save_sign
        /// </summary>
        public static int Save_sign = Resources.IntResolver.Resolve(34340);

        /// Send_back
        /// </summary>
        public static int Send_back = Resources.IntResolver.Resolve(34344);

        /// Completed
        /// </summary>
        public static int Completed = Resources.IntResolver.Resolve(34348);

        /// Templates
        /// </summary>
        public static int Templates = Resources.IntResolver.Resolve(34352);

        /// Category
        /// </summary>
        public static int Category = Resources.IntResolver.Resolve(34356);

        /// Add_flow
        /// </summary>
        public static int Add_flow = Resources.IntResolver.Resolve(34360);

        /// Add_template
        /// </summary>
        public static int Add_template = Resources.IntResolver.Resolve(34364);

        /// Sign
        /// </summary>
        public static int Sign = Resources.IntResolver.Resolve(34368);

        /// Initial_user
        /// </summary>
        public static int Initial_user = Resources.IntResolver.Resolve(34372);

        /// Close_result
        /// </summary>
        public static int Close_result = Resources.IntResolver.Resolve(34376);

        /// Show_result
        /// </summary>
        public static int Show_result = Resources.IntResolver.Resolve(34380);

        /// Show_reminder
        /// </summary>
        public static int Show_reminder = Resources.IntResolver.Resolve(34384);

        /// Close_reminder
        /// </summary>
        public static int Close_reminder = Resources.IntResolver.Resolve(34388);

        /// Show_activity
        /// </summary>
        public static int Show_activity = Resources.IntResolver.Resolve(34392);

        /// Close_activity
        /// </summary>
        public static int Close_activity = Resources.IntResolver.Resolve(34396);

        /// Activity_logs
        /// </summary>
        public static int Activity_logs = Resources.IntResolver.Resolve(34400);

        /// History__Logs
        /// </summary>
        public static int History__Logs = Resources.IntResolver.Resolve(34404);

        /// Invalid_date
        /// </summary>
        public static int Invalid_date = Resources.IntResolver.Resolve(34408);

        /// Set_active_version
        /// </summary>
        public static int Set_active_version = Resources.IntResolver.Resolve(34412);

        /// You_have_blank_fields_user_rights
        /// </summary>
        public static int You_have_blank_fields_user_rights = Resources.IntResolver.Resolve(34416);

        /// You_have_blank_fields_group_rights
        /// </summary>
        public static int You_have_blank_fields_group_rights = Resources.IntResolver.Resolve(34420);

        /// File_is_corrupt_Repeat_scan
        /// </summary>
        public static int File_is_corrupt_Repeat_scan = Resources.IntResolver.Resolve(34424);

        /// <summary>
        /// These four lack the summary text of the fields above but are resolved the same way. They
        /// are the last four calls in the sequence, using the arguments 34428, 34432, 34436 and
        /// 34440.
        /// </summary>
        public static int Data_Not_Saved = Resources.IntResolver.Resolve(34428);
        public static int Server_Busy_Error = Resources.IntResolver.Resolve(34432);
        /// <summary>
        /// Cols_CobL_Code and Cols_CobP_Code differ only in letter case from the string constants
        /// Cols_COBL_CODE and Cols_COBP_CODE further down. C# treats them as separate members:
        /// these two are resolved ints, while the other two are fixed lower-case strings.
        /// </summary>
        public static int Cols_CobL_Code = Resources.IntResolver.Resolve(34436);
        public static int Cols_CobP_Code = Resources.IntResolver.Resolve(34440);

        /// <summary>
        /// Unlike the int fields above, this caption is a literal English string that is not
        /// obtained through Resolve. Every build therefore carries the same text, "Create a new
        /// folder...", with its trailing three dots.
        /// </summary>
        public const string Create_a_new_folder_ = "Create a new folder...";

        /// <summary>
        /// A const string is inlined into every assembly that references it when that assembly is
        /// compiled. A changed value takes effect in another assembly only after that assembly is
        /// rebuilt.
        /// </summary>
        public const string CURRENT = "CURRENT";
        /// <summary>
        /// TREEFILES holds "Files", not the word in its name.
        /// </summary>
        public const string TREEFILES = "Files";
        public const string Like = "like";
        /// <summary>
        /// Composite format pattern with two slots, the second wrapped in single quotes. For
        /// example, string.Format(KeyFilterDataValue, "id", "5") yields id = '5', with one space on
        /// each side of the equals sign.
        /// </summary>
        public const string KeyFilterDataValue = "{0} = '{1}'";

        /// <summary>
        /// Comparisons with these values use ordinal, case-sensitive matching by default in .NET.
        /// So "Int" does not equal Cols_TYPE_int, and "DateTime" does not equal Cols_TYPE_datetime.
        /// </summary>
        public const string Cols_TYPE_bit = "bit";
        public const string Cols_TYPE_tinyint = "tinyint";
        public const string Cols_TYPE_int = "int";
        public const string Cols_TYPE_datetime = "datetime";
        /// <summary>
        /// Cols_TYPE_bit_spr_yes_no begins with the same text as Cols_TYPE_bit. A check that uses
        /// StartsWith(Cols_TYPE_bit) therefore matches both values, while an equality check tells
        /// them apart.
        /// </summary>
        public const string Cols_TYPE_bit_spr_yes_no = "bit_spr_yes_no";
        public const string Cols_COBL_CODE = "cobl_code";
        public const string Cols_COBP_CODE = "cobp_code";

        /// <summary>
        /// In Windows Forms, DockStyle.Top is 1 and DockStyle.Left is 3, so these hold 1 and 3.
        /// Casting an enum member to int is a constant expression, which is why these can be
        /// declared const.
        /// </summary>
        public const int DOCK_PositionTop = (int)DockStyle.Top;
        public const int DOCK_PositionLeft = (int)DockStyle.Left;

        /// <summary>
        /// SPL holds the single character '#'. SPL and SPL2 are public static arrays rather than
        /// constants, so each is one shared object: an element written through either field changes
        /// it for every reader.
        /// </summary>
        public static char[] SPL = { '#' };
        /// <summary>
        /// SPL2 holds four separators: comma, colon, vertical bar, and the control character with
        /// code 1. Passed to string.Split, "a,b:c|d" yields the four parts a, b, c and d.
        /// </summary>
        public static char[] SPL2 = { ',', ':', '|', (char)1 };

        /// <summary>
        /// The values are lower-case words that differ from the member names. For example,
        /// AttachTableTAG holds "categorie" and MD5fileTAG holds "filemd5".
        /// </summary>
        public const string GeneralIDTAG = "document";
        public const string AttachTableTAG = "categorie";
        public const string ModuleidTAG = "modul";
        public const string MD5fileTAG = "filemd5";

        /// <summary>
        /// Several of these share values. CAPTION_NAME and OPERATOR are both "Caption", and
        /// TYPE_NAME and TYPEFILTRU are both "Width", so a comparison against either member of a
        /// pair gives the same result. The values also do not follow the names: TYPE_NAME holds
        /// "Width", LENGTH_NAME holds "DisplayIndex" and ISKEY_NAME holds "Type".
        /// </summary>
        public const string COL_NAME = "Name";
        public const string CAPTION_NAME = "Caption";
        public const string TYPE_NAME = "Width";
        public const string LENGTH_NAME = "DisplayIndex";
        public const string ISKEY_NAME = "Type";
        public const string OPERATOR = "Caption";
        /// <summary>
        /// VALUE is the string "Value". The field Value above is a resolved int whose name differs
        /// only in case.
        /// </summary>
        public const string VALUE = "Value";
        public const string TYPEFILTRU = "Width";
        /// <summary>
        /// These equal typeof(string).FullName and typeof(int).FullName, so they match a Type's
        /// FullName. A nullable int reports a different full name and does not match FieldTypeInt.
        /// </summary>
        public const string FieldTypeString = "System.String";
        public const string FieldTypeInt = "System.Int32";

        /// <summary>
        /// A table name followed by field names, all starting with the branerex prefix.
        /// BranerexFieldState holds "branerexState" and BranerexFieldStatut holds "branerexStatut",
        /// which are two distinct names. BranerexFieldCreator, BranerexFieldCreation and
        /// BranerexFieldCreatedBy are likewise three separate strings.
        /// </summary>
        public const string BranerexTableFileIntl = "BranerexFilesIntl";
        public const string BranerexFieldKey = "branerexKey";
        public const string BranerexFieldBranerexIdP = "branerexIdP";
        public const string BranerexFieldType = "branerexType";
        public const string BranerexFieldState = "branerexState";
        public const string BranerexFieldStatut = "branerexStatut";
        public const string BranerexFieldCreator = "branerexCreator";
        public const string BranerexFieldCreation = "branerexCreation";
        public const string BranerexFieldCreatedBy = "branerexCreatedBy";
        public const string BranerexFieldLanguage = "branerexLanguage";
        public const string NEW_ = "NEW";
        /// <summary>
        /// StringType, TextString and DateString are short lower-case words. DateString holds the
        /// same text as Cols_TYPE_datetime, so either constant matches the same input.
        /// </summary>
        public const string StringType = "str";
        public const string TextString = "text";
        public const string DateString = "datetime";
        /// <summary>
        /// InsertRecord_On_The_Server holds the same value as NUMBER_INT_ZERO at the end of the
        /// class. A comparison with one gives the same result as a comparison with the other.
        /// </summary>
        public const int InsertRecord_On_The_Server = 0;
        public const int ImageIdColookCopy = 2;
        public const int ImageIdUnfolderCopy = 3;

        /// <summary>
        /// Field names in mixed case. BRANEREX_UPLOAD_ID and BRANEREX_UPLOAD_SRC put an underscore
        /// after the prefix, unlike the rest, so "branerexAttachement" would not equal
        /// BRANEREX_UPLOAD_ID in an ordinal comparison.
        /// </summary>
        public const string BRANEREX_ID = "branerexID";
        public const string BRANEREX_PARENT = "branerexParentID";
        public const string BRANEREX_FOLDER_ID = "branerexFolderID";
        public const string BRANEREX_UPLOAD_ID = "branerex_Attachement";
        public const string BRANEREX_UPLOAD_SRC = "branerex_AttachementLong";
        public const string BRANEREX_FILE_NAME = "branerexFileName";

        /// <summary>
        /// These hold plain words. Delete_ is a string, while Delete above is a resolved int, so
        /// the trailing underscore is all that separates the two members; the same holds for the
        /// other names here that end in an underscore.
        /// </summary>
        public const string Command_ = "Command";
        public const string InsertLocal_ = "InsertLocal";
        public const string Update_ = "Update";
        public const string Delete_ = "Delete";
        public const string Upload_ = "Upload";
        public const string WaitResult_ = "SYSTEM_PY_ACTION_4";
        /// <summary>
        /// cmdContent ends with a colon and a space, so appended text follows cleanly. For example,
        /// cmdContent + Upload_ gives "The server did not answer the command: Upload".
        /// </summary>
        public const string cmdContent = "The server did not answer the command: ";
        /// <summary>
        /// cmdUploadCompleto is "ok" and cmdErrorAbrirAquivo is "error", both in lower case. An
        /// ordinal comparison with "OK" or "Error" returns false.
        /// </summary>
        public const string cmdUploadCompleto = "ok";
        public const string cmdErrorAbrirAquivo = "error";
        /// <summary>
        /// loopDelay and loopIncrement are int constants, 500 and 1. nrAPI is the string "2753",
        /// not a number, so comparing it with an int needs a conversion such as int.Parse first.
        /// </summary>
        public const int loopDelay = 500;
        public const int loopIncrement = 1;
        public const string nrAPI = "2753";
        /// <summary>
        /// DBSIA_1 and DBSIA_2 bracket a data source. DBSIA_1 + "x" + DBSIA_2 yields the provider
        /// prefix, then x, then a closing semicolon, giving a string in key=value; form.
        /// </summary>
        public const string DBSIA_1 = "Provider=VFPOLEDB.1;Data Source=";
        public const string DBSIA_2 = ";";
        public const string DB_ = "DB";
        public const string Select__ = "";
        public const string Text_ = "Text";
        /// <summary>
        /// Text_Eq has one format slot between single quotes. For example, string.Format(Text_Eq,
        /// 7) yields iDItem = '7', keeping the mixed-case iDItem exactly as written.
        /// </summary>
        public const string Text_Eq = "iDItem = '{0}'";

        public const string tmpPath = "";
        public const string TypeLookup = "Lookup";
        /// <summary>
        /// The values match the member names, except that TypeViewXtreeList holds "ViewXTreeList"
        /// with a capital T. An ordinal comparison with the member name's spelling therefore fails.
        /// </summary>
        public const string TypeViewTreeListDocument = "ViewTreeListDocument";
        public const string TypeViewXtreeList = "ViewXTreeList";
        /// <summary>
        /// isModuleForm is an int, not a bool, so it is tested against the number 1 rather than
        /// used directly as a condition.
        /// </summary>
        public const int isModuleForm = 1;

        /// <summary>
        /// The first five are char constants, and CHAR_DOTE and POINT are both '.'. CHAR_MINUS,
        /// WHITE_SPACE and the quote members below are one-character strings, so they fit string
        /// concatenation and string overloads rather than char ones.
        /// </summary>
        public const char CHAR_BAR = '/';
        public const char CHAR_COLON = ':';
        public const char CHAR_DOTE = '.';
        public const char POINT = '.';
        public const char COMMA = ',';
        public const string CHAR_MINUS = "-";
        public const string WHITE_SPACE = " ";
        /// <summary>
        /// QUOTATION, DATE_OPEN and DATE_CLOSE all hold a single quote. For example, DATE_OPEN +
        /// "x" + DATE_CLOSE reads 'x'.
        /// </summary>
        public const string QUOTATION = "'";
        public const string DATE_OPEN = "'";
        public const string DATE_CLOSE = "'";
        /// <summary>
        /// NULL_DATE and NULL_MAIUSC are both the four-letter text NULL. This is an ordinary
        /// non-null string, so a check against null does not match it.
        /// </summary>
        public const string NULL_DATE = "NULL";
        public const string NULL_MAIUSC = "NULL";
        /// <summary>
        /// NUMBER_INT_ZERO is a compile-time 0 and equals InsertRecord_On_The_Server above, so both
        /// read as the same number wherever they appear.
        /// </summary>
        public const int NUMBER_INT_ZERO = 0;
    }
}
