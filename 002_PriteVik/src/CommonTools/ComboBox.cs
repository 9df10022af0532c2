/*
 * A combo box whose list is a NameObjectCollection of name/object pairs, reached through a typed
 * Items and SelectedItem that hide the base members. Assigning Items also makes the collection the
 * DataSource. Leaving the control may write the bound value back to its source. FloatComboBox is
 * the float variant, shown only under the BRANEREX toolbox filter.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace CommonTools
{
	/// <summary>
	/// Nombre y objeto a quien corresponde.
	/// </summary>
	public class NameObjectComboBox<T> : ComboBox
	{
        /// <summary>
        /// This starts as an empty collection that is not the DataSource; the binding only happens
        /// when Items is assigned.
        /// </summary>
        private NameObjectCollection<T> cnt = new NameObjectCollection<T>();
        public NameObjectComboBox()
        {
            DisplayMember = PriteVik.Resources.StringResolver.Resolve(12259);
            ValueMember = PriteVik.Resources.StringResolver.Resolve(12268);
        }

        public NameObjectCollection<T> Items
        {
            get { return cnt; }
            set { cnt = value; DataSource = cnt; }
        }

        public new NameObject<T> SelectedItem
        {
            // The "as" cast returns null when nothing is selected or the entry is not a
            // NameObject<T>.
            get { return base.SelectedItem as NameObject<T>; }
            set { base.SelectedItem = value; }
        }

        protected override void OnLeave(EventArgs e)
        {
            // Depending on the binding count, this pushes one binding's current value to its data
            // source before the base leave handling runs.
            if ((DataBindings.Count > PriteVik.Resources.IntResolver.Resolve(21508) ? 1 : 0) != PriteVik.Resources.IntResolver.Resolve(21512)) DataBindings[PriteVik.Resources.IntResolver.Resolve(21516)].WriteValue();
            base.OnLeave(e);
        }
    }

    /// <summary>
    /// Real y objeto al que corresponde
    /// </summary>
    [ToolboxItemFilter("BRANEREX", ToolboxItemFilterType.Require)]
	public class FloatComboBox : NameObjectComboBox<float>
	{
	}
}
