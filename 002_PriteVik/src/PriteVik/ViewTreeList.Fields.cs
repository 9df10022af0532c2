namespace PriteVik
{
    public partial class ViewTreeList
    {
        /// <summary>Column of the access right of a row: a node without Access.FullAccess cannot be added to, changed or deleted.</summary>
        public string BranerexFieldFilterSecurity = Utils.FeatureLevel;

        /// <summary>RowFilter of the editor on the current row: key column, key value.</summary>
        const string BranerexFilterCurrentRow = "{0}='{1}'";

        /// <summary>RowFilter of the editor when no row is current: no row.</summary>
        const string BranerexFilterNoRow = "1 = 0";

        /// <summary>Command that deletes the files of a deleted node, as ViewTree does.</summary>
        const string DELETE_EXT_FROM = "DELETE FROM branerexFiles WHERE psgfiles.document=";
    }
}
