/*
 * Sends insert, delete and update commands through Intf, then polls Intf.cmdResult until it leaves
 * the wait state or a time limit runs out. When VerifyCommand reports that the result is no longer
 * waiting, the matching local refresh delegate is invoked on ActiveInterface. Most Start* methods
 * run their Check* method on the calling thread. StartCheckInsertThread and StartCheckMultiCommand
 * run theirs on a new thread instead. VerifyCommand is the shared polling loop and keeps its
 * counter in the hmn_loop field. insertlocal responds to a finished insert by pointing the view or
 * lookup at the new key and restarting the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Data.OleDb;

namespace PriteVik
{
	public partial class Base : Form
	{

		#region BRANEREX FRAMEWORK

		/// <summary>
		/// Sends the ready-made command unchanged, then waits for it with a null row.
		/// </summary>
		public void branerexInsert(string cmd)
		{
            //Envia comando no VCF
            Intf.send_command(cmd, this);
            //Verifica o Status do SIA
            StartCheckInsert(null);
		}

		/// <summary>
		/// The key is added to Intf.deleteIDs before branching, so it is recorded in dev mode and
		/// when returnSql is true as well. A null or empty key returns an empty string and records
		/// nothing.
		/// </summary>
		public string branerexDelete(string remote_table, string valueKey, string fieldKey, bool returnSql = false)
		{
			//Monta comando SQL
            string cmd;
			if (string.IsNullOrEmpty(valueKey)) return string.Empty;
            string newValueKey = string.Empty;
            Intf.deleteIDs.Add(valueKey);
            if (DevMode)
            {
                // Dev mode sends at once and returns the dev result, whatever returnSql says.
                cmd = dbMode + " " + "/N/DELETELIST/LIST" + " " + remote_table + " " + fieldKey + " " + valueKey + " " + "/L#";
                return Intf.send_command_dev(cmd, this);
            }           
			else if (dbMode != ConstantsBase.nrAPI)
			{
				// Non-API modes send the trimmed, converted key in brackets, while API mode uses
				// the raw key.
				newValueKey = Utils.StrConv(valueKey.Trim());
				cmd = dbMode + " " + "/N/DELETELIST/LIST" + " " + remote_table + " " + fieldKey + " " + "[" + newValueKey + "]" + " " + "/L#";
			}
			else
			{
				cmd = dbMode + " " + "/N/DELETELIST/LIST" + " " + remote_table + " " + fieldKey + " " + valueKey + " " + "/L#";
			}
            if (!returnSql)
            {
                Intf.send_command(cmd, this);
                StartCheckDelete();
                return string.Empty;
            }
			else return cmd;
		}

        public string branerexUpdate(string remote_table, string valueKey, string fieldKey, string value, string field, string fieldType, bool returnSql = false)
		{
			// Fills the shared fields KeyClause and the static Base.value. The non-dev command
			// reads them, while the dev command uses the raw arguments.
			KeyClause = GetParameters(valueKey);
			Base.value = GetParameters(value, fieldType);

			//Monta comando SQL
			string cmd;
			if (DevMode)
			{
				cmd = ConstantsBase.nrAPI + " " + "/N/DB_YON" + " " + remote_table + " " + fieldKey + " " + valueKey + " " + field + " " + value + " /L#";
				return Intf.send_command_dev(cmd, this);
			}
			else
			{
                cmd = ConstantsBase.nrAPI + " " + "/N/DB_YON" + " " + remote_table + " " + fieldKey + " " + KeyClause + " " + field + " " + Base.value;
			}
            // With returnSql the command text is returned unsent; otherwise it is sent and
            // awaited, and an empty string is returned.
            if (!returnSql)
			{      
				Intf.send_command(cmd, this);
				StartCheckUpdate();
				return string.Empty;
			}
			else return cmd;
		}

		public void StartCheckInsert(DataRow _row, int maxCommandTime = 6)
		{
			// The arguments are packed in an object array so CheckInsert also fits the
			// thread-start signature used below.
			object[] args = new object[] { _row, maxCommandTime };
			CheckInsert(args);
		}

		public void StartCheckInsertThread(DataRow _row, int maxCommandTime=6)
		{
			Thread oThread = new Thread(CheckInsert);   
			oThread.Start(new object[]{_row,maxCommandTime});
		}

		public void CheckInsert(object args)
		{
			DataRow _row = (DataRow)((object[])args)[0];
            int maxCommandTime = (int)((object[])args)[1];

			if (!VerifyCommand(ConstantsBase.InsertLocal_, maxCommandTime))
			{
				try
				{
                    // Invoke marshals the refresh onto ActiveInterface's thread, and any exception
                    // it throws is swallowed.
                    ActiveInterface.Invoke(ActiveInterface.insertLocalDelegate, this,_row);
				}
                catch { };
			}
		}

		public void StartCheckDelete()
		{
			CheckDelete();
		}

        public void CheckDelete()
		{
            // Uses the default 20-second limit.
            if (!VerifyCommand(ConstantsBase.Delete_))
            {
                ActiveInterface.Invoke(ActiveInterface.deleteLocalDelegate, this);
            }
		}
		
        
		public void StartCheckUpdate()
		{
			CheckUpdate();
		}

		public void CheckUpdate()
		{
            if (!VerifyCommand(ConstantsBase.Update_))
			{
                ActiveInterface.Invoke(ActiveInterface.updateLocalDelegate, this);
			}
		}
		
		public void StartCheckMultiCommand(int maxCommandTime)
		{
			ParameterizedThreadStart pst = new ParameterizedThreadStart(CheckMultiCommand);
			Thread oThread = new Thread(pst);
			// The int is boxed here and converted back by CheckMultiCommand.
			oThread.Start(maxCommandTime);
		}

		public void CheckMultiCommand(object _maxCommandTime)
		{
			int maxCommandTime = Convert.ToInt32(_maxCommandTime);
			// A limit of 0 skips waiting, and the result is discarded either way, so no refresh
			// delegate runs.
			if (maxCommandTime!=0)
			{
				VerifyCommand(ConstantsBase.Command_, maxCommandTime);
			}
		}

		public void StartCheckPutFile()
		{
			CheckPutFile();
		}

		public void CheckPutFile()
		{
			if (!VerifyCommand(ConstantsBase.Upload_))
			{
                // Upload completion reuses the update delegate.
                ActiveInterface.Invoke(ActiveInterface.updateLocalDelegate, this);
			}
		}

		#endregion
        
        /// <summary>
        /// Empty hooks for derived forms to override.
        /// </summary>
        public virtual void deletelocal()
        { }
        
        public virtual void updatelocal()
        { }
        
        public virtual void insertlocal(DataRow rowInsert)
        {
            // Stops when there is no interface, no new ID, or the form belongs to a combo control.
            if (Intf == null) return;
            //Verificar se a execução é da inserção de item
            if (string.IsNullOrEmpty(Intf.newID)) return;
            if (comboControlParent != null) return;

            // NewDocument is cleared before the null-row and View/Lookup checks below, for
            // whichever of view or lookup has a table name matching the row's table.
            if (view != null && rowInsert != null) { if (Utils.StringEquals(view.BranerexTableList.TableName, rowInsert.Table.TableName)) view.NewDocument = false; }
            if (lookup != null && rowInsert != null) { if (Utils.StringEquals(lookup.BranerexTableList.TableName, rowInsert.Table.TableName)) lookup.NewDocument = false; }
            
            if (rowInsert == null) return;
            //Verifica contexto onde FormShow está sendo usado...ex "if (this is View)..."
            if (!(this is View) && !(this is Lookup)) return;
            
            // If both view and lookup match the row's table, both blocks run and BranerexStart is
            // called twice.
            if (view != null)
            {
                if (Utils.StringEquals(view.BranerexTableList.TableName, rowInsert.Table.TableName))
                {
                    this.Intf.SetCurrentPK(view.BranerexServerTableName, this.Intf.newID);
                    bPopulateView = false;
                    bClosed = false;
                    bUpdateLastControl = false;
                    BranerexStart();
                }
            }
            if (lookup != null)
            {
                if (Utils.StringEquals(lookup.BranerexTableList.TableName, rowInsert.Table.TableName))
                {
                    this.Intf.SetCurrentPK(lookup.BranerexServerTableName, this.Intf.newID);
                    bPopulateView = false;
                    bClosed = false;
                    bUpdateLastControl = false;
                    BranerexStart();
                }
            }
        }
                       

		#region Verificação de Comando

		public bool VerifyCommand(string strCmd = "", int maxCommandTime=20)
		{
			return VerifyCommand(strCmd, false, maxCommandTime);
		}

		public bool VerifyCommand(string strCmd, bool bShowError, int maxCommandTime=20)
		{
			// A zero limit returns false, meaning "not waiting", so callers run their refresh
			// immediately.
			if (maxCommandTime==0) return false;

			hmn_loop = 0;
			// The bound is maxCommandTime*1000/loopDelay using integer division. For example, with
			// a delay of 100 and an increment of 1, 20 seconds allows about 200 sleeps.
			while (
				((Intf.cmdResult.Equals(ConstantsBase.WaitResult_))) &&
				((hmn_loop)<=(maxCommandTime*1000)/ConstantsBase.loopDelay)
				)
			{
				System.Threading.Thread.Sleep(ConstantsBase.loopDelay);
				hmn_loop += ConstantsBase.loopIncrement;
			}
			// False means the command result arrived, and true means it timed out still waiting,
			// optionally with a message box.
			if (!Intf.cmdResult.Equals(ConstantsBase.WaitResult_)) return false;
			if (bShowError)
			{
				MessageBox.Show(ConstantsBase.cmdContent + strCmd, GetIntl(ConstantsBase.Attention_));
			}
			return true;
		}

		public void VerifyCommandUpload()
		{
            hmn_loop = 0;
            // Waits for upload completion or a file-open error, capped at 2000000 counter units,
            // and reports nothing back.
            while ((Intf.cmdResult != ConstantsBase.cmdUploadCompleto && Intf.cmdResult != ConstantsBase.cmdErrorAbrirAquivo) && (hmn_loop <= 2000000))
            {
                System.Threading.Thread.Sleep(ConstantsBase.loopDelay);
                hmn_loop += ConstantsBase.loopIncrement;
            }
			
		}

		#endregion

		public DataTable UseVFP(string path, string file)
		{
			DataTable dt = null;
			// The folder path is spliced between two constant connection-string parts.
			OleDbConnection DBSIA = new OleDbConnection
				(ConstantsBase.DBSIA_1 + path + ConstantsBase.DBSIA_2);
			try
			{
				OleDbDataAdapter da = null;
				dt = new DataTable(ConstantsBase.DB_);
				DBSIA.Open();
				da = new OleDbDataAdapter(
					ConstantsBase.Select__ + file, DBSIA);
				int rows = da.Fill(dt);
				DBSIA.Close();
				DBSIA.Dispose();
			}
			finally
			{
				if (DBSIA != null)
					DBSIA.Dispose();
			}
			return dt;
		}

		static public string GetIntl(string _text)
		{
			// Returns an empty string until the translation table is loaded.
			if (tableIntl == null) return string.Empty;

			// Stores the matches in the shared static rowsIntl, which is overwritten on each call.
			rowsIntl = tableIntl.Select(
				string.Format(ConstantsBase.Text_Eq, _text.Trim()));

			// With no match the input is returned untrimmed; otherwise the first match's text is
			// returned trimmed.
			if (rowsIntl.Length == 0) return _text;

			return rowsIntl[0][ConstantsBase.Text_].ToString().Trim();
		}
	}
}
