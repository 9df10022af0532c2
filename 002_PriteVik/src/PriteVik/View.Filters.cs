using System;
using System.Collections.Generic;
using System.Data;

namespace PriteVik
{
    public partial class View
    {
        /// <summary>Column of the filter grid (dtFiltersLeft) that holds the type of the filtered column.</summary>
        public const string FIELD_TYPE = Utils.FilterColumnLabel;

        /// <summary>GetFiltersView argument that returns the whole filter.</summary>
        public const string FIELD_FILTERS_ALL = "*";

        /// <summary>Tag of a filter cell whose combo stays in edit mode when clicked.</summary>
        public static readonly int TAG_KEEP_EDITING = Resources.IntResolver.Resolve(11196);

        /// <summary>
        /// Builds strFilters, the RowFilter of the view, from the values typed in the filter grid (one row of dtFiltersLeft
        /// per filter, or rowFilterLeft when the filters are docked left). Returns the value typed for the column field,
        /// or the whole filter for FIELD_FILTERS_ALL.
        /// </summary>
        public string GetFiltersView(string field)
        {
            List<string> conditions = new List<string>();
            string fieldValue = string.Empty;
            // When docked left, values come from the single row rowFilterLeft, looked up by each
            // filter's name. Otherwise they come from the filter's own value column.
            bool left = view.BranerexFiltersDock == ConstantsBase.DOCK_PositionLeft && rowFilterLeft != null;
            foreach (DataRow row in dtFiltersLeft.Rows)
            {
                string value = Convert.ToString(left ? rowFilterLeft[Convert.ToString(row[Utils.FilterColumnName])] : row[Utils.FilterColumnValue]).Trim();
                // A blank value adds no condition. A value for which FilterCondition returns null
                // is dropped too.
                if (value.Length == 0)
                    continue;
                string condition = FilterCondition(Convert.ToString(row[Utils.FilterColumnComponent]), value,
                    Convert.ToString(row[Utils.FilterColumnLabel]), Convert.ToInt16(row[Utils.FilterParameterValue]));
                if (condition == null)
                    continue;
                conditions.Add(condition);
                // If several filters share the component, the last non-blank one wins.
                if (Utils.StringEquals(row[Utils.FilterColumnComponent], field))
                    fieldValue = value;
            }
            // For example, conditions "A" and "B" give "A and B", and no conditions give an empty
            // string.
            strFilters = string.Join(" and ", conditions.ToArray());
            return field == FIELD_FILTERS_ALL ? strFilters : fieldValue;
        }

        /// <summary>
        /// A filter value must fit the type of its column; a wrong one is marked on its row of the filter grid.
        /// </summary>
        bool IsValidFilter(int row, string value, string type)
        {
            // A blank value is always valid. Otherwise it must yield a condition as a normal
            // filter of that type. row must be an index into gridFilters.
            bool valid = value.Trim().Length == 0 || FilterCondition(string.Empty, value.Trim(), type, FilterType.Normal) != null;
            gridFilters.Rows[row].ErrorText = valid ? string.Empty : Base.GetIntl(ConstantsBase.Current_filter_is_wrong_fill_);
            return valid;
        }
    }
}
