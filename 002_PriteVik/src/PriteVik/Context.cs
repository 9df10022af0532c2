/*
 * Keeps three static strings that every caller shares process-wide, plus one Intf reference owned
 * by each instance.
 */
using System;

namespace PriteVik
{
    public class Context
    {
        public Context()
        {
        }
        //********************************************
        //Global variables
        private static string  m_Command = String.Empty;
        private static string  m_ServerTableName = String.Empty;
        private static string  m_FileName = String.Empty;



        public static string ServerTableName
        {
            get { return m_ServerTableName; }
            set { m_ServerTableName = value; }
        }


        public static string Command
        {
            get { return m_Command; }
            set { m_Command = value; }
        }

        public static string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        /// <summary>
        /// This one belongs to each instance and stays null until assigned.
        /// </summary>
        private Intf m_Intf = null;

        public Intf Intf
        {
            get { return m_Intf; }
            set { m_Intf = value; }
        }
    }
}
