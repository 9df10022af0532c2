/*
 * Static classes of named values shared across PriteVik: column and key names, data type tags,
 * node and editor codes, binding property names, file operations and method names. Most are
 * strings compared against table or server data, and a few are ints or shorts used as codes.
 */
using System;

namespace PriteVik
{
    public static class Constants
    {
        public const string Grid = "Grid";
        public const string Files = "files";
        public const string BranerexFiles = "branerexFiles";

        /// <summary>
        /// Go by the value and not the name: FieldCaption holds "CAPTION" and FilterType holds
        /// "heigthRow".
        /// </summary>
        public const string ColumnName = "COLUMN_NAME";
        public const string FieldCaption = "CAPTION";
        public const string FilterType = "heigthRow";
        public const string SecurityAccessRight = "access_type";

        /// <summary>
        /// NumeType equals branerexTypes.VARCHAR ("str"), TextType equals CLOB ("text"), and
        /// DateType and DateTimeName both equal DATE ("datetime").
        /// </summary>
        public const string NumeType = "str";
        public const string TextType = "text";
        public const string DateType = "datetime";
        public const string DateTimeName = "datetime";

        public const string Document = "document";
        public const string Modul = "modul";
        public const string Categorie = "categorie";
        public const string DataInsert = "DateTime";
        public const string UserIntID = "userid";

        public const string _OK = "ok";
        public const string _ERR = "error";
        public const string YES = "true";
        public const string NOT = "false";
        public const string strSpace = " ";
        public const string Character = "_";
        public const string FilterLike = "like";

        /// <summary>
        /// Each value is its own name, the same as property names such as BranerexFieldKey and
        /// BranerexParentID read from tree views in Base.
        /// </summary>
        public const string BranerexFieldKey = "BranerexFieldKey";
        public const string BranerexFieldDisplay = "BranerexFieldDisplay";
        public const string BranerexCommand = "BranerexCommand";
        public const string BranerexServerTableName = "BranerexServerTableName";
        public const string BranerexParentID = "BranerexParentID";
        public const string BranerexAddChildCaption = "BranerexAddChildCaption";
        public const string BranerexTypeFieldName = "BranerexTypeFieldName";
    }

    /// <summary>
    /// The type tags do not follow the constant names: VARCHAR is "str" while VARCHAR2 is
    /// "varchar", SMALLFLOAT is "real" and FLOAT is "decimal". Intf.StringField and Intf.CharField
    /// repeat VARCHAR and CHAR.
    /// </summary>
    public static class branerexTypes
    {
        public const string CHAR = "char";
        public const string VARCHAR = "str";
        public const string VARCHAR2 = "varchar";
        public const string CLOB = "text";
        public const string INTEGER = "int";
        public const string SMALLINT = "smallint";
        public const string LIST_CODES = "list_codes";
        public const string BMP_FROM_STND = "bmp_from_stnd";
        public const string SERIAL = "serial";
        public const string BIGINT = "bigint";
        public const string SMALLMONEY = "smallmoney";
        public const string MONEY = "money";
        public const string SMALLFLOAT = "real";
        public const string FLOAT = "decimal";
        public const string SMALLDATE = "smalldatetime";
        public const string DATE = "datetime";
    }

    public static class NodeType
    {
        public const int ParentNode = 0;
        public const int ChildNode = 1;
    }

    public static class SaveType
    {
        public const int Field = 0;
        public const int Entity = 1;
    }

    public static class EditorType
    {
        public const int Add = 0;
        public const int Modify = 1;
    }

    /// <summary>
    /// This class shares its name with the Constants.FilterType field but is separate; its values
    /// are shorts 0 to 2.
    /// </summary>
    public static class FilterType
    {
        public const short Normal = 0;
        public const short Min = 1;
        public const short Max = 2;
    }

    public static class MenuData
    {
        public const int NODE_INACTIVE = 0;
        public const int NODE_ACTIVE = 1;
    }

    /// <summary>
    /// NODE_ACTIVE is defined through NodeType.ChildNode, so it is 1 and follows any change to
    /// ChildNode.
    /// </summary>
    public static class TreeData
    {
        public const int NODE_ACTIVE = NodeType.ChildNode;
        public const int NODE_INACTIVE = 21;
    }

    public static class MenuBarTools
    {
        public const int BITMAP_INACTIVE = 19;
    }

    public static class DataTransfer
    {
        /// <summary>
        /// Intf.ProcessTransferResponse resets its direction to this value after an upload answer.
        /// </summary>
        public const int download = 0;
    }

    public static class UnsafeNativeMethods
    {
        /// <summary>
        /// 0x001C is the Win32 WM_ACTIVATEAPP message number.
        /// </summary>
        public const int WM_ACTIVATEAPP = 0x001C;
    }

    public static class Access
    {
        public const string FullAccess = "FullAccess";
        public const string Read = "Read";
    }

    /// <summary>
    /// Field.Access and Command._Access hold the same text, "Access".
    /// </summary>
    public static class Field
    {
        public const string Access = "Access";
    }

    public static class Command
    {
        public const string _Access = "Access";
    }

    /// <summary>
    /// Binding property names: Text of a text box, SelectedValue of a combo box, Checked of a check
    /// box, plus "Value".
    /// </summary>
    public static class BindUI
    {
        public const string Edit = "Text";
        public const string Combo = "SelectedValue";
        public const string Checked = "Checked";
        public const string Data = "Value";
    }

    public static class OperationFile
    {
        public const string Add = "Add";
        public const string Copy = "Copy";
        public const string Paste = "Paste";
        public const string CutPaste = "CutPaste";
        public const string Delete = "Delete";
        public const string RecycleBin = "RecycleBin";
    }

    /// <summary>
    /// Same values as dorledex.UserORGroup. In code inside namespace dorledex, that class is found
    /// first and wins over this one imported by using.
    /// </summary>
    public static class UserORGroup
    {
        public const string Users = "Users";
        public const string Groups = "Groups";
    }

    public static class ModuleType
    {
        public const string VFP = "VFP";
    }

    public static class Defined
    {
        /// <summary>
        /// This value is computed at run time, once, when the class is first used, so it cannot be
        /// a const.
        /// </summary>
        public static readonly string DataDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        /// <summary>
        /// Together with Strings.strImages, which ends in "|", the two form the dialog filter pair
        /// "Images|*.bmp;*.gif;*.jpg;*.jpeg;*.png".
        /// </summary>
        public const string ImgExts = "*.bmp;*.gif;*.jpg;*.jpeg;*.png";
    }

    public static class Strings
    {
        public const string strImages = "Images|";
        public const string strAllExts = "All files";
        public const string strAllFiles = "*.*";
    }

    public static class Res
    {
        public enum branerexResult { BranerexDelete = 1 }
    }

    /// <summary>
    /// Names of server or entry methods, kept as strings so they can be sent or compared as text.
    /// </summary>
    public static class BranerexMethods
    {
        public const string BranerexStart = "BranerexStart";
        public const string BranerexStartInsert = "BranerexStartInsert";
        public const string BranerexView = "BranerexView";
        public const string BranerexLookup = "BranerexLookup";
        public const string BranerexServerRunCommandDev = "BranerexServerRunCommandDev";
        public const string BranerexServerRunCommandBranerexDev = "BranerexServerRunCommandBranerexDev";
    }
}
