using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PriteVik
{
    public partial class Lookup
    {
        /// <summary>Check-box column of the lookup grid that marks the rows returned.</summary>
        public const string Selections = "Selectie";

        /// <summary>Type of the empty parameter of the lookup command: passed unquoted, so no filter is sent and the server returns every row.</summary>
        public string BranerexIgnoreFilter = "D";

        /// <summary>Separator between the module's name and the lookup's own text in the caption.</summary>
        public string BranerexPath = @"\";

        /// <summary>
        /// Builds strFilters, the RowFilter of the lookup, from the values typed in its filter grid (dtFilters; the column of each
        /// filter is found by its caption in dtFiltersLookup). A value that does not fit its column gives "False": nothing is looked up.
        /// </summary>
        public void GetFiltersView()
        {
            List<string> conditions = new List<string>();
            foreach (DataRow row in dtFilters.Rows)
            {
                string value = Convert.ToString(row[Utils.FilterColumnValue]).Trim();
                DataRow filter = Utils.TableContains(dtFiltersLookup, ConstantsBase.CAPTION_NAME, Convert.ToString(row[Utils.FilterColumnName]));
                // Blank values, and captions with no filter definition, add no condition.
                if (value.Length == 0 || filter == null)
                    continue;
                // filterIndexColumn must hold an integer; Convert.ToInt16 throws on anything else.
                string condition = FilterCondition(Convert.ToString(filter[ConstantsBase.COL_NAME]), value,
                    Convert.ToString(row["filterDefault"]), Convert.ToInt16(row["filterIndexColumn"]));
                if (condition == null)
                {
                    MessageBox.Show(Base.GetIntl(ConstantsBase.Current_filter_is_wrong_fill_), Base.GetIntl(ConstantsBase.Attention_));
                    strFilters = "False";
                    // Conditions gathered so far are dropped, and the lookup gets "False".
                    return;
                }
                conditions.Add(condition);
            }
            // Example: conditions c1 and c2 give "c1 and c2". None give an empty string, which
            // filters nothing out.
            strFilters = string.Join(" and ", conditions.ToArray());
        }

        /// <summary>Its callers only create and run a lookup: it shows itself when it starts, before its rows come.</summary>
        public override void BranerexStart()
        {
            base.BranerexStart();
            Show();
        }
    }
}
