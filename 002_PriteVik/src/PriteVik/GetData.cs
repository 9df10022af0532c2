using System;

namespace PriteVik
{
    /// <summary>
    /// Class comun de comunicare intre Entry si server 
    /// bazata pe tabele  
    /// </summary>
    public class GetData
    {
        Intf intf;
        Base ob;
        /// <summary>
        /// There are no null checks, so a null _obj only fails on the first forwarded call.
        /// </summary>
        public GetData(Intf _intf, Base _obj)
        {
            intf = _intf;
            ob = _obj;
        }
        #region DataServer_viewTables
        /// <summary>
        /// Adauga inregistrarile dintr-un table calling view 
        /// </summary>
        /// <param name="table_name">table from database</param>
        public void AddTableBrowser(string table_name)
        {
            ob.AddTableView(table_name);
        }
        /// <summary>
        /// Add table to call from webserver
        /// </summary>
        /// <param name="table_name">The parameter is the table name</param>
        /// <param name="parameter">The parameter passed to the editor</param>
        public void AddTableEditor(string table_name, string parameter)
        {
            ob.AddTableEditor(table_name, parameter);
        }
        /// <summary>
        /// Se adauga mai multe table-uri la master-helper
        /// </summary>
        /// <param name="strArray">array de table-uri</param>
        public void AddTables(params string[] strArray)
        {
            // Calling with no arguments passes an empty array, not null.
            ob.AddTables(strArray);
        }
        /// <summary>
        /// This function add table caller to String Start
        /// </summary>
        /// <param name="table_name">The parameter is the table name</param>
        /// <param name="parameter_ss">The parameter is name variable</param>
        public void AddTable(string table_name, string parameter_ss)
        {
            // Without a field type the caller gets "D"; the one-argument overload instead leaves
            // the type to ob.AddTable.
            ob.AddTable(table_name, parameter_ss, "D");
        }
		/// <summary>
        /// This function add table caller to String Start
        /// </summary>
        /// <param name="table_name">The parameter is the table name</param>
        /// <param name="parameter_ss">The parameter is name variable</param>
        /// <param name="fieldType">The type of the parameter</param>
        public void AddTable(string table_name, string parameter_ss, string fieldType)
        {
            ob.AddTable(table_name, parameter_ss, fieldType);
        }
        /// <summary>
        /// This function add table caller to String Start
        /// </summary>
        /// <param name="table_name">The parameter is the table name</param>
        /// <example>
        /// <code>
        /// GetData gd = new GetData(intf, this);
        /// gd.AddTable("contest_evaluari->evaluare");
        /// gd.GetTables();
        /// </code>
        /// </example>
        public void AddTable(string table_name)
        {
            ob.AddTable(table_name);
        }
        /// <summary>
        /// Adauga un serviciu de apelat, la fel ca un table.
        /// </summary>
        /// <param name="table_name">The parameter is the service name</param>
        /// <param name="parameter_ss">The parameter is name variable</param>
        public void AddService(string table_name, string parameter_ss)
        {
            // Services are recorded through the same ob.AddTable call as tables, with the same "D"
            // default field type.
            ob.AddTable(table_name, parameter_ss, "D");
        }
        /// <summary>
        /// Detailes in <see cref="PriteVik.GetData.AddService(string,string)"/>
        /// </summary>
        public void AddService(string table_name, string parameter_ss, string fieldType)
        {
            ob.AddTable(table_name, parameter_ss, fieldType);
        }
        /// <summary>
        /// Detailes in <see cref="PriteVik.GetData.AddService(string,string)"/>
        /// </summary>
        public void AddService(string table_name)
        {
            // No field type is passed, so the type is whatever ob.AddTable(string) applies, not
            // the "D" of the two-argument form.
            ob.AddTable(table_name);
        }

        /// <summary>
        /// Concateneaza un parametru la variabila start
        /// Used into <see cref="PriteVik.GetData.AddTable(string,string)"/>.
        /// </summary>
        /// <param name="parameter_ss">valoarea parametrului</param>
        /// <param name="fieldType">tipul parametrului</param>
        /// <returns>parametrul formatat</returns>
        public string AddParameter(object parameter_ss, string fieldType = "C")
        {
            // The default field type here is "C", while the two-argument AddTable and AddService
            // overloads pass "D"; give the type explicitly when the two must agree.
            return ob.AddParameter(parameter_ss, fieldType);
        }
        /// <summary>
        /// Apeleaza GetTables cu parameter null
        /// </summary>
        public void GetTables()
        {
            GetTables(null);
        }
        /// <summary>
        /// Cere table-urile adaugate de la server.
        /// The objet parameter should be "this", represent the object calee
        /// <example>
        /// <code>
        /// GetData gd = new GetData(intf, this);
        /// gd.AddTable("vnm_ofertefact");
        /// gd.GetTables();
        /// </code>
        /// </example>
        /// </summary>
        /// <param name="_obj">the calling object</param>
        public void GetTables(object _obj)
        {
            // This class always passes true as the second argument; a null _obj comes from the
            // parameterless overload.
            ob.GetTables(_obj, true);
        }

        
        /// <summary>
        /// Executa serviciile adaugate
        /// <example>
        /// <code>
        /// GetData gd = new GetData(intf, ob);
        /// gd.AddService("gen_Orar");
        /// gd.RunServices();
        /// </code>
        /// </example>
        /// </summary>
        public void RunServices()
        {
            RunServices(null);
        }

        /// <summary>
        /// Takes the calling object, as GetTables(object) does; the parameterless overload passes
        /// null.
        /// </summary>
        public void RunServices(object _obj)
        {
            ob.RunServices(_obj, true);
        }
        #endregion
    }
}
