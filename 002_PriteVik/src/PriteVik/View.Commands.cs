using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PriteVik
{
    /// <summary>
    /// Summary description for View.
    /// </summary>
    public partial class View : BaseFiles, IContext
    {
        #region Methods

        /// <summary>
        /// Método chamado ao pressionar o botão modificar do editor.
        /// Este método cria uma nova tela, baseada na definição herdada.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnModify_Click(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            // Chama rotina para trazer todos os filhos
            BaseActivate();

            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Refuses to start while the loading panel is shown, aliases are pending, or another
            // command holds bBlockActivity. The flag is set just below and cleared after Modify.
            if (Intf.pLoading.Visible || Intf.aliases.Count > 0 || bBlockActivity)
                return;

            // Desabilita a atividade da interface do container
            bBlockActivity = true;
            // Marca que é uma tela que esta sendo carregada
            PriteVik.Intf.bViewLoading = true;
            // Troca o tipo de tela para Alteração
            view.BranerexEditorType = EditorType.Modify;
            // Chama rotina que pode ser sobrescrita
            Modify();
            // Habilita a atividade da interface do container
            bBlockActivity = false;
        }

        /// <summary>
        /// Método chamado ao pressionar o botão modificar do editor.
        /// Este método cria uma nova tela, baseada na definição herdada.
        /// </summary>
        public virtual void Modify()
        {
            Intf.branerexFirstDate = DateTime.Now;
        }

        /// <summary>
        /// Método chamado ao ser efetuado o filtro e fazer a busca das linhas na grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLookupDatabaseClick(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Without a database lookup, the view is restarted instead of filtered.
            if (!view.BranerexLookupDatabase)
            {
                view.BranerexStart();
                return;
            }

            // Chama rotina que pode ser sobrescrita
            gridFilters.EndEdit();
            LookupInView();
        }

        /// <summary>
        /// Método chamado para efetuar a busca das linhas na grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLookupInViewClick(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Chama rotina que pode ser sobrescrita
            gridFilters.EndEdit();
            // The pending cell edit in the filter grid is committed just above, so LookupInView
            // sees the typed value.
            LookupInView();
        }

        /// <summary>
        /// Método chamado para visualizar o documento da tela.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnViewDocumentClick(object sender, EventArgs e)
        {
            Intf.document = view.document;
            Intf.fileName = view.fileName;
            Intf.ViewDocument(Intf.fileName);
        }

        /// <summary>
        /// Método chamado ao ser efetuado o filtro e fazer a busca das linhas na grid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLookupRequested(object sender, EventArgs e)
        {
            // This path skips CheckPendingEdits, the EventsEnabled check and the grid EndEdit.
            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Chama rotina que pode ser sobrescrita
            LookupInView();
        }

        /// <summary>
        /// Método chamado para ser efetuado as limpezas e atualizações necessárias 
        /// aos objetos existentes para start da pesquisa.
        /// </summary>
        public virtual void LookupInView()
        {
        }

        /// <summary>
        /// Método chamado ao pressionar o botão de insert de valores no editor.
        /// Este método cria uma nova tela, baseada na definição herdada.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddViewRowClick(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Chama rotina para trazer todos os filhos
            BaseActivate();

            // Same guard as btnModify_Click. The new row comes from BranerexTableList.NewRow and
            // is not yet added to the table.
            if (Intf.pLoading.Visible || Intf.aliases.Count > 0 || bBlockActivity)
                return;

            // Desabilita a atividade da interface do container
            bBlockActivity = true;
            // Marca que é uma tela que esta sendo carregada
            PriteVik.Intf.bViewLoading = true;
            // Troca o tipo de tela para Inclusão
            view.BranerexEditorType = EditorType.Add;
            // Chama rotina que pode ser sobrescrita
            AddViewRow(view.BranerexTableList.NewRow(), new List<string>());
            // Habilita a atividade da interface do container
            bBlockActivity = false;
        }

        /// <summary>
        /// Método chamado ao pressionar o botão de insert de valores no editor.
        /// Este método cria uma nova tela, baseada na definição herdada.
        /// </summary>
        /// <param name="newRow"></param>
        /// <param name="othersRows"></param>
        public virtual void AddViewRow(DataRow newRow, List<string> othersRows)
        {
            // Rows returned by the delegate are appended to othersRows. With no delegate, the list
            // is left as passed.
            if (addViewRow != null)
                othersRows.AddRange(addViewRow());
        }

        /// <summary>
        /// Método chamado ao pressionar o botão inclusão de root do editor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddRootClick(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Chama rotina para trazer todos os filhos
            BaseActivate();

            if (Intf.pLoading.Visible || Intf.aliases.Count > 0 || bBlockActivity)
                return;

            // Desabilita a atividade da interface do container
            bBlockActivity = true;
            // Marca que é uma tela que esta sendo carregada
            PriteVik.Intf.bViewLoading = true;
            // Troca o tipo de tela para Inclusão
            view.BranerexEditorType = EditorType.Add;
            // Chama rotina que pode ser sobrescrita
            AddRoot();
            // Habilita a atividade da interface do container
            bBlockActivity = false;
        }

        /// <summary>
        /// Método chamado ao pressionar o botão inclusão de root do editor.
        /// </summary>
        public virtual void AddRoot()
        {
        }

        /// <summary>
        /// Método chamado ao pressionar o botão de inclusão de parent do editor.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddParentClick(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            // Chama rotina para trazer todos os filhos
            BaseActivate();

            // Here BaseActivate runs before the not-null validation, the reverse of the modify and
            // add-row handlers.
            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            if (Intf.pLoading.Visible || Intf.aliases.Count > 0 || bBlockActivity)
                return;

            // Desabilita a atividade da interface do container
            bBlockActivity = true;
            // Marca que é uma tela que esta sendo carregada
            PriteVik.Intf.bViewLoading = true;
            // Troca o tipo de tela para Inclusão
            view.BranerexEditorType = EditorType.Add;
            // Chama rotina que pode ser sobrescrita
            AddParent();
            // Habilita a atividade da interface do container
            bBlockActivity = false;
        }

        /// <summary>
        /// Método chamado ao pressionar o botão de inclusão de parent do editor.
        /// </summary>
        public virtual void AddParent()
        {
        }

        /// <summary>
        /// Método chamado ao pressionar o botão inclusão de uma view usando uma tela específica.
        /// </summary>
        /// <param name="_fileName"></param>
        /// <param name="rowInsert"></param>
        /// <param name="serverTableName"></param>
        public void InsertView(string _fileName, DataRow rowInsert, string serverTableName)
        {
            //* Carega o arquivo dll da classe específica para a edição do objeto *//
            var filePath = PriteVik.Intf.ApplicationStartupPath + "\\" + _fileName;
            // The path is built from the application startup folder plus the given file name.
            var assembly = System.Reflection.Assembly.LoadFrom(filePath);
            object[] classObject = null;

            foreach (var t in assembly.GetTypes())
            {
                // Only attributes declared directly on the type count, because inherit is false.
                classObject = t.GetCustomAttributes(typeof(EditorClassAttribute), false);
                if (classObject.Length > 0)
                {
                    // The editor class needs a constructor taking the view as its single argument.
                    var controlObject = Activator.CreateInstance(t, new object[] { view });
                    // GetMethod looks up a public method by name. Overloads of that name make it
                    // throw.
                    var method = t.GetMethod(BranerexMethods.BranerexStartInsert);
                    if (method != null)
                        method.Invoke(controlObject, new object[] { rowInsert, serverTableName });
                    else
                        throw new Exception(string.Format("O método Editor.{0} não foi encontrado!", BranerexMethods.BranerexStartInsert));
                    // Only the first editor class found is used. If none is found, nothing
                    // happens.
                    break;
                }
            }
        }


        /// <summary>
        /// Método chamado ao pressionar o botão de insert no editor válido apenas para tabelas de estrutura.
        /// Este método cria uma nova tela, baseada na definição herdada.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddChildClick(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            // Chama rotina para trazer todos os filhos
            BaseActivate();

            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Unlike the other add commands, this one does not set Intf.bViewLoading.
            if (Intf.pLoading.Visible || Intf.aliases.Count > 0 || bBlockActivity)
                return;

            // Desabilita a atividade da interface do container
            bBlockActivity = true;
            // Troca o tipo de tela para Inclusão
            view.BranerexEditorType = EditorType.Add;
            // Chama rotina que pode ser sobrescrita
            AddChild();
            // Habilita a atividade da interface do container
            bBlockActivity = false;
        }

        /// <summary>
        /// Método chamado ao pressionar o botão de insert no editor válido apenas para tabelas de estrutura.
        /// </summary>
        public virtual void AddChild()
        {
        }

        /// <summary>
        /// Método chamado ao pressionar o botão excluir de todas as telas que tem grids.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnDelete_Click(object sender, EventArgs e)
        {
            CheckPendingEdits();
            if (!EventsEnabled)
                return;

            // Chama rotina para trazer todos os filhos
            BaseActivate();

            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // Delete checks neither bBlockActivity nor sets it, unlike the add and modify
            // commands.
            if (Intf.pLoading.Visible || Intf.aliases.Count > 0)
                return;

            // Chama rotina que pode ser sobrescrita
            DeleteViewRow(new List<string>());
        }

        /// <summary>
        /// Método chamado ao pressionar o botão excluir do editor.
        /// </summary>
        /// <param name="othersRows"></param>
        public virtual void DeleteViewRow(List<string> othersRows)
        {
            if (deleteViewRow != null)
                othersRows.AddRange(deleteViewRow());
        }

        /// <summary>
        /// Método chamado ao pressionar o botão de ativar filtros da tela.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnToggleFiltersClick(object sender, EventArgs e)
        {
            if (!ValidNotNullControls(scEditor.Panel2))
                return;

            // A collapsed Panel1 means the filters are hidden, so this branch shows them.
            if (scFilter.Panel1Collapsed) //* Mostrar Filtros
            {
                btnFilter.Text = "« " + Base.GetIntl(ConstantsBase.Hide_filters__settings, btnFilter.Text) + "« ";

                // atualiza a visualização do número de filtros ativos
                if (view.BranerexFiltersDock == 0)
                {
                    foreach (DataGridViewRow enumFilterRow in gridFilters.Rows)
                    {
                        if (enumFilterRow.Cells[0].Value.ToString().ToLower() == "true")
                        {
                            gridFilters.CurrentCell = enumFilterRow.Cells[1];
                            enumFilterRow.Cells[1].Selected = true;
                            break;
                        }
                    }
                }
                // Chama rotina que pode ser sobrescrita
                if (view.BranerexFiltersDock == 0)
                {
                    if (gridFilters.Columns.Count > 0)
                        if (gridFilters.Rows.Count > 0)
                        {
                            gridFilters.CurrentCell = gridFilters.Rows[0].Cells[0];
                            gridFilters.Rows[0].Cells[1].Selected = true;
                        }
                }

                // The panel is expanded only after the current cell is set.
                scFilter.Panel1Collapsed = false;
            }
            else //* Esconder Filtros
            {
                btnFilter.Text = "« " + Base.GetIntl(ConstantsBase.Show_filters__settings, btnFilter.Text) + "« ";
                scFilter.Panel1Collapsed = true;
            }
            scFilter.Refresh();
        }

        #endregion

        #region PriteVik

        /// <summary>
        /// Cria o gride de dicionario de dados da tela de edição para o usuário entrar
        /// com filtros de procura para alterar na tela de edição
        /// </summary>
        public string GetFiltersDatabase()
        {
            // With no view, there is no filter.
            if (view == null)
                return string.Empty;

            string strFilters = string.Empty;
            // A hidden view builds its filters from cbFiltersParametersView. Each entry holds the
            // field name, the filter text, the operator label and the filter type, in that order.
            if (!view.Visible)
            {
                foreach (KeyValuePair<string, Object[]> enumFilter in view.cbFiltersParametersView)
                {

                    string fieldName = enumFilter.Value[0].ToString();
                    string txtFilter = enumFilter.Value[1].ToString();
                    string cbFilter = enumFilter.Value[2].ToString();
                    short txtFilterType = Convert.ToInt16(enumFilter.Value[3]);

                    // The separator is added before the case runs, even when the case adds
                    // nothing. The regex at the end removes the resulting empty " and " runs.
                    if (!string.IsNullOrEmpty(strFilters))
                        strFilters += " and ";

                    string comparison = " = ";
                    switch (cbFilter.ToLower())
                    {
                        case "alteração":
                        case "true":
                            {
                                // Quotes are doubled, but no wildcards are added, so the value
                                // matches as written. The field name is inserted unchanged.
                                strFilters += string.Format(" {0} like '{1}' ", fieldName, txtFilter.Replace("'", "''"));
                            }
                            break;

                        case "maior":
                            {
                                // The comparison stays " = " unless the type is Min, giving a
                                // strict ">", or Max, giving a strict "<".
                                if (txtFilterType == FilterType.Min)
                                    comparison = ">";
                                if (txtFilterType == FilterType.Max)
                                    comparison = "<";
                                // Dots become slashes before parsing with the application culture,
                                // so dd.MM.yyyy reads as dd/MM/yyyy. The time part is dropped and
                                // the date is written as yyyyMMdd.
                                DateTime dtModified = Convert.ToDateTime(txtFilter.Replace('.', '/'), Base.branerexIntf.branerexCultureInfo);
                                DateTime dtAux = new DateTime(dtModified.Year, dtModified.Month, dtModified.Day);
                                string strHourDateModified = dtAux.ToString("yyyyMMdd");
                                strFilters += string.Format(System.Globalization.CultureInfo.InvariantCulture,
                                    " {1} " + comparison + " '{0}' ", strHourDateModified, fieldName);
                            }
                            break;

                        case "igual":
                        case "=":
                            {
                                // Only True or Sim (emitted as 1) and False or Não (emitted as 0)
                                // add a condition. Any other text adds nothing.
                                if (Utils.StringEquals(txtFilter, "True") || Utils.StringEquals(txtFilter, "Sim"))
                                    strFilters += string.Format(" {0} = {1} ", fieldName, "1");

                                if (Utils.StringEquals(txtFilter, "False") || Utils.StringEquals(txtFilter, "Não"))
                                    strFilters += string.Format(" {0} = {1} ", fieldName, "0");
                            }
                            break;

                        case "menor":
                        case "<=":
                        case ">=":
                            {
                                if (txtFilterType == FilterType.Min)
                                    comparison = ">";
                                if (txtFilterType == FilterType.Max)
                                    comparison = "<";
                                // Parsed with the application culture and written invariant, so
                                // "1,5" under a comma culture is sent as '1.5'.
                                decimal valueFilter = Convert.ToDecimal(txtFilter, Base.branerexIntf.branerexCultureInfo);
                                strFilters += string.Format(" {1} " + comparison + " '{0}' ", valueFilter.ToString(System.Globalization.CultureInfo.InvariantCulture), fieldName);
                            }
                            break;
                    }
                }
            }
            else
            {
                // A visible view builds its own filters, with dates in yyyyMMdd, and leaves the
                // result in strFilters.
                view.GetFiltersView("yyyyMMdd");
                strFilters = view.strFilters;
            }
            // Strips any run of "and" followed by another "and" or by the end of the string. "a =
            // 1  and  and  b = 2  and " becomes "a = 1  and  b = 2". The result is wrapped in
            // parentheses, and an empty filter stays empty.
            return !string.IsNullOrEmpty(strFilters) ? " ( " + System.Text.RegularExpressions.Regex.Replace(strFilters, @"(\s+and)+(?=\s+and\s|\s*$)", string.Empty) + " ) " : string.Empty;
        }
        #endregion
    }
}
